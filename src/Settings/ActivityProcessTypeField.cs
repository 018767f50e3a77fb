/*
 * Abstract activity that extracts into one named field. ExtractionFieldName is appended after the
 * base activity XML on save, read back by element name on load, and must be non-blank to validate.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MelbeTor.Interfaces;

namespace MelbeTor.Settings
{
    /// <summary>
    /// Base class for activities that extract one field.
    /// </summary>
    [Serializable]
    public abstract class ActivityProcessTypeField : ActivityProcessType
    {
        public ActivityProcessTypeField()
        {
        }

        /// <summary>
        /// Extraction field name
        /// </summary>
        public string ExtractionFieldName { get; set; }
        public override XmlElement SaveToXml(XmlDocument xml)
        {
            XmlElement xnConfig = base.SaveToXml(xml);

            //extraction fields
            XmlElement xeConfigSub = xml.CreateElement("ExtractionFieldName");
            xeConfigSub.InnerText = this.ExtractionFieldName;
            xnConfig.AppendChild(xeConfigSub);

            return xnConfig;
        }

        public override ActivityProcessType LoadFromXml(XmlNode xnMain, bool optional)
        {
            base.LoadFromXml(xnMain, optional);

            // Read by element name, so loading does not depend on the order in which SaveToXml
            // appended the elements.
            ExtractionFieldName = SettingsLoader.LoadString(xnMain, "ExtractionFieldName", optional);

            return this;
        }
        public override List<ValidateResult> Validate()
        {
            List<ValidateResult> result = new List<ValidateResult>();
            // Null, empty and whitespace-only names all fail; the returned list holds only this
            // check's result, so it has zero or one entry.
            if (string.IsNullOrWhiteSpace(ExtractionFieldName))
            {
                result.Add(new ValidateResult("Extraction field not set"));
            }
            return result;
        }
    }
}
