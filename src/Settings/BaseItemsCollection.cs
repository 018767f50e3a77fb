using MelbeTor.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace MelbeTor.Settings
{
    /// <summary>
    /// Base class containing static methods for load/save etc. used by several profiles on project level
    /// </summary>
    [Serializable]
    public class BaseItemsCollection
    {
        /// <summary>
        /// One shared lock object for all lookups in LoadSettings.
        /// </summary>
        private static object thisLock = new object();
        private static List<KeyValuePair<Guid, Guid>> DuplicatedItems = new List<KeyValuePair<Guid, Guid>>();
        /// <summary>
        /// Loads typed settings item by id
        /// </summary>
        /// <param name="id">Settings item id to load</param>
        /// <param name="items">List of settings items to lookup</param>
        /// <returns>Matching settings item</returns>
        public static ISettingsObject LoadSettings(Guid id, List<ISettingsObject> items)
        {
            lock (thisLock)
            {
                // Items with a duplicate id are resolved to the first match in list order.
                List<ISettingsObject> matches = items.Where(a => a.Id == id).ToList();
                if (matches.Count > 0) { return matches[0]; }
                // When no id matches, the first item is returned as a fallback, so an empty list
                // throws here.
                return items[0];
            }
        }

        /// <summary>
        /// Saves typed settings item 
        /// </summary>
        /// <typeparam name="T">Type of settings objects to save</typeparam>
        /// <param name="item">Settings items to save</param>
        /// <param name="bSaveAsNew">If true, set new Guid for item to save</param>
        /// <param name="itemsList">List of settings objects to store item into</param>
        /// <returns></returns>
        public static Guid SaveSettings<T>(ISettingsObject item, bool bSaveAsNew, IList itemsList)
            where T : ISettingsObject
        {
            // itemsList must really be a List<T>; any other list type becomes null and the next
            // line throws.
            List<T> items = itemsList as List<T>;
            if (items.Count(a => a.Id == item.Id) > 0)
            {
                T settingsItem = items.First(a => a.Id == item.Id);

                if (!bSaveAsNew)
                {
                    int i = items.IndexOf(settingsItem);
                    // Replaces the entry in place, keeping its position in the list.
                    items[i] = (T)item;
                }
                else
                {
                    // Saving as new gives the item a fresh id and appends it, leaving the existing
                    // entry unchanged.
                    item.Id = Guid.NewGuid();
                    items.Add((T)item);
                }
            }
            else
            {
                items.Add((T)item);
            }

            return item.Id;
        }

        /// <summary>
        /// Static method to enumerate collections and save them to XML
        /// </summary>
        /// <param name="xml">Xml document to save to</param>
        /// <param name="xnNodeItems">Node to save collection items to, e.g. &lt;Plugins&gt;&lt;/Plugins&gt;</param>
        /// <param name="props">see static method by type of Project, e.g. ProjectDevice.PropertyInfoAll</param>
        /// <returns>Xml document with collections saved by type</returns>
        public static XmlDocument SaveToXml(XmlDocument xml, XmlNode xnNodeItems, IEnumerable<PropertyInfo> props)
        {
            // Properties whose names start with "All" are skipped, so combined collections are not
            // written twice.
            foreach (var prop in props.Where(p => !p.Name.StartsWith("All")))
            {
                // Calls GetValue(null), so each property must be static and must return an IList.
                IList result = prop.GetValue(null) as IList;
                // The element is named after the property, one element per collection.
                XmlElement xmlItems = xml.CreateElement(prop.Name);
                foreach (var item in result)
                {
                    XmlElement xn = (item as ISettingsObject).SaveToXml(xml);
                    xmlItems.AppendChild(xn);
                }
                xnNodeItems.AppendChild(xmlItems);
            }
            return xml;
        }
    }
}
