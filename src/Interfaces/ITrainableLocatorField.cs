/*
 * Describes one trainable locator field with fixed-zone and auto-train flags, its linked locator
 * by object and by id, merge characters, integer X and Y margins, the limit and selection for
 * alternatives, results and a default value, plus internal XML save and load.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace MelbeTor.Interfaces
{
    public interface ITrainableLocatorField : ILocatorField, IValidate, IItemsCopyPaste
    {
        bool IsFixedZone { get; set; }
        bool IsAutoTrain { get; set; }
        ILocator Locator { get; set; }
        Guid LocatorId { get; set; }
        string MergeChars { get; set; }
        int MarginX { get; set; }
        int MarginY { get; set; }
        int MaxAlternatives { get; set; }
        int AlternativeIndex { get; set; }
        List<IAlternative> Results { get; set; }
        string DefaultValue { get; set; }

        internal XmlElement SaveToXml(XmlDocument xml);
        internal ITrainableLocatorField LoadFromXml(XmlNode xnMain, bool optional);
    }
}
