/*
 * Abstract base for an exported document's statistics record. While a WorkflowDocument is
 * attached, Media, OriginalFileName and ArchivedImpPages are read from it; otherwise the values
 * held in this object's own fields are returned, as when the record comes from the database. Text
 * properties are cut to their declared maximum length when set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mime;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;

namespace MelbeTor.Structures
{
    [Serializable]
    public abstract class StatsExportDoc
    {
        string pageNote;
        string archivedOrgPage;
        string originalFileName;
        ICollection<ArchivedDocStruct> archivedImpPages;

        public StatsExportDoc()
        {
            archivedImpPages = new HashSet<ArchivedDocStruct>();
        }

        public StatsExportDoc(WorkflowDocument doc) : this()
        {
            this.WorkflowDocument = doc;
        }

        public int Id { get; set; }

        #region Extended mongo db export properties

        #region Mongo document properties

        public List<string> Media
        {
            get 
            {
                if (this.WorkflowDocument == null)
                    return new List<string>();

                // Lists only the media file names, in the document's media order.
                return this.WorkflowDocument.Media.Select(p => p.FileName).ToList(); 
            }
        }

        [StringLength(1000, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 1000 characters")]
        public string PageNote
        {
            get => pageNote;
            // Values of 1000 characters or more keep only their first 1000, e.g. a 1500-character
            // note is stored as its first 1000; null stays null.
            set => pageNote = value != null ? value.Length >= 1000 ? value.Substring(0, 1000) : value : value;
        }

        [StringLength(2000, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 2000 characters")]
        public string ArchivedOrgPage
        {
            get => archivedOrgPage;
            set => archivedOrgPage = value != null ? value.Length >= 2000 ? value.Substring(0, 2000) : value : value;
        }        

        [StringLength(2000, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 2000 characters")]
        public string OriginalFileName
        {
            get
            {
                if (this.WorkflowDocument != null)
                {
                    // Values containing '|' are returned whole, capped at 2000 characters; others
                    // are reduced to the bare file name, e.g. a full path ending in "a.pdf" gives
                    // "a.pdf".
                    if (this.WorkflowDocument.OriginalFileName.Contains("|"))
                        return this.WorkflowDocument.OriginalFileName.Length < 2000 ? this.WorkflowDocument.OriginalFileName : this.WorkflowDocument.OriginalFileName.Substring(0, 2000);
                    return Path.GetFileName(this.WorkflowDocument.OriginalFileName);
                }

                return originalFileName; 
            }

            set => originalFileName = value != null ? value.Length >= 2000 ? value.Substring(0, 2000) : value : value;
        }
        public virtual ICollection<ArchivedDocStruct> ArchivedImpPages
        {
            get
            {
                // Returns the document's own collection, so values set here are ignored while a
                // document is attached.
                if (this.WorkflowDocument != null)
                    return this.WorkflowDocument.ArchivedMedia;

                return archivedImpPages;
            }
            set => archivedImpPages = value;
        }
        #endregion

        #region Export document properties
        public virtual int ExportId { get; set; }

        [StringLength(1000, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 1000 characters")]
        public string ExportName { get; set; }

        [StringLength(255, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 255 characters")]
        public string ExportClass { get; set; }

        [StringLength(255, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 255 characters")]
        public string ExportSubClass { get; set; }

        /// <summary>
        /// Excluded from XML serialization and required by the data-annotation model.
        /// </summary>
        [XmlIgnore]
        [Required]
        public virtual StatsExportBatch StatsExportBatch { get; set; }
        #endregion

        [NotMapped]
        public string ArchivedImpPageStructString
        {
            // Joins every ArchivedDoc value with '|' into one string; NotMapped keeps it out of
            // the database mapping.
            get => string.Join("|", ArchivedImpPages.Select(p => p.ArchivedDoc));
        }

        /// <summary>
        /// Kept out of the database mapping; it only supplies values while attached in memory.
        /// </summary>
        [NotMapped]
        public WorkflowDocument WorkflowDocument { get; set; }

        #endregion        
    }
    
}
