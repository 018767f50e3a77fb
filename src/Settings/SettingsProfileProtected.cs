using MelbeTor.Interfaces;
using System;
using System.Xml;

namespace MelbeTor.Settings
{
    /// <summary>
    /// Class for password protected setting profiles
    /// - password is stored encrypted, using a key generated from a fixed pass key
    /// </summary>
    [Serializable]
    public class SettingsProfileProtected : SettingsProfile, IAuthenticationSettings
    {
        private string password;

        public SettingsProfileProtected()
            : base()
        {
            UserName = "";
            PassWord = "";
            Domain = "";
        }
        /// <summary>
        /// Username to use for authentication
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Password, encrypted when saved to xml and decrypted when loaded
        /// </summary>
        public string PassWord
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
                // Every assignment, loading included, marks the profile as dirty.
                IsDirty = true;
            }
        }

        /// <summary>
        /// Domain to use for authentication
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Loads setting from XmlNode, including Id, name etc. of the base class
        /// </summary>
        /// <param name="xn">XmlNode containing data to load</param>
        /// <param name="optional">Optional marker for missing settings nodes</param>
        /// <returns>Object instance created from xml</returns>
        public override ISettingsObject LoadFromXml(XmlNode xn, bool optional)
        {
            //load base class properties first
            LoadBaseToXml(xn);

            UserName = SettingsLoader.LoadString(xn, "UserName", optional);
            Domain = SettingsLoader.LoadString(xn, "Domain", optional);
            // The saved value is still encrypted at this point; it is decrypted just below.
            PassWord = SettingsLoader.LoadString(xn, "PassWord", optional);
            // An empty password skips decryption, so "" loads back as "".
            if (!this.PassWord.Equals(""))
            {
                // key to decrypt string
                string strPasswordKey = PasswordEncryptor.GenerateAPassKey("PASS_KEY_PLACEHOLDER");
                // The key is built from the same fixed pass key as in SaveToXml; both must match
                // or decryption fails.
                PassWord = PasswordEncryptor.Decrypt(this.PassWord, strPasswordKey, false);
            }

            return this;
        }

        /// <summary>
        /// Write current settings values to XmlDocument instance using parameters given,
        /// including Id, Name etc. of the base class, UserName, Domain and encrypted PassWord
        /// </summary>
        /// <param name="xml">Incoming xml document to be filled out</param>
        /// <returns>xml element with values filled out from current settings values</returns>
        public override XmlElement SaveToXml(XmlDocument xml)
        {
            //order of XmlElement calls is important; first base class, then derived class

            XmlElement xn = xml.CreateElement(this.GetType().FullName);
            // Writes the type name attribute plus Id, Name and IsDefault before any derived field.
            base.SaveBaseToXml(xml, xn);

            XmlNode xnSub = xml.CreateElement("UserName");
            xnSub.InnerText = UserName;
            xn.AppendChild(xnSub);

            xnSub = xml.CreateElement("Domain");
            xnSub.InnerText = Domain;
            xn.AppendChild(xnSub);

            //encrypt password
            xnSub = xml.CreateElement("PassWord");
            string strKey = PasswordEncryptor.GenerateAPassKey("PASS_KEY_PLACEHOLDER");
            // The password is always encrypted, even when empty; LoadFromXml decrypts only values
            // that are not empty.
            xnSub.InnerText = PasswordEncryptor.Encrypt(PassWord, strKey);
            xn.AppendChild(xnSub);

            return xn;
        }
    }
}
