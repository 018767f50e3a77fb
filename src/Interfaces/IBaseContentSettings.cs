/*
 * Declares which file formats a content import accepts or ignores, how zip archives and
 * unsupported content are handled, and the per-file-name checks and extension rewrite.
 */
using System.Collections.Generic;

namespace MelbeTor.Interfaces
{
    public interface IBaseContentSettings
    {

        List<string> IgnoredFileFormats { get; set; }
        List<SupportedFileFormats> SelectedFileFormats { get; set; }
        UnsupportedContentLogics UnsupportedContentLogic { get; set; }
        ZipFileHandling ZipFileHandling { get; set; }
        List<string> ZipFilePassWords { get; set; }

        bool IsIgnoredFileFormat(string sFileName);
        bool IsValidContent(string sFileName);

        string ReplaceExtension(string sFileName);

    }
}
