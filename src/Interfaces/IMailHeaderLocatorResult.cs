/*
 * One alternative for the mail address and one for each of six name parts, numbered one to six.
 */
using MelbeTor.Structures;

namespace MelbeTor.Interfaces
{
    public interface IMailHeaderLocatorResult
    {
        IAlternative MailAddress { get; set; }
        IAlternative NamePart1 { get; set; }
        IAlternative NamePart2 { get; set; }
        IAlternative NamePart3 { get; set; }
        IAlternative NamePart4 { get; set; }
        IAlternative NamePart5 { get; set; }
        IAlternative NamePart6 { get; set; }
    }
}
