/*
 * Lists attachment kinds, with Both at -1 and Regular at 0 as the default.
 */
namespace MelbeTor.Structures
{
    public enum MailAttachmentTypes
    {
        Both = -1,
        Regular, 
        Inline
    }
}
