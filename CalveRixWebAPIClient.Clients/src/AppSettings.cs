/*
 * Holds the service base addresses that the request client reads statically, plus per-instance
 * user login and password.
 */
namespace CalveRixWebAPIClient.Clients
{
	public class AppSettings
	{
		public AppSettings ()
		{
		}

		public static string CalveRixWebApiPublicServiceURI = "http://203.0.113.10:8080/";

		public static string CalveRixWebApiPublicServiceURIHttps = "https://203.0.113.10/";

		public string UserLogin { get; set; }
		public string UserPassword { get; set; }
	}
}
