/*
 * Abstract activity base that references a locator by LocatorId and exposes the locator itself
 * through the abstract Locator property. Saving adds a single LocatorId element after the base
 * activity XML. StoreItems and UnStoreItems hold and release the locator reference so the locator
 * can store its own items.
 */
using MelbeTor.Interfaces;
using System;
using System.Collections.Generic;
using System.Xml;

namespace MelbeTor.Settings
{
    /// <summary>
    /// Abstract base class for activities that use a locator
    /// </summary>
    [Serializable]
    public abstract class ActivityProcessTypeLocator : ActivityProcessType
    {
        public ActivityProcessTypeLocator()
        {
        }

        protected Guid locatorId;
        public Guid LocatorId
        {
            get
            {
                return locatorId;
            }
            set
            {
                // Guid.Empty assignments are dropped and the last non-empty id is kept, so loading
                // an empty LocatorId cannot clear one that was set before.
                if (!value.Equals(default(Guid)))
                {
                    locatorId = value;
                }
            }
        }
        public override XmlElement SaveToXml(XmlDocument xml)
        {
            XmlElement xnMain = base.SaveToXml(xml);
            XmlElement xeConfigSub = xml.CreateElement("LocatorId");
            xeConfigSub.InnerText = LocatorId.ToString();
            xnMain.AppendChild(xeConfigSub);

            return xnMain;
        }

        public override ActivityProcessType LoadFromXml(XmlNode xnMain, bool optional)
        {
            base.LoadFromXml(xnMain, optional);

            LocatorId = SettingsLoader.LoadGuid(xnMain, "LocatorId", optional);

            return this;
        }
        public abstract ILocator Locator { get; set; }
        public ILocator StoredLocator { get; set; }
        /// <summary>
        /// StoredLocator receives the same reference as Locator. UnStoreItems calls the locator's
        /// UnStoreItems and then clears it, so a second call does nothing.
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
