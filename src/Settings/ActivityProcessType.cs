/*
 * Abstract base for activity process types that gives each XML, validation and copy-paste member a
 * virtual default: saving yields an empty ActivityProcessType element, loading reads nothing and
 * returns the same instance, validation returns an empty list and the copy-paste hooks do nothing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MelbeTor.Interfaces;
using MelbeTor.Structures;

namespace MelbeTor.Settings
{
    [Serializable]
    public abstract class ActivityProcessType : IItemsCopyPaste
    {
        #region Save Funtions

        public virtual XmlElement SaveToXml(XmlDocument xml)
        {
            return xml.CreateElement("ActivityProcessType");
        }

        public virtual ActivityProcessType LoadFromXml(XmlNode xnMain, bool optional)
        {
            return this;
        }

        public virtual List<ValidateResult> Validate()
        {
            return new List<ValidateResult>();
        }
        #endregion Save Funtions

        #region IItemsCopyPaste Members

        public virtual void StoreItems()
        {
        }

        public virtual void UnStoreItems()
        {
        }

        public virtual void UpdateFromStored(RulePasteLogic logic)
        {
        
        }

        #endregion
    }
}
