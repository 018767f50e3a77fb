/*
 * Abstract activity base for script-running activities. It adds a ScriptClass name that is saved
 * after the base activity XML, loaded back by element name and required to be non-blank.
 */
using MelbeTor.Interfaces;
using System;
using System.Collections.Generic;
using System.Xml;

namespace MelbeTor.Settings
{
    /// <summary>
    /// Class for activities that run scripts
    /// </summary>
    [Serializable]
    public abstract class ActivityProcessTypeScript : ActivityProcessType
    {
        public ActivityProcessTypeScript()
        {
        }

        /// <summary>
        /// Script class
        /// </summary>
        public string ScriptClass { get; set; }
        /// <summary>
        /// Calls the base first so the ScriptClass element follows the base elements in the same
        /// node.
        /// </summary>
        public override XmlElement SaveToXml(XmlDocument xml)
        {
            XmlElement xnConfig = base.SaveToXml(xml);

            XmlElement xeConfigSub = xml.CreateElement("ScriptClass");
            xeConfigSub.InnerText = this.ScriptClass;
            xnConfig.AppendChild(xeConfigSub);

            return xnConfig;
        }

        public override ActivityProcessType LoadFromXml(XmlNode xnMain, bool optional)
        {
            base.LoadFromXml(xnMain, optional);

            ScriptClass = SettingsLoader.LoadString(xnMain, "ScriptClass", optional);

            return this;
        }
        public override List<ValidateResult> Validate()
        {
            List<ValidateResult> result = new List<ValidateResult>();
            // Null, empty and whitespace-only class names fail; the returned list holds only this
            // check's result, so it has zero or one entry.
            if (string.IsNullOrWhiteSpace(ScriptClass))
            {
                result.Add(new ValidateResult("Script class not set"));
            }
            return result;
        }
    }
}
