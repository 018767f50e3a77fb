/*
 * Lists priority levels for a message; Normal is 0 and so is the default value.
 */
namespace MelbeTor.Interfaces
{
    public enum MessagePriority
    {
        Normal,
        Low,
        High,
    }
}
