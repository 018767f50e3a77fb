/*
 * Describes one table locator field: its default value, the locator it links to by object and by
 * id, the limit and selection for alternatives, its result list, merge characters and internal XML
 * persistence.
 */
using System.Xml;
using System.Collections.Generic;
using MelbeTor.Structures;

namespace MelbeTor.Interfaces
{
    public interface ITableLocatorField : ILocatorField, IValidate, IItemsCopyPaste
    {
        string DefaultValue { get; set; }
        ILocator Locator { get; set; }
        Guid LocatorId { get; set; }
        int MaxAlternatives { get; set; }
        int AlternativeIndex { get; set; }
        List<IAlternative> Results { get; set; }
        string MergeChars { get; set; }
        internal XmlElement SaveToXml(XmlDocument xml);
        internal ITableLocatorField LoadFromXml(XmlNode xnMain, bool optional);
    }
}
