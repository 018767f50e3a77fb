/*
 * Declares the user name and password pair used for authentication.
 */
using System.ComponentModel.DataAnnotations;

namespace MelbeTor.Interfaces
{
    public interface IAuthenticationSettings
    {
        string PassWord { get; set; }
        string UserName { get; set; }

    }
}
