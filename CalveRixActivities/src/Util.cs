using CalveRixWebAPIClient.Clients;

namespace CalveRix.Activities
{
    public class Util
    {
        /// <summary>
        /// The saved settings: the login and password of the member who logged in.
        /// </summary>
        public static AppSettings AppSettings = new AppSettings();
    }
}
