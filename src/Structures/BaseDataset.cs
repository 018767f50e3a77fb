/*
 * Abstract base for a configured dataset: identity, matching options (characters to ignore,
 * spaces, case) and a connection string. The string is kept encrypted in a private field and
 * decrypted on every read. SaveToXml writes the encrypted field, and LoadFromXml sets it back
 * through the property, followed by one more decryption pass. Subclasses supply DatabaseType and
 * may override loading, unloading, migration and validation, which do nothing here.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using MelbeTor.Interfaces;

namespace MelbeTor.Structures
{
    [Serializable]
    public abstract class BaseDataset : IDatabase, IGuidIdentified, IMigrate, ISettingsObject
    {
        public abstract DatabaseTypes DatabaseType { get; }

        public string IgnoreChars { get; set; } = "";

        /// <summary>
        /// Encrypted form of the connection string; it is empty when none is set.
        /// </summary>
        private string connectionString;

        public BaseDataset()
        {
            // Each new instance gets a fresh id, which LoadFromXml replaces with the saved one.
            Id = Guid.NewGuid();
        }

        public Guid Id { get; set; }

        public Guid ProjectId { get; set; }
        public string Name { get; set; }

        public string Description { get; set; }
        public virtual string ConnectionString
        {
            get
            {
                // The getter skips decryption for blank or whitespace-only text, while the setter
                // skips encryption only for null or empty text.
                return string.IsNullOrWhiteSpace(connectionString) 
                    ? "" 
                    : PasswordEncryptor.Decrypt(connectionString, PasswordEncryptor.GenerateAPassKey("PASSKEY_PLACEHOLDER"), false);
            }
            set
            {
                connectionString = string.IsNullOrEmpty(value) 
                    ? "" 
                    : PasswordEncryptor.Encrypt(value, PasswordEncryptor.GenerateAPassKey("PASSKEY_PLACEHOLDER"));
            }
        }

        public bool IsIgnoreSpaces { get; set; }

        public bool IsIgnoreCase { get; set; }

        public virtual void LoadDataList()
        {            
        }

        public virtual void UnloadDatabase()
        {
        }

        public virtual XmlElement SaveToXml(XmlDocument xml)
        {
            // The element is named after the runtime type's full name, so each subclass writes
            // under its own tag.
            XmlElement xeMain = xml.CreateElement(GetType().FullName);

            XmlElement xeActualElement = xml.CreateElement("Id");
            xeActualElement.InnerText = Id.ToString();
            xeMain.AppendChild(xeActualElement);
            
            xeActualElement = xml.CreateElement("Name");
            xeActualElement.InnerText = Name;
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("Description");
            xeActualElement.InnerText = Description;
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("IgnoreChars");
            xeActualElement.InnerText = IgnoreChars;
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("IsIgnoreSpaces");
            xeActualElement.InnerText = IsIgnoreSpaces.ToString();
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("IsIgnoreCase");
            xeActualElement.InnerText = IsIgnoreCase.ToString();
            xeMain.AppendChild(xeActualElement);
            
            xeActualElement = xml.CreateElement("ConnectionString");
            // The private field is written, so the saved text is the encrypted form, not the plain
            // connection string.
            xeActualElement.InnerText = connectionString;
            xeMain.AppendChild(xeActualElement);

            return xeMain;
        }

        public virtual ISettingsObject LoadFromXml(XmlNode xnMain, bool optional)
        {
            Id = SettingsLoader.LoadGuid(xnMain, "Id", optional);

            Name = SettingsLoader.LoadString(xnMain, "Name", optional);
            Description = SettingsLoader.LoadString(xnMain, "Description", optional);

            ConnectionString = SettingsLoader.LoadString(xnMain, "ConnectionString", optional);
            IgnoreChars = SettingsLoader.LoadString(xnMain, "IgnoreChars", optional);
            IsIgnoreSpaces = SettingsLoader.LoadBoolean(xnMain, "IsIgnoreSpaces", optional);
            IsIgnoreCase = SettingsLoader.LoadBoolean(xnMain, "IsIgnoreCase", optional);

            // The getter returns "" for blank stored text and never null, so empty strings skip
            // the second decryption.
            if (!ConnectionString.Equals(""))
            {
                string passKeys = PasswordEncryptor.GenerateAPassKey("PASSKEY_PLACEHOLDER");
                ConnectionString = PasswordEncryptor.Decrypt(ConnectionString, passKeys, true); 
            }     

            return this;
        }

        public virtual void Migrate(ConfigMigration migration)
        {            
        }
        /// <summary>
        /// The base adds no checks and returns an empty list; subclasses override this to report
        /// problems.
        /// </summary>
        public virtual List<ValidateResult> Validate(CancellationToken ct)
        {
            return new List<ValidateResult>();
        }
        
    }
}
