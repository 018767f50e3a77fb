/*
 * Describes a named field with its value, label, type, length limit and flags, and converts it to
 * and from an XML element. SaveToXml writes Name, Value, Label, Type (as an integer) and MaxLength
 * as attributes of a FieldLink element. LoadFromXml reads those same five attributes back into
 * this instance and returns it. Because of this, saved XML only reloads correctly while the Types
 * numbering stays the same.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml;
namespace MelbeTor.Structures
{
    [Serializable]
    [NotMapped]
    public class FieldLink
    {
        private int maxLength;
        private string name = "";
        private string label = "";
        private string value = "";
        private bool isReadOnly = true;

        public FieldLink()
        {
            IsMapped = true;
        }

        public FieldLink(string name, string value)
        {
            this.name = name;
            this.value = value;
            IsMapped = true;
        }

        [NotMapped]
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// Falls back to the name when no label is set. For example, name "Total" with an empty
        /// label returns "Total".
        /// </summary>
        public string Label { get => !string.IsNullOrEmpty(label) ? label : name; set => label = value; }

        /// <summary>
        /// A read-only view of the name, because the setter discards any value given to it.
        /// </summary>
        [NotMapped]
        public string NameGet { get => name; set { } }
        [NotMapped]
        public string ValueGet { get => value; set { } }
        [NotMapped]
        public string Value { get => value; set => this.value = value; }
        [NotMapped]
        public bool IsReadOnly { get => isReadOnly; set => isReadOnly = value; }
        [NotMapped]
        public int MaxLength { get => maxLength; set => maxLength = value; }
        [NotMapped]
        public bool IsRequired { get; set; }
        [NotMapped]
        public bool IsMapped { get; set; }

        /// <summary>
        /// Types are saved as integers, so inserting or reordering members changes what stored XML
        /// loads as. For example, Text is stored as 3.
        /// </summary>
        public enum Types { Bool, DateTime, Number, Text, Choice, Currency, Guid, Integer, Note, URL, Lookup }
        public FieldLink.Types Type { get; set; }



        /// <summary>
        /// Every attribute must be present, because a missing one makes the Attributes lookup
        /// return null. A Type or MaxLength that is not numeric makes int.Parse throw.
        /// </summary>
        public FieldLink LoadFromXml(XmlNode xnMain, bool optional)
        {
            Name = xnMain.Attributes["Name"].Value;
            Value = xnMain.Attributes["Value"].Value;
            Label = xnMain.Attributes["Label"].Value;
            Type = (FieldLink.Types)int.Parse(xnMain.Attributes["Type"].Value);
            MaxLength = int.Parse(xnMain.Attributes["MaxLength"].Value);
            return this;
        }

        public virtual XmlElement SaveToXml(XmlDocument xml)
        {
            XmlElement e = xml.CreateElement("FieldLink");
            // Name, Value and Label are trimmed when saved, so surrounding spaces are not restored
            // on load.
            XmlAttribute a = xml.CreateAttribute("Name"); a.Value = Name.Trim(); e.Attributes.Append(a);
            a = xml.CreateAttribute("Value"); a.Value = Value.Trim(); e.Attributes.Append(a);
            a = xml.CreateAttribute("Label"); a.Value = Label.Trim(); e.Attributes.Append(a);
            a = xml.CreateAttribute("Type"); a.Value = ((int)Type).ToString(); e.Attributes.Append(a);
            a = xml.CreateAttribute("MaxLength"); a.Value = MaxLength.ToString(); e.Attributes.Append(a);
            return e;
        }

    }
}
