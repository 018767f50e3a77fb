/*
 * Describes one document-processing run as other components see it: the account and selected
 * workflow, imported files, attachments and export document sets, working folders, mail folder
 * routing, license counters, exceptions, and the locators, databases, rules, formatters, profiles
 * and projects stored for the run. Most members are plain properties. The methods remove documents
 * or pages, merge alternatives, generate reply file names, read message metadata per document,
 * reclassify documents and update the external info records. Several nullable members, such as the
 * selected document and the override paths, may be unset and must be checked by callers.
 */
using MelbeTor.Settings;
using MelbeTor.Structures;
using System;
using System.Collections.Generic;

namespace MelbeTor.Interfaces {
    public interface IDocumentProcess {

        string Version { get; set; }
        Guid ConfigId { get; set; }

        int Priority { get; set; }
        string TempDepartment { get; set; }
        IAccount Account { get; }

        /// <summary>
        /// The selected workflow is read through ISelectedWorkflow but written only through the
        /// separate, write-only StoredSelectedWorkflow below.
        /// </summary>
        IWorkflow ISelectedWorkflow { get; }

        IWorkflow StoredSelectedWorkflow { set; }


        Process Process { get; }

        /// <summary>
        /// Six flags, one for each reply, forward and admin notification in normal and error form,
        /// each readable and settable.
        /// </summary>
        bool NotificationRepliedToSender { get; set; }
        bool NotificationRepliedErrorToSender { get; set; }
        bool NotificationMailForwarded { get; set; }

        bool NotificationErrorMailForwarded { get; set; }
        bool NotificationMailSentToAdmin { get; set; }

        bool NotificationErrorMailSentToAdmin { get; set; }
        int CounterInvoice { get; set; }

        /// <summary>
        /// ProjectFolders has no setter, so callers cannot replace the dictionary itself.
        /// </summary>
        Dictionary<Guid, string> ProjectFolders { get; }

        Guid NextActivityId { get; set; }

        string BatchStatesFolder { get; set; }
        Guid CurrentActivityId { get; set; }

        string ProcessTag1 { get; set; }
        string ProcessTag2 { get; set; }
        string ProcessTag3 { get; set; }
        string ProcessTag4 { get; set; }
        string ProcessTag5 { get; set; }

        string ProcessTagDescription { get; set; }

        List<Guid> IncludedWorkflowIds { get; set; }
        List<DocumentType> CurrentAssignedDocumentTypes { get; set; }
        List<DocumentType> AssignableDocumentTypes { get; set; }
        List<DocumentType> CurrentDocumentTypes { get; set; }
        List<WorkflowDocument> OriginalImportedFiles { get; set; }

        /// <summary>
        /// The export document views below have getters only, unlike Attachments and
        /// OriginalImportedFiles, which can be reassigned.
        /// </summary>
        List<WorkflowDocument> AllExportDocumentsAll { get; }
        List<WorkflowDocument> AllExportDocumentsError { get; }
        List<WorkflowDocument> AllExportDocumentsExcluded { get; }
        List<WorkflowDocument> AllExportDocuments { get; }

        List<WorkflowDocument> Attachments { get; set; }
        List<WorkflowDocument> CurrentExportDocuments { get; }
        List<WorkflowDocument> CurrentExportDocumentsAll { get; }

        /// <summary>
        /// Attachments split into groups, where each inner list is one group.
        /// </summary>
        List<List<WorkflowDocument>> AttachmentGroups { get; set; }

        List<WorkflowDocument> AllDocumentsAllLevels { get;  }

        List<WorkflowDocument> CurrentExportDocumentsValidation { get; }
        List<StatsExportBatch> BatchStructures { get; set; }

        /// <summary>
        /// The current main object, its path and its name are nullable, so callers must handle
        /// their absence.
        /// </summary>
        object? CurrentMainObject { get; }
        string? CurrentMainObjectPath { get; }
        string? CurrentMainObjectName { get; }
        string CurrentMessagePath { get; set; }

        string? DestMailFolder { get; set; }
        string? SrcMailFolder { get; set; }
        string ConnectionStringInternal { get; }

        /// <summary>
        /// Takes the same parent level argument as GetAllDocumentsAtLvl.
        /// </summary>
        void FlattenDocumentStructure(int parentLevel);
        string CurrentReplyMessagePath { get; set; }
        SettingsProfile ExternalActivitySettings { get; set; }
        Guid ExternalActivitySettingsId { get; set; }
        bool IsExternalActivityPassed { get; set; }
        public List<Guid> ProcessedClassificationIds { get; }

        bool IsExternalProcessEncrypted { get; set; }

        string ExternalActivityImagesPath { get; set; }

        List<WorkflowDocument> GetAllDocumentsAtLvl(int parentLevel);

