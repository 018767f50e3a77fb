/*
 * Describes one received document as an entity keyed by DocumentId. It holds the document's index,
 * process, hash, file names, duplicate link, review flags and page counts, and it links to the
 * per-user review rows in ExtInfoUsers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MelbeTor.Structures;
namespace MelbeTor.Structures
{
    public class ExtInfo
    {
        /// <summary>
        /// DocumentId is the primary key, so each record needs its own Guid.
        /// </summary>
        [Key]
        public Guid DocumentId { get; set; }
        public int DocIndex { get; set; }
        public int ProcessId { get; set; }
        public DateTime DateReceived { get; set; }
        public string Hash { get; set; }
        public string ParentId { get; set; }
        public string FileName { get; set; }
        public string UserFileName { get; set; }
        /// <summary>
        /// These nullable counts and flags let a row exist before the values are known, so null
        /// means something other than false or zero.
        /// </summary>
        public int? DuplicatesCount { get; set; }
        public Guid? OrgDocumentId { get; set; }
        public bool? Deleted { get; set; }
        public bool? Clean { get; set; }
        public bool? SpecificDesc { get; set; }
        public bool? Ignored { get; set; }
        public int? PageCount1 { get; set; }
        public int? PageCount2 { get; set; }
        public string RemovalGrounds { get; set; }
        public string ValUsers { get; set; }
        public string Note { get; set; }


        /// <summary>
        /// Related ExtInfoUser rows, which refer back to this record through their ExtInfoId and
        /// Info members.
        /// </summary>
        public virtual ICollection<ExtInfoUser> ExtInfoUsers { get; set; }
    }
}
