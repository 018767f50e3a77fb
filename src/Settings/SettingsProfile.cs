/*
 * Common base for settings objects, giving each a Guid identity, a name and a default flag. It
 * provides XML helpers for those base values and no-op defaults for the reference queries and
 * replacements that derived profiles override. It also coordinates copy and paste:
 * UpdateFromStored passes the profiles in StoredProfiles to the static AddItemGlobal or
 * ReplaceItemGlobal handlers according to the paste logic and then recurses into them.
 * UnStoreItems releases that collection recursively.
 */
using MelbeTor.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace MelbeTor.Settings
{
    /// <summary>
    /// Base class settings profile
    /// </summary>
    [Serializable]
    public abstract class SettingsProfile : ISettingsObject, IGuidIdentified, IMigrate, IValidate, IItemsFindReplace, IItemsCopyPaste
    {
        public SettingsProfile()
        {
            // Every new profile gets a fresh id; LoadBaseToXml replaces it with the persisted one.
            Id = Guid.NewGuid();
        }
        public Guid Id { get; set; }
        public Guid ProjectId { get; set; }

        private string name;
        public virtual string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public bool IsDefault { get; set; }

        public bool IsDirty { get; set; }

        public abstract XmlElement SaveToXml(XmlDocument xml);

        public abstract ISettingsObject LoadFromXml(XmlNode xnMain, bool optional);

        /// <summary>
        /// Default answers for profiles that reference nothing: false for every Has...Id query and
        /// 0 from HasScriptCnt; the Replace... methods below are likewise no-ops.
        /// </summary>
        public virtual bool HasProfileId(Guid id)
        {
            return false;
        }

        public virtual int HasScriptCnt(string name)
        {
            return 0;
        }

        public virtual bool HasLocatorId(Guid id)
        {
            return false;
        }

        public virtual bool HasDatabaseId(Guid id)
        {
            return false;
        }

        public virtual bool HasFormatterId(Guid id)
        {
            return false;
        }

        public virtual bool HasValidationRuleId(Guid id)
        {
            return false;
        }

        public virtual void ReplaceScript(string oldName, string newName)
        {

        }

        public virtual void ReplaceProfileId(Guid oldId, Guid newId)
        {

        }

        public virtual void ReplaceLocatorId(Guid oldId, Guid newId)
        {

        }

        public virtual void ReplaceDatabaseId(Guid oldId, Guid newId)
        {

        }

        public virtual void ReplaceValidationRuleId(Guid oldId, Guid newId)
        {

        }

        public virtual void ReplaceFormatterId(Guid oldId, Guid newId)
        {

        }
        /// <summary>
        /// These events are static, so the handlers are shared by all profiles. UpdateFromStored
        /// invokes them directly, so a handler must be subscribed before it runs with stored
        /// profiles.
        /// </summary>
        public static event Action<SettingsProfile, bool> AddItemGlobal;
        public static event Action<SettingsProfile> ReplaceItemGlobal;

        [XmlIgnore]
        public List<SettingsProfile> StoredProfiles
        {
            get
            {
                if (storedProfiles == null)
                {
                    storedProfiles = new List<SettingsProfile>();
                }
                return storedProfiles;
            }
        }

        private List<SettingsProfile> storedProfiles;
        public virtual void StoreItems()
        {

        }
        /// <summary>
        /// Children are unstored before the list is cleared, so nested stored profiles are released
        /// depth first.
        /// </summary>
        public virtual void UnStoreItems()
        {
            if (storedProfiles != null)
            {
                storedProfiles.ForEach(p => p.UnStoreItems());
                storedProfiles.Clear();
            }
        }
        public virtual void UpdateFromStored(RulePasteLogic logic)
        {
            if (storedProfiles == null)
            { return; }
            // Keep and Duplicate both add each stored profile, passing false and true respectively
            // as the second argument, and then call LinkStoredProfiles; Overwrite replaces each
            // profile and skips linking.
            switch (logic)
            {
                case RulePasteLogic.Keep:
                    foreach (SettingsProfile profile in StoredProfiles)
                    {
                        AddItemGlobal(profile, false);

                    }
                    LinkStoredProfiles(StoredProfiles);
                    break;
                case RulePasteLogic.Duplicate:
                    foreach (SettingsProfile profile in StoredProfiles)
                    {
                        AddItemGlobal(profile, true);
                    }
                    LinkStoredProfiles(StoredProfiles);
                    break;
                case RulePasteLogic.Overwrite:
                    foreach (SettingsProfile profile in StoredProfiles)
                    {
                        ReplaceItemGlobal(profile);
                    }
                    break;
            }
            // Runs after this level's profiles are added or replaced, so nested stored profiles
            // are handled parent first.
            storedProfiles.ForEach(p => p.UpdateFromStored(logic));
        }
        public virtual void LinkStoredProfiles(List<SettingsProfile> storedProfiles)
        {

        }

        public XmlElement SaveBaseToXml(XmlDocument xml, XmlElement xmlElement)
        {
            //xmlElement contains FullName of actual object by default, so attributes are added
            //append full name of assembly class
            XmlAttribute xa = xml.CreateAttribute("AssemblyQualifiedName");
            // Records the runtime type's assembly-qualified name so the concrete derived class is
            // written alongside its values.
            xa.Value = GetType().AssemblyQualifiedName;
            xmlElement.Attributes.Append(xa);

            XmlElement s = xml.CreateElement("Id");
            s.InnerText = Id.ToString();
            xmlElement.AppendChild(s);

            s = xml.CreateElement("Name");
            s.InnerText = Name;
            xmlElement.AppendChild(s);

            // Written through bool.ToString as True or False; ProjectId and IsDirty are not
            // persisted here.
            s = xml.CreateElement("IsDefault");
            s.InnerText = IsDefault.ToString();
            xmlElement.AppendChild(s);
            return xmlElement;
        }
        public void LoadBaseToXml(XmlNode xn)
        {
            // All three values are loaded with optional set to false; new Guid throws
            // FormatException when the Id text is not a valid Guid format.
            Id = new Guid(SettingsLoader.LoadString(xn, "Id", false));
            // Sets the field directly, so an overriding Name setter is not run while loading.
            name = SettingsLoader.LoadString(xn, "Name", false);
            IsDefault = SettingsLoader.LoadBoolean(xn, "IsDefault", false);
        }

        /// <summary>
        /// parentIds is ignored; the call goes to the virtual Validate, which returns an empty list
        /// unless it is overridden.
        /// </summary>
        public List<ValidateResult> Validate(List<Guid> parentIds)
        {
            return Validate();
        }
        public virtual List<ValidateResult> Validate()
        {
            return new List<ValidateResult>();
        }

        public virtual void Migrate(ConfigMigration migration)
        {

        }
    }
}
