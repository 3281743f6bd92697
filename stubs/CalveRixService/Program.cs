// Stands in for the CalveRix web API server, which can't be had here. It serves the two routes
// and the verbs the app sends, answering from a member file (members.json beside it, or --members FILE).
using System.Text;
using CalveRixBAL;
using Newtonsoft.Json;

public static class CalveRixService
{
    public static void Main(string[] args) => Build(args).Run();

    public static WebApplication Build(string[] args)
    {
        WebApplication app = WebApplication.Create(args);
        string membersFile = app.Configuration["members"] ?? Path.Combine(AppContext.BaseDirectory, "members.json");

        // Basic credentials, decoded; the member whose Email and MemberPassword are "login:password".
        string Credentials(HttpRequest request)
        {
            string header = request.Headers.Authorization.ToString();
            return header.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))) : "";
        }
        CalveRixMember Member(string credentials) =>
            JsonConvert.DeserializeObject<List<CalveRixMember>>(File.ReadAllText(membersFile))
                .FirstOrDefault(m => m.Email + ":" + m.MemberPassword == credentials);
        IResult Json(object answer) => Results.Content(JsonConvert.SerializeObject(answer), "application/json");

        app.MapPut("api/CalveRixService/", async (HttpRequest request) =>
        {
            CalveRixMember member = Member(Credentials(request));
            if (member == null)
                return Results.Unauthorized();
            CalveRixMember sent = JsonConvert.DeserializeObject<CalveRixMember>(await new StreamReader(request.Body).ReadToEndAsync());
            if (sent.Verb == CalveRixVerb.VERIFY_USER_LOGIN)
                member.RequestStatus = ServiceRequestStatus.SUCCESS;
            else if (sent.Verb == CalveRixVerb.GET_MESSAGE)
                member.RequestStatus = String.IsNullOrEmpty(member.CalveRixMessage) ? ServiceRequestStatus.FAILED : ServiceRequestStatus.SUCCESS;
            else
                (member = sent).RequestStatus = ServiceRequestStatus.FAILED;
            return Json(member);
        });

        app.MapPut("/api/Login", (HttpRequest request) =>
        {
            string credentials = Credentials(request);
            int flag = credentials.LastIndexOf(':');
            CalveRixMember member = flag < 0 ? null : Member(credentials.Substring(0, flag));
            if (member == null)
                return Results.Unauthorized();
            return Json(new CalveRixLogin { Login = member.Email, IsNewLogin = credentials.Substring(flag + 1) == "1" });
        });
        return app;
    }
}
