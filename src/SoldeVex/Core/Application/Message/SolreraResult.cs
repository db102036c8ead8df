/*
 * Carries a call's outcome: a success flag, a message and data as a string.
 */
namespace SoldeVex.PriveBex.Core.Application.Message
{
    public class SolreraResult
    {
        public bool success { get; set; }
        public SolreraMessage message { get; set; }
        public string data { get; set; }
    }
}
