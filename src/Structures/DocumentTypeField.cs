/*
 * Pairs an extraction field with a validation field and presents them as one field: Name and Id
 * are read from the extraction side and written to both, and the XML nests each part's own XML
 * under its own wrapper element.
 */
using System;
using System.Xml;
using MelbeTor.Interfaces;

namespace MelbeTor.Structures
{
    [Serializable]
    public class DocumentTypeField
    {
        public DocumentTypeField(IExtractionField extractionField, IValidationField validationField)
        {
            ExtractionField = extractionField;
            ValidationField = validationField;
        }

        public string Name
        {
            get => ExtractionField?.Name;
            set
            {
                // A null value or a missing extraction field leaves both names unchanged.
                if (value == null || ExtractionField == null) 
                    return;

                ExtractionField.Name = value;
                if (ValidationField != null)
                    ValidationField.Name = value;
            }
        }

        public Guid Id
        {
            // Guid.Empty when there is no extraction field.
            get => ExtractionField?.Id ?? Guid.Empty;
            set
            {
                if (ExtractionField != null)
                    ExtractionField.Id = value;
                if (ValidationField != null)
                    ValidationField.Id = value;
            }
        }

        public IExtractionField ExtractionField { get; set; }
        public IValidationField ValidationField { get; set; }

        public XmlElement SaveToXml(XmlDocument xml)
        {
            XmlElement xn = xml.CreateElement("DocumentTypeField");

            XmlElement xe = xml.CreateElement("ExtractionField");
            // ExtractionField and ValidationField must be non-null here, as their SaveToXml is
            // called directly.
            xe.AppendChild(ExtractionField.SaveToXml(xml));
            xn.AppendChild(xe);

            xe = xml.CreateElement("ValidationField");
            xe.AppendChild(ValidationField.SaveToXml(xml));
            xn.AppendChild(xe);

            return xn;
        }

        public DocumentTypeField LoadFromXml<TExtractionField, TValidationField>(XmlNode xnMain, bool optional)
            where TExtractionField : IExtractionField, new()
            where TValidationField : IValidationField, new()
        {
            // Expects each wrapper to hold a child element named Field; the loaded objects replace
            // whatever fields the constructor supplied.
            ExtractionField = new TExtractionField().LoadFromXml(xnMain.SelectSingleNode("ExtractionField/Field"), optional);
            ValidationField = new TValidationField().LoadFromXml(xnMain.SelectSingleNode("ValidationField/Field"), optional);

            return this;
        }
    }
}
