/*
 * Holds one shared static path segment, "/Log/", slash-wrapped for joining.
 */
namespace CalveRixBAL
{
    public class CalveRixDirectories
    {
        public CalveRixDirectories()
        {

        }
        public static readonly string Log = "/Log/";
    }
}
