/*
 * An entity for one license keyed by the string LicenseId. It records the license kind, whether it
 * renews, and total and remaining counts.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace MelbeTor.Structures
{
    public class LicenseInfo
    {
        /// <summary>
        /// The enum values are explicit, so stored integers keep their meaning even if members are
        /// reordered.
        /// </summary>
        public enum Types { Octobox = 0, Abbyy = 1 }
        public enum RenewalTypes { Recurring = 0, OneTime = 1 }

        [Key]
        public string LicenseId { get; set; }
        public Types LicenseType { get; set; }
        public RenewalTypes RenewalType { get; set; }
        public int CntTotal { get; set; }
        public int CntRemaining { get; set; }
    }
}
