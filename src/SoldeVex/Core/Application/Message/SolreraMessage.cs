/*
 * Pairs a message kind with its text; both are settable.
 */
namespace SoldeVex.PriveBex.Core.Application.Message
{
    public class SolreraMessage
    {
        public MessageType type { get; set; }
        public string text { get; set; }
    }
}
