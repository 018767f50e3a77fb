/*
 * An entity for one stored file. It holds the file's path, name and extension, an author, title
 * and date metadata, a hash and a duplicate reference.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace MelbeTor.Structures
{
    public class ExtInfoFile
    {
        /// <summary>
        /// The database does not generate Id, so callers must assign the Guid before saving.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Guid Id { get; set; }

        // File
        [Required, MaxLength(500)]
        public string Filepath { get; set; }
        /// <summary>
        /// Required and MaxLength(500) make validation reject a missing name or one longer than 500
        /// characters.
        /// </summary>
        [Required, MaxLength(500)]
        public string FileName { get; set; }
        [Required, MaxLength(20)]
        public string Extension { get; set; }
        [MaxLength(500)]
        public string OrfFileName { get; set; }

        // Attributes
        public string MetaAuthor { get; set; }
        /// <summary>
        /// These dates are nullable so a file without them can still be stored.
        /// </summary>
        public DateTime? MetaDateCreated { get; set; }
        public DateTime? MetaDateLastChanged { get; set; }
        public string MetaTitle { get; set; }
        public string MetaLastSavedBy { get; set; }

        // Extended properties
        [MaxLength(255)]
        public string Hash { get; set; }
        [MaxLength(255)]
        public int DuplicateOf { get; set; }

    }
}
