/*
 * Describes one imported item, such as a file, folder or message. It holds the item's paths, mail
 * headers and body, sizes, dates, document properties, rule-matching results, counters and child
 * WorkflowDocuments. Both constructors create an empty Children list, and the type constructor
 * also sets ObjectType. UniqueId and RulesString are worked out from other properties rather than
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeTor.Interfaces;
using Newtonsoft.Json;
namespace MelbeTor.Structures
{
    [Serializable]
    public class ImportInfo : IImportInfo
    {
        /// <summary>
        /// These three start as an empty string or list rather than null.
        /// </summary>
        public string MessageFileNameFull { get; set; } = "";
        public string PstFileNameFull { get; set; } = "";
        public List<string> RootAttachmentNames { get; set; } = new List<string>();

        public ImportInfo() {
            Children = new List<WorkflowDocument>();
        }
        public ImportInfo(ImportObjectTypes type){
            ObjectType = type;
            Children = new List<WorkflowDocument>();
        }
        public ImportObjectTypes ObjectType { get; set; }
        public string FileName { get; set; }
        public string FileNameFull { get; set; }
        public string ParentFolder { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string FolderName { get; set; }
        public string FolderNameFull { get; set; }
        /// <summary>
        /// Takes the first non-null of FileNameFull, FolderNameFull and MessageID. For example, a
        /// message with neither path set yields its MessageID. An empty path is not null, so it
        /// still wins.
        /// </summary>
        public string UniqueId => FileNameFull ?? FolderNameFull ?? MessageID;
        public string MessageID { get; set; }
        public string UniqueUri { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string BodyHtml { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Cc { get; set; }
        public long Size { get; set; }
        public string SizeString { get; set; }
        public List<WorkflowDocument> Children { get; set; }

        public DateTime DateReceived { get; set; }
        public string ParentMailFolder { get; set; }
        public string User { get; set; }
        public IActivityContainer MatchedContainer { get; set; }
        public List<StatsRuleStep> MatchedRules { get; set; }
        public List<KeyValuePair<string, string>> RuleLocatorPatternMatches { get; set; }
        public bool IsRead { get; set; }
        public MessagePriority Priority { get; set; }
        public int TotalFolderCount { get; set; }
        public int TotalMessageCount { get; set; }
        public int TotalAttachmentCount { get; set; }
        public int TotalMessageErrorCount { get; set; }
        /// <summary>
        /// ImportFields, MatchedRules and RuleLocatorPatternMatches are not created by the
        /// constructors and stay null until assigned.
        /// </summary>
        public List<ImportField> ImportFields { get; set; }
        public DateTime? PropDateLastSaved { get; set; }
        public string PropLastSavedBy { get; set; }
        public DateTime? PropDateCreated { get; set; }
        public string PropAuthor { get; set; }
        public string PropTitle { get; set; }
        public Guid? PropGuid { get; set; }
        public bool NeedsReindexing { get; set; }

        /// <summary>
        /// Newtonsoft skips this property, so the in-memory mail object is lost when this info is
        /// serialized to JSON.
        /// </summary>
        [JsonIgnore]
        public object CurrentMailMessage { get; set; }

        /// <summary>
        /// Joins the names of matched rules in list order with " &gt; ". For example, matched A and
        /// C with B unmatched gives "A &gt; C". A null MatchedRules gives "".
        /// </summary>
        public string RulesString
        {
            get
            {
                if (MatchedRules != null)
                    return String.Join(" > ", MatchedRules.Where(p => p.IsMatched).Select(p => p.RuleName));
                else
                    return "";
            }
        }
    }
}
