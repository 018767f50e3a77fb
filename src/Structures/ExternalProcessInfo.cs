/*
 * Flat view of one process for display and listing: identity, account and workflow, activity and
 * process state, counts, and mail or file source details. Most members are plain properties; a few
 * derive display text from others, and TypeString throws for import types it does not map.
 */
using MelbeTor.Structures;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelbeTor.Structures
{
    public class ExternalProcessInfo
    {
        public ExternalProcessInfo() { }

        public int ProcessId { get; set; }
        /// <summary>
        /// Null when the process has no parent.
        /// </summary>
        public int? ParentProcessId { get; set; }
        public int Priority { get; set; }
        public string AccountGroup { get; set; }
        public string ExternalProcessObjectPath { get; set; }
        public ActivityTypes ActivityType { get; set; }
        public bool IsExternalProcess { get; set; }
        public bool HasStoredBatchStates { get; set; }
        public string ActivityName { get; set; }

        public Guid NextActivityId { get; set; }
        public string Account { get; set; }
        public string AccountUserName { get; set; }
        public string AccountMailbox { get; set; }
        public string Workflow { get; set; }

        public string User { get; set; }
        public string UserCreation
        {
            // Last '|'-separated part of User, e.g. "x|y|z" gives "z"; without '|' the whole
            // string is returned, and null stays null.
            get => User?.Split('|').Last();
        }

        public string ExternalProcessNote { get; set; }

        public string ProcessTag1 { get; set; }
        public string ProcessTag2 { get; set; }
        public string ProcessTag3 { get; set; }
        public string ProcessTag4 { get; set; }
        public string ProcessTag5 { get; set; }

        public string ProcessTagDescription { get; set; }

        public string ProcessServer { get; set; }

        public ImportObjectTypes ImportObjectType { get; set; }
        public int DocumentCount { get; set; }
        public int DocumentCountError { get; set; }
        /// <summary>
        /// e.g. 12 documents with 3 errors gives "12 (+3)"; with no errors just "12".
        /// </summary>
        public string DocumentCountString => DocumentCount.ToString() + (DocumentCountError > 0 ? $" (+{DocumentCountError})" : "");
        
        public string TypeString
        {
            get
            {
                // Groups import object types into five labels: Api, File, Mail, Folder and PST.
                switch (ImportObjectType)
                {
                    case ImportObjectTypes.FileGroupApi:
                        return "Api";
                    case ImportObjectTypes.File:
                    case ImportObjectTypes.FileGroup:
                    case ImportObjectTypes.FileGroupXml:
                    case ImportObjectTypes.FileGroupScript:
                        return "File";
                    case ImportObjectTypes.Ews:
                    case ImportObjectTypes.Pst:
                    case ImportObjectTypes.FileMsg:
                        return "Mail";
                    case ImportObjectTypes.Folder:
                        return "Folder";
                    case ImportObjectTypes.PstObject:
                        return "PST";
                }
                
                // Any enum value not listed above throws instead of getting a default label, so
                // new ImportObjectTypes members need a case here.
                throw new Exception("Unhandled ImportObjectType: " + ImportObjectType.ToString());
            }
        }

        public ActivityStates ActivityState { get; set; }
        /// <summary>
        /// Enum member name, as opposed to ActivityStateTranslated, which is set from outside.
        /// </summary>
        public String ActivityStateString => ActivityState.ToString();
        public String ActivityStateTranslated { get; set; }
        public ProcessStates ProcessState { get; set; }
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// Formatted with the current culture's default date and time pattern.
        /// </summary>
        public String DateString => DateCreated.ToString();
        public DateTime? ProcessEndTime { get; set; }
        public string Version { get; set; }
        public DateTime LastUpdateTime { get; set; }
        public bool IsExternalActivityFinished { get; set; }

        public bool IsDownloadable { get; set; }
        public string ProcessResultPath { get; set; }
        public bool CanUserProcess { get; set; }

        #region mail stuff

        /// <summary>
        /// Not initialised by the constructor, so it stays null until assigned.
        /// </summary>
        public List<String> MailFolderCollection { get; set; }
        public String From { get; set; }
        public String To { get; set; }
        public String Subject { get; set; }
        public String MailFolder { get; set; }
        public String ProcessingMailFolder { get; set; }
        public string SourceMailFolder { get; set; }

        #endregion

        #region file stuff

        public String UniqueUri { get; set; }
        public String FileName { get; set; }

        #endregion
    }

}
