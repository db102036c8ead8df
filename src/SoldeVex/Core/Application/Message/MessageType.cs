/*
 * Kinds of message outcome; Success, being first, is the default.
 */
namespace SoldeVex.PriveBex.Core.Application.Message
{
    public enum MessageType
    {
        Success,
        Information,
        Error
    }
}
