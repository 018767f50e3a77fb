using System;
using System.Collections.Generic;
using System.Xml;
using AlmService;
using MelbeTor.Interfaces;

namespace MelbeTor.Structures
{
    [Serializable]
    public class CompletionContainer : ICompletionContainer, IValidate
    {
        public CompletionContainer(string name)
        {
            Name = name;
            Id = Guid.NewGuid();
            MailFolderProcessedPath = "<Default>";
        }

        #region ICompletionContainer Members

        public Guid Id { get; set; }

        public string Name { get; set; }


        public string Description { get; set; }

        public Guid ProjectId { get; set; }


        public FinalizeLogic FinalizeLogic { get; set; }

        public virtual string FinalizeShortDescription => FinalizeLogic.ToString();


        public string MailFolderProcessedPath { get; set; }

        public bool SetAsReadAfterProcessed { get; set; }

        public virtual XmlElement SaveToXml(XmlDocument xml)
        {
            XmlElement xn = xml.CreateElement("Completion");

            XmlElement xe = xml.CreateElement("Id");
            xe.InnerText = Id.ToString();
            xn.AppendChild(xe);

            xe = xml.CreateElement("Name");
            xe.InnerText = Name;
            xn.AppendChild(xe);

            xe = xml.CreateElement("Description");
            xe.InnerText = Description;
            xn.AppendChild(xe);

            xe = xml.CreateElement("FinalizeLogic");
            xe.InnerText = ((int)FinalizeLogic).ToString();
            xn.AppendChild(xe);

            xe = xml.CreateElement("MailFolderProcessedPath");
            xe.InnerText = MailFolderProcessedPath;
            xn.AppendChild(xe);

            xe = xml.CreateElement("SetAsReadAfterProcessed");
            xe.InnerText = SetAsReadAfterProcessed.ToString();
            xn.AppendChild(xe);

            return xn;
        }

        public virtual CompletionContainer LoadFromXml(XmlNode xnMain, bool optional)
        {
            Id = SettingsLoader.LoadGuid(xnMain, "Id", optional);
            Name = SettingsLoader.LoadString(xnMain, "Name", optional);
            Description = SettingsLoader.LoadString(xnMain, "Description", optional);
            FinalizeLogic = (FinalizeLogic)SettingsLoader.LoadInteger(xnMain, "FinalizeLogic", optional);
            MailFolderProcessedPath = SettingsLoader.LoadString(xnMain, "MailFolderProcessedPath", optional);
            SetAsReadAfterProcessed = SettingsLoader.LoadBoolean(xnMain, "SetAsReadAfterProcessed", optional);

            return this;
        }


        public virtual List<ValidateResult> Validate(List<Guid> parentIds)
        {
            return new List<ValidateResult>();
        }

        #endregion
    }
}
