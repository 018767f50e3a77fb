/*
 * Entity row holding one attachment name of up to 1000 characters, tied to an ImportedObject only
 * when the nullable ImportedObjectId is set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace MelbeTor.Structures
{
    [Serializable]
    public class Attachments
    {
        public Attachments() { }

        public int Id { get; set; }

        [StringLength(1000, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 1000 characters")]
        public string AttachmentName { get; set; }

        public int? ImportedObjectId { get; set; }

        public virtual ImportedObject ImportedObject { get; set; }
    }
}
