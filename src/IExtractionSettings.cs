/*
 * Declares the contract for extraction settings: a list of extraction fields, an optional parent
 * profile, loading from and saving to XML, migration and validation, and a store, unstore and
 * update-from-stored cycle that is applied with a RulePasteLogic.
 */
using MelbeTor.Interfaces;
using System.Collections.Generic;
using System.Xml;

namespace MelbeTor
{
    public interface IExtractionSettings : IGuidIdentified
    {
        public List<IExtractionField> ExtractionFields { get; set; }
        public IExtractionSettings? ParentProfile { get; set; }

        public ISettingsObject LoadFromXml(XmlNode xnMain, bool optional);
        public void Migrate(ConfigMigration migration);
        public XmlElement SaveToXml(XmlDocument xml);
        public void StoreItems();
        public void UnStoreItems();
        public void UpdateFromStored(RulePasteLogic logic);
        public List<ValidateResult> Validate();
        public List<IExtractionField> LoadAllExtractionFields();
    }
}
