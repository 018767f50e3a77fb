/*
 * Anchor settings: X and Y distances with a distance logic, a list of anchor positions, a search
 * pattern, a weight and an enable flag, and a dictionary held both by Guid and as an object. It
 * migrates, validates against parent ids and round-trips through XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace MelbeTor.Interfaces {
    public interface ILocatorAnchor {
        double AnchorDistanceX { get; set; }
        double AnchorDistanceY { get; set; }
        AnchorDistanceLogic AnchorDistanceLogic { get; set; }
        List<AnchorPositions> AnchorPositions { get; set; }
        Guid DictionaryId { get; set; }
        IDatabaseDictionary Dictionary { get; set; }
        bool Enabled { get; set; }
        string SearchPattern { get; set; }
        int Weight { get; set; }
        ILocatorAnchor LoadFromXml(XmlNode xnMain, bool optional);
        void Migrate(ConfigMigration migration);
        XmlElement SaveToXml(XmlDocument xml);
        List<ValidateResult> Validate(List<Guid> parentIds);
    }
}
