
/*
 * One object serves as both request and reply: the verb and credentials go out, and RequestStatus
 * and CalveRixMessage come back.
 */
namespace CalveRixBAL
{
    public class CalveRixMember
    {
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }
        public string Email { get; set; }
        public string MemberPassword { get; set; }
        public string Verb { get; set; }
        public string RequestStatus { get; set; }
        public string CalveRixMessage { get; set; }
    }
}
