using System;
using CalveRixBAL;
using CalveRixWebAPIClient.Clients;
using Xunit;

namespace CalveRix.Tests
{
    public class RequestClientTests
    {
        /// <summary>
        /// Start has an empty body; calling it only triggers StandInServer's static constructor,
        /// which runs once, however many test instances are built.
        /// </summary>
        public RequestClientTests() => StandInServer.Start();

        static CalveRixMember Send(string login, string password) =>
            CalveRixRequestClient.SendCalveRixRequest(new CalveRixMember { UserLogin = login, UserPassword = password, Verb = CalveRixVerb.GET_MESSAGE }).Result;

        [Fact]
        public void GetMessageReturnsTheMembersMessageOrFailed()
        {
            CalveRixMember ana = Send("ana@example.com", "pw1");
            Assert.Equal(("SUCCESS", "Hello Ana"), (ana.RequestStatus, ana.CalveRixMessage));
            // Bob has no message, so GET_MESSAGE gives FAILED rather than an exception.
            Assert.Equal(ServiceRequestStatus.FAILED, Send("bob@example.com", "pw2").RequestStatus);
        }

        [Fact]
        public void WrongPasswordThrowsTheStatusMessage()
        {
            // The server answers 401 because no member matches, and the inner exception carries
            // HttpClient's standard status wording.
            Exception ex = Assert.Throws<AggregateException>(() => Send("ana@example.com", "bad")).InnerException;
            Assert.Equal("Response status code does not indicate success: 401 (Unauthorized).", ex.Message);
        }

        [Fact]
        public void FailureMessageListsEveryInnerMessageWithItsDashes()
        {
            string address = AppSettings.CalveRixWebApiPublicServiceURIHttps;
            // Nothing listens on loopback port 1, so the connection is refused. The finally
            // restores the shared static address so later tests still reach the server.
            AppSettings.CalveRixWebApiPublicServiceURIHttps = "http://127.0.0.1:1/";
            try
            {
                string[] lines = Assert.Throws<AggregateException>(() => Send("ana@example.com", "pw1")).InnerException.Message.Split(Environment.NewLine);
                // Two lines are expected: the outer exception's text, then its inner exception's
                // text prefixed with "-> ".
                Assert.Equal(new[] { "Connection refused (127.0.0.1:1)", "-> Connection refused" }, lines);
            }
            finally
            {
                AppSettings.CalveRixWebApiPublicServiceURIHttps = address;
            }
        }

        [Fact]
        public void LoginRequestCarriesTheNewLoginFlagAndRefusesWrongPassword()
        {
            foreach (bool isNew in new[] { true, false })
                Assert.Equal(isNew, CalveRixRequestClient.SendLoginRequest(new CalveRixLogin { Login = "bob@example.com", Password = "pw2", IsNewLogin = isNew }).Result.IsNewLogin);
            // The wrong password gives a 401, which surfaces as the exception.
            Assert.Throws<AggregateException>(() => CalveRixRequestClient.SendLoginRequest(new CalveRixLogin { Login = "bob@example.com", Password = "bad" }).Result);
        }
    }
}
