/*
 * Database entity for the Certificates table, describing one certificate with its validity window,
 * active flag, environment label and timestamps. By naming convention it links to an
 * ExternalSystems row through ExternalSystemId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MelbeTor.Structures
{
    [Table("Certificates")]
    public class Certificates
    {
        [Key]
        public int Id { get; set; }

        [Required]
        public string Description { get; set; } = null!;

        [MaxLength(100)]
        public string Thumbprint { get; set; }

        [MaxLength(500)]
        public string SubjectName { get; set; }

        [MaxLength(500)]
        public string IssuerName { get; set; }

        public DateTime ValidFrom { get; set; }

        public DateTime ValidTo { get; set; }

        public bool IsActive { get; set; } = true;

        [MaxLength(1000)]
        public string Notes { get; set; }

        [MaxLength(50)]
        public string Environment { get; set; }

        /// <summary>
        /// CreatedAt and UpdatedAt both default to the UTC time the object is constructed; nothing
        /// here refreshes UpdatedAt when the record is later edited.
        /// </summary>
        public DateTime CreatedAt { get; set; } = DateTime.UtcNow;

        public DateTime UpdatedAt { get; set; } = DateTime.UtcNow;

        public Guid ExternalSystemId { get; set; }

        // Navigation properties
        public virtual ExternalSystems ExternalSystem { get; set; }
    }
}
