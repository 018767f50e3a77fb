/*
 * Describes a named completion step that decides how a processed document is finalized and where
 * its mail goes afterwards, and stores itself as a <Completion> XML element. SaveToXml and
 * LoadFromXml use the same child element names, so a saved element reloads into the same values.
 * LoadFromXml fills the current instance and returns it for chaining. ExecuteCompletion is the
 * run-time hook that pushes these settings onto a document process as overrides.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MelbeTor.Interfaces;

namespace MelbeTor.Structures
{
    [Serializable]
    public class CompletionContainer : ICompletionContainer, IValidate
    {
        /// <summary>
        /// Each new container gets a fresh Id and the "&lt;Default&gt;" mail folder placeholder,
        /// which ExecuteCompletion treats as keeping the profile's folder.
        /// </summary>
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

        /// <summary>
        /// Uses the enum member's name, so renaming a FinalizeLogic member changes the text shown
        /// in progress messages.
        /// </summary>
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
            // Stored as the enum's integer value, so renumbering FinalizeLogic members changes
            // what saved files load as.
            xe.InnerText = ((int)FinalizeLogic).ToString();
            xn.AppendChild(xe);

            xe = xml.CreateElement("MailFolderProcessedPath");
            xe.InnerText = MailFolderProcessedPath;
            xn.AppendChild(xe);

            xe = xml.CreateElement("SetAsReadAfterProcessed");
            // Written with bool.ToString, so the element holds "True" or "False".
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


        /// <summary>
        /// Hands this completion to the run: its finalize logic, and its processed mail folder
        /// unless that is still "&lt;Default&gt;", override the profile's for this run.
        /// </summary>
        public virtual void ExecuteCompletion(IDocumentProcess docProcess, IFieldPopulator pop, IProgress<ProgressMessage> progress, CancellationToken ct, int processId)
        {
            docProcess.OverrideFinalizationLogic = FinalizeLogic;
            if (MailFolderProcessedPath != "<Default>")
            {
                docProcess.OverrideMailTargetFolderProcessedPath = pop.ConvertPath(MailFolderProcessedPath, docProcess);
            }
            progress?.Report(new ProgressMessage($"Completion '{Name}': {FinalizeShortDescription}", processId, ProgressTypes.Msg));
        }

        /// <summary>
        /// Reports no problems at this level; the method is virtual so derived completions can add
        /// their own checks.
        /// </summary>
        public virtual List<ValidateResult> Validate(List<Guid> parentIds)
        {
            return new List<ValidateResult>();
        }

        #endregion
    }
}