        List<ProcessException> Exceptions { get; }
        int ProcessId { get; }
        void StoreProcessId();

        void AddException(ProcessException pe);
        /// <summary>
        /// removeEmptyParents defaults to true, so callers that omit it get the empty-parent
        /// handling.
        /// </summary>
        void RemoveDocument(WorkflowDocument doc, bool removeEmptyParents = true);

        List<int> RemoveDocumentPages(WorkflowDocument doc, List<int> pageIndices);
        /// <summary>
        /// Combines several alternatives into one, taking a list of description values that sets
        /// the priority.
        /// </summary>
        IAlternative MergeAlternatives(List<IAlternative> alternatives, List<string> descriptionValuePriority);
        string GenerateReplyMessageFileName();
        string GenerateReplyBodyFileName();

        string CurrentExceptionObjectPath { get; }
        string AttachmentWorkingFolder { get; }
        string ValidationWorkingFolder { get; }
        string ZoneSelectionWorkingFolder { get; }
        string MsgWorkingFolder { get; set; }
        string InsertedFilesFolder { get; }

        int[] InsertedFilesCount { get; }

        WorkflowDocument? SelectedDocument { get; set; }

        string? ArchivedImportObjectFileName { get; set; }
        string? ArchivedMessageReplyFileName { get; set; }
        /// <summary>
        /// Message id, subject, sender and recipient lists are looked up for each document; the
        /// received date is nullable and may be missing.
        /// </summary>
        string GetDocInheritedMessageId(WorkflowDocument doc);
        DateTime? GetDocInheritedMessageDateReceived(WorkflowDocument doc);
        string GetDocInheritedMessageSubject(WorkflowDocument doc);
        MailAddress GetDocInheritedMessageFrom(WorkflowDocument doc);
        List<MailAddress> GetDocInheritedMessageTo(WorkflowDocument doc);
        List<MailAddress> GetDocInheritedMessageCC(WorkflowDocument doc);


        Guid Id { get; set; }
        ImportInfo? Info { get; set; }
        void UpdateMediaNames(WorkflowDocument doc, string oldName, string newName);
        void ReclassifyDoc(WorkflowDocument doc, string docTypeName, bool removeExistingTypes, SettingsProfile settings);
        /// <summary>
        /// sqlDbContext is an untyped optional object that defaults to null, and validConfLevel
        /// defaults to -1.
        /// </summary>
        void UpdateExtInfoDb(List<string> typesToIgnore,  object? sqlDbContext = null, int validConfLevel = -1);
        void UpdateExtInfoDbPageCountInit();
        List<ExtInfo> GetExtInfoList(bool orderByDateReceived, object? sqlDbContext = null);
        List<ImportField> ImportBatchFields { get; set; }
        IExtractionResults? ExtractionResults { get; set; }
        Guid PartialValidationActivityId { get; set; }
        bool PartialValidationSuspended { get; set; }
        bool PartialValidationPrevention { get; set; }

        /// <summary>
        /// The start time, the three license counters and a page count are plain settable values;
        /// UpdateAnonLicense takes a page license count and a page count.
        /// </summary>
        DateTime StartProcessTime { get; set; }
        int DocLicenseCount { get; set; }
        int AdvLicenseCount { get; set; }
        int AnoPageLicenseCount { get; set; }
        int PageCount { get; set; }
        void UpdateAnonLicense(int pageLicenseCnt, int pageCount);


        List<string>? MailFolderCollection { get; set; }
        /// <summary>
        /// Stored locators, databases, rules, formatters, profiles and projects, each kept as a
        /// settable list.
        /// </summary>
        List<ILocator> StoredLocators { get; set; }
        List<IDatabase> StoredDatabases { get; set; }

        List<IValidationRule> StoredValidationRules { get; set; }
        List<IFieldFormatter> StoredFormatters { get; set; }
        List<SettingsProfile> StoredProfiles { get; set; }
        List<IProject> StoredProjects { get; set; }
        bool OptimizeWorkingFolder { get; }
        /// <summary>
        /// Both generators return a nullable result, so callers must check for null.
        /// </summary>
        IExtractionResult? GenerateDocumentFieldResult(WorkflowDocument document, string name);
        IExtractionResult? GenerateBatchFieldResult(string name);

        Dictionary<string, TranslationSet>? Translations { get; set; }


        /// <summary>
        /// The override values are nullable, so each can be left unset.
        /// </summary>
        FinalizeLogic? OverrideFinalizationLogic { get; set; }
        string? OverrideMailTargetFolderProcessedPath { get; set; }
        string? OverrideMailTargetFolderErrorPath { get; set; }
        string? MailTargetFolderProcessingPath { get; set; }
        string? UniqueUri { get; set; }
        IExtractionPattern GenerateExtractionPattern();
    }
}
