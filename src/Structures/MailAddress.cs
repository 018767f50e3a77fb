using System;
using MelbeTor.Interfaces;
using MelbeTor.Structures;

namespace MelbeTor.Structures
{
    /// <summary>
    /// Used for better interaction with Swagger UI API (otherwise them being recognised as their own interface types)
    /// </summary>
    [Serializable]
    public class MailAddress : IMailAddress
    {
        public string DisplayName { get; set; }
        public string Address { get; set; }
        public string User { get; set; }
    }
}
