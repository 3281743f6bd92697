using System.IO;
using System.Linq;
using CalveRixWebAPIClient.Clients;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalveRix.Tests
{
    // Starts the stand-in server once, on a free port, with a member file of its own, and points the client at it.
    static class StandInServer
    {
        static StandInServer()
        {
            string members = Path.GetTempFileName();
            File.WriteAllText(members, "[{Email:'ana@example.com',MemberPassword:'pw1',CalveRixMessage:'Hello Ana'},{Email:'bob@example.com',MemberPassword:'pw2'}]");
            WebApplication app = CalveRixService.Build(new[] { "--urls", "http://127.0.0.1:0", "--members", members });
            app.StartAsync().Wait();
            AppSettings.CalveRixWebApiPublicServiceURIHttps = app.Urls.First() + "/";
        }

        public static void Start() { }
    }
}
