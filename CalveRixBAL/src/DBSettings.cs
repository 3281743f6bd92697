namespace CalveRixBAL
{
    public class DBSettings
    {
        public DBSettings()
        {
        }
        /// <summary>
        /// Read from the environment variable CalveRixDBConStr, so no database credentials ship in the code.
        /// Static and not readonly, so any code can reassign the connection string at runtime.
        /// </summary>
        public static string CalveRixDBConStr = System.Environment.GetEnvironmentVariable("CalveRixDBConStr");
    }
}
