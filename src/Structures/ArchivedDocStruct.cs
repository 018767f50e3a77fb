/*
 * Entity row holding one archived document name linked to its parent StatsExportDoc through
 * BaseDocStructId; the required navigation property is left out of XML serialization.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace MelbeTor.Structures
{
    [Serializable]
    public class ArchivedDocStruct
    {

        public ArchivedDocStruct()
        {

        }

        public ArchivedDocStruct(string page)
        {
            ArchivedDoc = page;
        }
        public int Id { get; set; }
        /// <summary>
        /// The name may be empty but at most 1000 characters long.
        /// </summary>
        [StringLength(1000, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 1000 characters")]
        public string ArchivedDoc { get; set; }

        public int BaseDocStructId { get; set; }

        [Required]
        [XmlIgnore]
        public virtual StatsExportDoc BaseDocStruct { get; set; }
    }
}
