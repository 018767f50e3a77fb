/*
 * Defines one field to extract: its name, description, type, data type, default or fixed value,
 * and whether it is required or distinct. It is tied to a locator by Guid and through nullable
 * locator and locator field objects. The field round-trips through XML, can be compared with
 * another field, and carries a maximum alternative count, an alternative index and a flag for
 * merging alternatives.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace MelbeTor.Interfaces
{
    public interface IExtractionField : IValidate, IItemsCopyPaste
    {
        string DefaultValue { get; set; }
        string Description { get; set; }
        bool DistinctValues { get; set; }


        FieldTypes FieldType { get; set; }

        string FixedValue { get; set; }

        Guid Id { get; set; }
        bool IsRequired { get; set; }

        IExtractionField LoadFromXml(XmlNode xnMain, bool optional);

        ILocator? Locator { get; set; }

        ILocatorField? LocatorField { get; set; }
        Guid LocatorId { get; set; }

        int MaxAlternatives { get; set; }
        string Name { get; set; }

        XmlElement SaveToXml(XmlDocument xml);

        SearchTypes SearchType { get; set; }

        TargetTypes TargetType { get; set; }
        FieldDataTypes FieldDataType { get; set; }
        int AlternativeIndex { get; set; }
        bool MergeAlternatives { get; set; }

        bool CompareField(IExtractionField fieldToCompare);
        void SetSearchType(SearchTypes fixedValue);
    }

}
