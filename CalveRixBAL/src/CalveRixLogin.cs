
/*
 * A login request and its reply: the credentials plus a flag that marks a new login.
 */
namespace CalveRixBAL
{
    public class CalveRixLogin
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public bool IsNewLogin { get; set; }
    }
}
