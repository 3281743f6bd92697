/*
 * Defines string constants naming request kinds, each value equal to its own field name. As static
 * readonly fields rather than const, they are read at run time instead of being copied into
 * calling assemblies at build time.
 */
namespace CalveRixBAL
{
    public class CalveRixVerb
    {
        public CalveRixVerb() { 
        
        }

        public static readonly string CREATE_MEMBER = "CREATE_MEMBER";
        public static readonly string VERIFY_USER_LOGIN = "VERIFY_USER_LOGIN";

        /// <summary>
        /// Names for fetching the lookup lists: countries, regions at several levels, education and
        /// work status.
        /// </summary>
        public static readonly string GET_COUNTRIES = "GET_COUNTRIES";
        public static readonly string GET_DIVISIONS = "GET_DIVISIONS";
        public static readonly string GET_DISTRICTS = "GET_DISTRICTS";
        public static readonly string GET_UPAZILAS = "GET_UPAZILAS";
        public static readonly string GET_EDUCATIONS = "GET_EDUCATIONS";
        public static readonly string GET_WORKSTATUSES = "GET_WORKSTATUSES";

        /// <summary>
        /// Two ways to fetch a member: by public IP, or by email with password.
        /// </summary>
        public static readonly string GET_MEMBER_BY_PUBLICIP = "GET_MEMBER_BY_PUBLICIP";
        public static readonly string GET_MEMBER_BY_EMAILPWD = "GET_MEMBER_BY_EMAILPWD";
        public static readonly string EMAIL_PASSWORD = "EMAIL_PASSWORD";

        public static readonly string GET_MESSAGE = "GET_MESSAGE";

    }
}
