/*
 * Joins one user to one ExtInfo document and records that user's review outcome. It holds the page
 * lists, whether the document was removed, renamed or confirmed, and when the batch closed.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace MelbeTor.Structures
{
    public class ExtInfoUser
    {
        public int UserId { get; set; }
        public virtual SecurityUser User { get; set; }

        public Guid ExtInfoId { get; set; }
        public virtual ExtInfo Info { get; set; }

        public string PagesChanged { get; set; }
        public string PagesRemoved { get; set; }
        public string PagesConfirmed { get; set; }
        public string PagesUnconfirmed { get; set; }
        public bool DocRemoved { get; set; }
        public bool DocRenamed { get; set; }
        public bool DocConfirmed { get; set; }
        public DateTime BatchClosed { get; set; }
        /// <summary>
        /// This id is not stored, and it is kept apart from the mapped ExtInfoId.
        /// </summary>
        [NotMapped]
        public Guid DocumentId { get; set; }
    }
}
