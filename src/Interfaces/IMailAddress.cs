/*
 * Nullable display name, address and user parts of one mail address.
 */
using System.Net.Mail;

namespace MelbeTor.Interfaces
{
    public interface IMailAddress
    {
        public string? DisplayName { get; set; }
        public string? Address { get; set; }
        public string? User { get; set; }
    }
}
