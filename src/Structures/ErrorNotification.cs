/*
 * Holds an error message with optional parameters kept separate from the text. The constructors
 * fill Params with no, one or two strings.
 */
using System;
namespace MelbeTor.Structures
{
    [Serializable]
    public class ErrorNotification
    {
        /// <summary>
        /// Leaves both Message and Params null.
        /// </summary>
        public ErrorNotification() {}

        public ErrorNotification(string message) {
            Message = message;
        }
        public ErrorNotification(string message, string param1)
        {
            Message = message;
            Params = new object[] { param1 };
        }
        public ErrorNotification(string message, string param1, string param2) {
            Message = message;
            Params = new object[] { param1, param2 };
        }

        public string Message { get; set; }
        /// <summary>
        /// Stays null when built with the parameterless or message-only constructor.
        /// </summary>
        public object[] Params { get; set; }
    }
}
