/*
 * Sends member and login data to a remote web API over HTTPS and returns the deserialized reply.
 * Each public method builds its own HttpClient on the HTTPS base address from AppSettings, puts
 * credentials into a Basic Authorization header, serializes its argument to JSON and sends it with
 * PUT to a fixed path. Any failure, including a non-success status, is caught and rethrown as a
 * plain Exception whose message flattens the inner-exception chain through MessageWithInner. No
 * state is kept between calls.
 */
namespace CalveRixWebAPIClient.Clients {
    #region namespaces

    using System;
    using System.Linq;
    using System.Text;

    using System.Net.Http;
    using System.Net.Http.Headers;

    using System.Threading.Tasks;

    using Newtonsoft.Json;

    using CalveRixBAL;

    #endregion

    /// <summary>
    /// Class CalveRixRequestClient.
    /// </summary>
    public class CalveRixRequestClient
    {
        #region Property SendCalveRixRequest

        /// <summary>
        /// Sends the CalveRix request.
        /// </summary>
        /// <param name="calveRixMember">The d force member.</param>
        /// <returns>System.Threading.Tasks.Task&lt;CalveRixBAL.CalveRixMember&gt;.</returns>
        /// <exception cref="System.Exception"></exception>
        public static async Task<CalveRixMember> SendCalveRixRequest(CalveRixMember calveRixMember)
        {
#pragma warning disable 168
            try
            {
                // Only the HTTPS address is used; the path passed to PutAsync is resolved against
                // it.
                string CalveRixWebApiServiceURI = AppSettings.CalveRixWebApiPublicServiceURIHttps;
                    
#pragma warning restore 168

                // The client is disposed when the try block ends; the Basic header value below is
                // Base64 of UTF-8 "login:password", so login a and password b give YTpi.
                using var client = new HttpClient { BaseAddress = new Uri(CalveRixWebApiServiceURI) };

                //Set Authorization as Username and Password
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                 Convert.ToBase64String(Encoding.UTF8.GetBytes(String.Format("{0}:{1}",
                                                        calveRixMember.UserLogin, calveRixMember.UserPassword))));

                // The whole member, credentials included, goes into the body as well as the
                // header.
                var dfmemberRequestContent = new StringContent(JsonConvert.SerializeObject(calveRixMember));
                // Replaces the text/plain type that StringContent sets by default, so the server
                // reads the body as JSON.
                dfmemberRequestContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");

                // With no leading slash, this path is appended to the base address path.
                using var result = await client.PutAsync("api/CalveRixService/", dfmemberRequestContent);

                // A non-2xx status throws HttpRequestException here, which the catch below wraps.
                result.EnsureSuccessStatusCode();

                var dFmemberResponseString = await result.Content.ReadAsStringAsync();

                CalveRixMember dFmemberResponse = JsonConvert.DeserializeObject<CalveRixMember>(dFmemberResponseString);

                return dFmemberResponse;
            }
            catch (Exception ex)
            {
                // Only the message text is kept; the original exception type and stack trace are
                // not attached.
                throw new Exception(MessageWithInner(ex));
            }
        }
        #endregion

        #region Property SendLoginRequest

        /// <summary>
        /// Sends the login request.
        /// </summary>
        /// <param name="evlanexLogin">The evlanex login.</param>
        /// <returns>System.Threading.Tasks.Task&lt;CalveRixBAL.CalveRixLogin&gt;.</returns>
        /// <exception cref="System.Exception"></exception>
        public static async Task<CalveRixLogin> SendLoginRequest(CalveRixLogin evlanexLogin)
        {
#pragma warning disable 168
            try
            {
                string dIsNewLogin = string.Empty;

                // The flag becomes a third colon-separated credential field; login a, password b
                // and a new login give "a:b:1".
                if (evlanexLogin.IsNewLogin)
                    dIsNewLogin = "1";
                else
                    dIsNewLogin = "0";

                string CalveRixWebApiServiceURI = AppSettings.CalveRixWebApiPublicServiceURIHttps;

#pragma warning restore 168

                using var client = new HttpClient { BaseAddress = new Uri(CalveRixWebApiServiceURI) };

                //Set Authorization as Username and Password, IsNewLogin
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                 Convert.ToBase64String(Encoding.UTF8.GetBytes(String.Format("{0}:{1}:{2}",
                                                        evlanexLogin.Login, evlanexLogin.Password, dIsNewLogin))));

                var dfmemberRequestContent = new StringContent(JsonConvert.SerializeObject(evlanexLogin));
                dfmemberRequestContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");

                // The leading slash makes this path root-relative, so it replaces any path in the
                // base address.
                using var result = await client.PutAsync("/api/Login", dfmemberRequestContent);

                result.EnsureSuccessStatusCode();
                var dFLoginResponseString = await result.Content.ReadAsStringAsync();

                CalveRixLogin dFloginResponse = JsonConvert.DeserializeObject<CalveRixLogin>(dFLoginResponseString);

                return dFloginResponse;
            }
            catch (Exception ex)
            {
                // Same flattening and rethrow as in SendCalveRixRequest.
                throw new Exception(MessageWithInner(ex));
            }
        }
        #endregion

        #region CalveRixRequestClient - static private methods

        /// <summary>
        /// Messages the with inner.
        /// </summary>
        /// <param name="ex">The ex.</param>
        /// <returns>System.String.</returns>
        private static string MessageWithInner(Exception ex)
        {
            // Sets the number of dashes before each inner message, one more per nesting depth.
            int level = 1;

            StringBuilder messages = new StringBuilder();
            messages.Append(ex.Message);

            // For outer "A" wrapping "B" wrapping "C", the result is "A", then "-> B", then "-->
            // C", each on its own line.
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
            {
                // Line breaks come only before inner messages, so a single exception yields just
                // its own message.
                messages.AppendLine();
                messages.AppendFormat("{0}> {1}", new string('-', level), inner.Message);
                level++;
            }

            return messages.ToString();
        }
        #endregion
    }
}
