namespace CalveRixBAL
{
    public class DBSettings
    {
        public DBSettings()
        {
        }
        /// <summary>
        /// Static and not readonly, so any code can reassign the connection string at runtime.
        /// </summary>
        public static string CalveRixDBConStr = "Server=dbhost.example\\DFORCECENTRAL;Database=CalveRixDB;User Id =Members; Password=<DB_PASSWORD>";
    }
}
