/*
 * Carries one email's subject, message body and a single receiver address.
 */
namespace CalveRixBAL
{
    public class EmailContent
    {
        public string Subject { get; set; }
        public string Message { get; set; }
        public string ReceiverEmail { get; set; }
    }
}
