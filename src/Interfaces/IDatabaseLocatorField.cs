/*
 * One field of a database locator, with flags for search, value replacement, single-line and
 * whole-word matching. It also holds a weight, a group index, a formatter and a validation rule,
 * and it round-trips through XML.
 */
using MelbeTor.Structures;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace MelbeTor.Interfaces
{
    public interface IDatabaseLocatorField : ILocatorField, IValidate, IItemsCopyPaste
    {
        IDatabaseLocatorField LoadFromXml(XmlNode xnMain, bool optional);
        XmlElement SaveToXml(XmlDocument xml);
        bool IsSearch { get; set; }
        bool IsReplaceValue { get; set; }
        double Weight { get; set; }
        bool IsSingleLine { get; set; }
        bool IsWholeWord { get; set; }
        int GroupIndex { get; set; }
        IFieldFormatter Formatter { get; set; }
        IValidationRule ValidationRule { get; set; }
    }
}
