/*
 * Declares a pattern contract that combines validation, GUID identity, migration, find-replace and
 * copy-paste with internal XML save and load and a match test against imported input.
 */
using System.Xml;
using System.Threading;
using MelbeTor.Structures;

namespace MelbeTor.Interfaces
{
    public interface IPattern : IValidate, IGuidIdentified, IMigrate, IItemsFindReplace, IItemsCopyPaste
    {
        internal XmlElement SaveToXml(XmlDocument xml);
        internal IPattern LoadFromXml(XmlNode xnMain, bool optional);

        bool IsMatch(
            IImportInfo info,
            bool bReturn,
            IProgress<ProgressMessage> progress,
            CancellationToken ct,
            Guid projectId,
            IDocumentProcess docProcess,
            bool ignorePageRestrictions = false
        );
    }
}
