/*
 * Settings object identified by a Guid that picks a finalize logic and a processed mail folder
 * path, and whether mail is set as read.
 */
using System.ComponentModel.DataAnnotations;

namespace MelbeTor.Interfaces {
    public interface ICompletionSettings : ISettingsObject,IGuidIdentified {
        FinalizeLogic FinalizeLogic { get; set; }
        string FinalizeShortDescription { get; }
        string MailFolderProcessedPath { get; set; }
        bool SetAsReadAfterProcessed { get; set; }
    }
}
