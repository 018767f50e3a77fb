/*
 * Declares zip file handling choices and archive formats, each member with display text in a
 * Description attribute.
 */
using System.ComponentModel;

namespace MelbeTor;

public enum ZipFileHandling
{
    [Description("Extract the zip file and process with folders")]
    Extract,
    /// <summary>
    /// Pinned at 2, so Ignore is 3, Error is 4 and ExtractFlatten is 5, and 1 is unused.
    /// </summary>
    [Description("Import zip as file/attachment")]
    ImportAsFile = 2,
    [Description("Ignore zip file")]
    Ignore,
    [Description("Raise error")]
    Error,
    [Description("Extract the zip file and process without folders")]
    ExtractFlatten
}

public enum ZipFileFormats
{
    [Description("ZIP")]
    ZIP,
    [Description("RAR")]
    RAR,
    /// <summary>
    /// An identifier cannot start with a digit, so the 7Z format is named SEVENZ.
    /// </summary>
    [Description("7Z")]
    SEVENZ
}
