/*
 * Nlp locator field that can be enabled or disabled, keeps a list of alternatives and round-trips
 * through XML.
 */
using System.Collections.Generic;
using System.Xml;

namespace MelbeTor.Interfaces
{
    public interface INlpLocatorField : ILocatorField, IValidate, IItemsCopyPaste
    {
        List<IAlternative> Results { get; set; }
        bool IsEnabled { get; set; }
        INlpLocatorField LoadFromXml(XmlNode xnMain, bool optional);
        XmlElement SaveToXml(XmlDocument xml);
    }
}
