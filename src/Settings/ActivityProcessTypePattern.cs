using MelbeTor.Interfaces;
using System;
using System.Collections.Generic;
using System.Xml;

namespace MelbeTor.Settings
{
    /// <summary>
    /// Holds activity process types that need a pattern
    /// </summary>
    [Serializable]
    public abstract class ActivityProcessTypePattern : ActivityProcessType
    {
        /// <summary>
        /// Pattern of the activity
        /// </summary>
        public IPattern Pattern { get; set; }
        /// <summary>
        /// Default CTOR
        /// </summary>
        protected ActivityProcessTypePattern()
        {
        }
        /// <summary>
        /// Saves the activity including its pattern
        /// </summary>
        /// <param name="xml">Xml document to store values to</param>
        /// <returns>Xml node with the activity data stored</returns>
        public override XmlElement SaveToXml(XmlDocument xml)
        {
            XmlElement xnMain = base.SaveToXml(xml);
            //pattern
            xnMain.AppendChild(Pattern.SaveToXml(xml));

            return xnMain;
        }

        /// <summary>
        /// Read xml node and load attributes for further use
        /// </summary>
        /// <param name="xnMain">Xml node to load attributes from</param>
        /// <param name="optional">Optional marker for missing settings</param>
        /// <returns>This activity, filled out</returns>
        public override ActivityProcessType LoadFromXml(XmlNode xnMain, bool optional)
        {
            base.LoadFromXml(xnMain, optional);

            //pattern
            Pattern.LoadFromXml(xnMain.SelectSingleNode("Pattern"), optional);

            return this;
        }

        public override List<ValidateResult> Validate()
        {
            List<ValidateResult> result = new List<ValidateResult>();
            // No parent ids are passed, so the pattern is validated without any parent context.
            result.AddRange(Pattern.Validate(null));
            return result;
        }
        public override void StoreItems()
        {
            Pattern.StoreItems();
        }
        public override void UnStoreItems()
        {
            Pattern.UnStoreItems();
        }
        /// <summary>
        /// Pasting is handed to the pattern, so the paste logic applies to its stored items.
        /// </summary>
        public override void UpdateFromStored(RulePasteLogic logic)
        {
            Pattern.UpdateFromStored(logic);
        }
    }
}
