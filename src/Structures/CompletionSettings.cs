/*
 * Settings profile that holds separate finalize logic for mail and file inputs plus a target mail
 * folder, and round-trips them through XML on top of the base profile fields. SaveToXml writes the
 * base profile first and then its own elements; LoadFromXml reads the base part and then the same
 * element names. Validate enforces that moving mail requires a concrete target folder.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MelbeTor.Settings;
using MelbeTor.Interfaces;

namespace MelbeTor.Structures
{
    [Serializable]
    public class CompletionSettings : SettingsProfile
    {
        public CompletionSettings()
        {
            // A new instance starts with the "<Default>" placeholder, so with FinalizeLogicMail
            // set to MoveToMailFolder it fails Validate until a real folder is entered.
            Id = Guid.NewGuid();
            MailFolderTargetPath = "<Default>";
        }

        public string Description { get; set; }

        public FinalizeLogic FinalizeLogicMail { get; set; }

        public FinalizeLogic FinalizeLogicFile { get; set; }

        public string MailFolderTargetPath { get; set; }

        public bool IsMailFolderCustom { get; set; }

        public bool SetAsRead { get; set; }

        public override XmlElement SaveToXml(XmlDocument xml)
        {
            // The element is named after the runtime type, so CompletionErrorSettings and
            // CompletionProcessedSettings each save under their own full type name.
            XmlElement xn = xml.CreateElement(GetType().FullName);

            xn = SaveBaseToXml(xml, xn);

            XmlElement xe = xml.CreateElement("Description");
            xe.InnerText = Description;
            xn.AppendChild(xe);

            xe = xml.CreateElement("FinalizeLogicMail");
            // Enums are stored as integers and cast back on load.
            xe.InnerText = ((int)FinalizeLogicMail).ToString();
            xn.AppendChild(xe);

            xe = xml.CreateElement("FinalizeLogicFile");
            xe.InnerText = ((int)FinalizeLogicFile).ToString();
            xn.AppendChild(xe);

            xe = xml.CreateElement("MailFolderTargetPath");
            xe.InnerText = MailFolderTargetPath;
            xn.AppendChild(xe);

            xe = xml.CreateElement("SetAsRead");
            xe.InnerText = SetAsRead.ToString();
            xn.AppendChild(xe);

            xe = xml.CreateElement("IsMailFolderCustom");
            xe.InnerText = IsMailFolderCustom.ToString();
            xn.AppendChild(xe);

            return xn;
        }

        public override ISettingsObject LoadFromXml(XmlNode xnMain, bool optional)
        {
            LoadBaseToXml(xnMain);
            Description = SettingsLoader.LoadString(xnMain, "Description", optional);
            FinalizeLogicMail = (FinalizeLogic)SettingsLoader.LoadInteger(xnMain, "FinalizeLogicMail", optional);
            FinalizeLogicFile = (FinalizeLogic)SettingsLoader.LoadInteger(xnMain, "FinalizeLogicFile", optional);
            MailFolderTargetPath = SettingsLoader.LoadString(xnMain, "MailFolderTargetPath", optional);
            SetAsRead = SettingsLoader.LoadBoolean(xnMain, "SetAsRead", optional);
            IsMailFolderCustom = SettingsLoader.LoadBoolean(xnMain, "IsMailFolderCustom", optional);

            return this;
        }

        public override List<ValidateResult> Validate()
        {
            List<ValidateResult> result = new List<ValidateResult>();

            // Only the move-to-folder mail logic needs a folder; e.g. MailFolderTargetPath "  " or
            // "<Default>" yields one Error result, while any other logic yields an empty list.
            if (FinalizeLogicMail == FinalizeLogic.MoveToMailFolder)
                if (string.IsNullOrWhiteSpace(MailFolderTargetPath) || MailFolderTargetPath.Equals("<Default>"))
                    result.Add(new ValidateResult("Destination mailfolder cannot be empty or <Default>", ValidateResult.Weights.Error,
                        ValidateResult.ObjectTypes.Rule, null));

            return result;
        }
    }
}
