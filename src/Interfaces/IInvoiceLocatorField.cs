/*
 * One invoice field with trainable and fixed flags, a default value, a maximum alternative count
 * and an alternative index. It also holds a list of alternatives and merge characters, and it
 * round-trips through XML.
 */
using MelbeTor.Structures;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace MelbeTor.Interfaces
{
    public interface IInvoiceLocatorField : ILocatorField, IValidate, IItemsCopyPaste
    {
        bool IsTrainable { get; set; }
        bool IsFixedField { get; set; }
        string DefaultValue { get; set; }

        IInvoiceLocatorField LoadFromXml(XmlNode xnMain, bool optional);

        int MaxAlternatives { get; set; }

        XmlElement SaveToXml(XmlDocument xml);

        int AlternativeIndex { get; set; }

        List<IAlternative> Results { get; set; }

        string MergeChars { get; set; }
    }
}
