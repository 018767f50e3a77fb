/*
 * Abstract classification activity that pairs a locator with a minimum confidence threshold. The
 * locator is referenced by LocatorId and held through the abstract Locator property. SaveToXml and
 * LoadFromXml extend the base activity XML with LocatorId and MinConfidence elements. StoreItems
 * and UnStoreItems hold and release the current locator, and Validate reports a missing locator.
 */
using MelbeTor.Interfaces;
using System;
using System.Collections.Generic;
using System.Xml;

namespace MelbeTor.Settings
{
    /// <summary>
    /// Activity consisting of a locator pattern and classification parameters
    /// </summary>
    [Serializable]
    public abstract class ActivityProcessTypeClassifier : ActivityProcessType
    {
        /// <summary>
        /// Minimum confidence level, below no classification match
        /// </summary>
        public int MinConfidence { get; set; }

        /// <summary>
        /// CTOR for classification type with 80% as min confidence
        /// </summary>
        public ActivityProcessTypeClassifier()
        {
            // Default threshold; LoadFromXml replaces it with the value SettingsLoader returns for
            // MinConfidence.
            MinConfidence = 80;
        }

        /// <summary>
        /// Locator pattern id for classification activity
        /// </summary>
        protected Guid locatorId;
        /// <summary>
        /// Locator pattern id getter/setter for classification activity
        /// </summary>
        public Guid LocatorId
        {
            get
            {
                return locatorId;
            }
            // Assigning Guid.Empty is ignored, so the previous id survives: a fresh instance stays
            // at Guid.Empty and an already loaded one keeps its old id.
            set
            {
                if (!value.Equals(default(Guid)))
                {
                    locatorId = value;
                }
            }
        }
        /// <summary>
        /// Base elements are written first, then LocatorId as the Guid's string form and
        /// MinConfidence as an integer string.
        /// </summary>
        public override XmlElement SaveToXml(XmlDocument xml)
        {
            XmlElement xnMain = base.SaveToXml(xml);
            XmlElement xeConfigSub = xml.CreateElement("LocatorId");
            xeConfigSub.InnerText = LocatorId.ToString();
            xnMain.AppendChild(xeConfigSub);

            xeConfigSub = xml.CreateElement("MinConfidence");
            xeConfigSub.InnerText = this.MinConfidence.ToString();
            xnMain.AppendChild(xeConfigSub);

            return xnMain;
        }

        public override ActivityProcessType LoadFromXml(XmlNode xnMain, bool optional)
        {
            base.LoadFromXml(xnMain, optional);

            LocatorId = SettingsLoader.LoadGuid(xnMain, "LocatorId", optional);
            MinConfidence = SettingsLoader.LoadInteger(xnMain, "MinConfidence", optional);

            return this;
        }

        /// <summary>
        /// Locator used by the classification activity
        /// </summary>
        public abstract ILocator Locator { get; set; }

        public ILocator StoredLocator { get; set; }
        /// <summary>
        /// Keeps a reference to the current locator and lets it store its own items; with no
        /// locator, StoredLocator is left unchanged.
        /// </summary>
        public override void StoreItems()
        {
            if (Locator != null)
            {
                StoredLocator = Locator;
                StoredLocator.StoreItems();
            }
        }
        public override void UnStoreItems()
        {
            if (StoredLocator != null)
            {
                StoredLocator.UnStoreItems();
                StoredLocator = null;
            }
        }
        /// <summary>
        /// The result holds at most one entry, from the missing-locator check.
        /// </summary>
        public override List<ValidateResult> Validate()
        {
            List<ValidateResult> result = new List<ValidateResult>();
            if (Locator == null)
            {
                result.Add(new ValidateResult("Locator pattern has no locator set"));
            }
            return result;
        }
    }
}
