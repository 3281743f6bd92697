/*
 * Three shared status strings, each equal to its own field name.
 */
namespace CalveRixBAL
{
    public class ServiceRequestStatus
    {
        public ServiceRequestStatus() { 
        
        }
        public static readonly string SUCCESS = "SUCCESS";
        public static readonly string FAILED = "FAILED";
        public static readonly string UPDATED = "UPDATED";
    }
}
