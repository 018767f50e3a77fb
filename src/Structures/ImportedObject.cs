/*
 * An entity for an imported object, such as a file, directory, message or attachment. It holds the
 * object's name, size, dates, mail headers, location, the service currently handling it, and
 * related processes, stats and attachments. The setters for UniqueUri, To, Subject and
 * ParentFolder cut long values down to their StringLength limit, so those values stay within it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace MelbeTor.Structures
{
    [Serializable]
    public class ImportedObject
    {
        public ImportedObject()
        {
            // Processes and Attachments start as empty sets, but StatsProcesses is not created and
            // stays null until assigned.
            Processes = new HashSet<Process>();
            Attachments = new HashSet<Attachments>();
        }
        // --- General properties

        public int Id { get; set; }
        /// <summary>
        /// Name is not shortened by its setter, so a value over 1000 characters fails StringLength
        /// validation.
        /// </summary>
        [StringLength(1000, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 1000 characters")]
        public string Name { get; set; }
        [StringLength(255, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 255 characters")]
        public string UserName { get; set; }
        public long Size { get; set; }

        public DateTime? DateReceived { get; set; }
        private string uniqueUri;
        [StringLength(1000, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 1000 characters")]
        public string UniqueUri {
            get { return uniqueUri; }
            set
            {
                // Keeps the first 1000 characters, so 1200 characters become 1000 and exactly 1000
                // is unchanged. Null and empty values are stored as given.
                if (!string.IsNullOrEmpty(value))
                    uniqueUri = value.Length >= 1000 ? value.Substring(0, 1000) : value;
                else
                    uniqueUri = value;
            }
        }

        public DateTime? DateLastModified { get; set; }

        /// <summary>
        /// designates the type of object this is (File, Directory, Message, Attachment)
        /// </summary>
        public ImportObjectTypes ObjectType { get; set; }
        public DateTime? LastAccessed { get; set; }

        [StringLength(255, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 255 characters")]
        public string From { get; set; }
        private string to;
        [StringLength(500, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 500 characters")]
        public string To {  get => to;
            set
            {
                // Same rule with a 500-character limit, so a 650-character recipient list keeps
                // its first 500 characters.
                if (!string.IsNullOrEmpty(value))
                    to = value.Length >= 500 ? value.Substring(0, 500) : value;
                else
                    to = value;
            }
        }
        private string subject;
        [StringLength(1000, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 1000 characters")]
        public string Subject {  get => subject;
            set
            {
                if (!string.IsNullOrEmpty(value))
                    subject = value.Length >= 1000 ? value.Substring(0, 1000) : value;
                else
                    subject = value;
            }
        }

        private string parentFolder;
        [StringLength(1000, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 1000 characters")]
        public string ParentFolder
        {
            get => parentFolder;
            set
            {
                if (!string.IsNullOrEmpty(value))
                    parentFolder = value.Length >= 1000 ? value.Substring(0, 1000) : value;
                else
                    parentFolder = value;
            }
        }

        /// <summary>
        /// ConcurrencyCheck puts the loaded value in the update's condition. If another writer
        /// changed the active service after loading, saving reports a concurrency conflict instead
        /// of overwriting that change.
        /// </summary>
        [ConcurrencyCheck]
        public int? ActiveServiceId { get; set; }
        public virtual Services ActiveService { get; set; }

        public virtual ICollection<Process> Processes { get; set; }
        public virtual ICollection<StatsProcess> StatsProcesses { get; set; }
        public virtual ICollection<Attachments> Attachments { get; set; }
    }
}
