/*
 * Declares option enums: embedded attachment handling modes, each with a Description text, and OEM
 * type choices.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace MelbeTor
{
    /// <summary>
    /// Possible modes for embedded files handling
    /// </summary>
    public enum EmbeddedFileHandling
    {

        [Description("Ignore attachments and keep original")]
        Ignore,
        [Description("Extract attachments and keep original")]
        Parse,
        [Description("Extract attachments and clear original")]
        ParseAndClear,
        [Description("Raise error")]
        Error,
        [Description("Ignore attachments and clear original")]
        Clear,
    }

    /// <summary>
    /// None is 0; the others are fixed at 2 and 3, so no member has the value 1.
    /// </summary>
    public enum OEMTypes { None, InvoiceBrirelia = 2, Anonymize = 3 }
}
