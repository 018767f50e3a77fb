/*
 * Models a tree of document types, each with its own fields, and serializes the tree recursively
 * to and from XML. Children live in DocumentTypes and point back through ParentId, ParentPath and
 * ParentPathDisplay, which Validate recomputes from the top down, so it should run on the root
 * after the tree changes. The Has and Replace methods look up or rewrite locator, formatter and
 * validation-rule ids only among this node's own fields, not its children's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MelbeTor.Interfaces;

namespace MelbeTor.Structures
{
    [Serializable]
    public class DocumentType
    {
        public const string UnclassifiedName = "Unclassified";
        /// <summary>
        /// Fixed id given to every type named exactly "Unclassified", so that type keeps the same
        /// id across instances and saves.
        /// </summary>
        public const string UnclassifiedId = "11111111-1111-1111-1111-111111111111";

        public DocumentType(string name)
        {
            Name = name;
            // name must not be null, since Equals is called on it; LoadFromXml passes an empty
            // string and then overwrites Id from the XML.
            if (name.Equals(UnclassifiedName))
                Id = new Guid(UnclassifiedId);
            else
                Id = Guid.NewGuid();
            AssignedFields = new List<IExtractionField>();
            DocumentTypes = new List<DocumentType>();
            DocumentTypeFields = new List<DocumentTypeField>();
        }

        public string Name { get; set; }
        public string ParentPath { get; set; }

        /// <summary>
        /// e.g. ParentPath "Invoices &gt; Incoming" and Name "Scan" give "Invoices &gt; Incoming
        /// &gt; Scan"; an empty ParentPath gives just the Name.
        /// </summary>
        public string FullDescription
        {
            get
            {
                if (string.IsNullOrWhiteSpace(ParentPath))
                    return Name;

                return ParentPath + " > " + Name;
            }
        }        

        public string ParentPathDisplay { get; set; }

        public string FullDescriptionDisplay
        {
            get
            {
                if (string.IsNullOrWhiteSpace(ParentPathDisplay))
                    return DisplayName;

                return ParentPathDisplay + " > " + DisplayName;
            }
        }

        public Guid ParentId { get; set; }
        public List<DocumentType> DocumentTypes { get; set; }

        private string displayName;

        public string DisplayName
        {
            get
            {
                // Falls back to Name when no display name is set, so SaveToXml writes Name into
                // DisplayName for such types.
                if (string.IsNullOrWhiteSpace(displayName))
                    return Name;
                return displayName;
            }
            set => displayName = value;
        }

        public Guid Id { get; set; }


        public List<IExtractionField> AssignedFields { get; set; }

        public List<DocumentTypeField> DocumentTypeFields { get; set; }

        /// <summary>
        /// Depth-first pre-order: each child is added before its own descendants, and this node
        /// itself is not added.
        /// </summary>
        public void GetAllDocumentTypes(List<DocumentType> types)
        {
            foreach (var dt in DocumentTypes)
            {
                types.Add(dt);
                dt.GetAllDocumentTypes(types);
            }
        }

        /// <summary>
        /// Builds id/label pairs for every descendant; e.g. prefix "" gives "A" and then "A &gt; B"
        /// for child A that has child B.
        /// </summary>
        public void AddAllDocTypesHierarchy(List<KeyValuePair<Guid, string>> list, string prefix)
        {
            foreach (var dt in DocumentTypes)
            {
                list.Add(new KeyValuePair<Guid, string>(dt.Id, prefix + dt.Name));
                dt.AddAllDocTypesHierarchy(list, prefix + dt.Name + " > ");
            }
        }


        /// <summary>
        /// Walks up the parent chain via ParentId looking for id; types must contain every
        /// ancestor, since First throws InvalidOperationException when a parent id is missing.
        /// </summary>
        public bool HasDocumentType(Guid id, List<DocumentType> types)
        {
            if (Id == id)
                return true;

            if (ParentId != Guid.Empty)
                return types.First(p => p.Id == ParentId).HasDocumentType(id, types);

            return false;
        }

        public XmlElement SaveToXml(XmlDocument xml)
        {
            XmlElement xn = xml.CreateElement("DocumentType");

            XmlElement xe = xml.CreateElement("Name");
            xe.InnerText = Name;
            xn.AppendChild(xe);

            xe = xml.CreateElement("Id");
            xe.InnerText = Id.ToString();
            xn.AppendChild(xe);

            xe = xml.CreateElement("DisplayName");
            xe.InnerText = DisplayName;
            xn.AppendChild(xe);

            xe = xml.CreateElement("ParentId");
            xe.InnerText = ParentId.ToString();
            xn.AppendChild(xe);

            xe = xml.CreateElement("ParentPath");
            xe.InnerText = ParentPath;
            xn.AppendChild(xe);

            xe = xml.CreateElement("ParentPathDisplay");
            xe.InnerText = ParentPathDisplay;
            xn.AppendChild(xe);


            // Sub-types and fields are nested under wrapper elements matching the paths
            // LoadFromXml selects.
            XmlNode xnTypes = xml.CreateElement("DocumentTypes");
            xn.AppendChild(xnTypes);
            foreach (DocumentType dt in DocumentTypes)
                xnTypes.AppendChild(dt.SaveToXml(xml));

            XmlNode xnFields = xml.CreateElement("Fields");
            xn.AppendChild(xnFields);
            foreach (DocumentTypeField dtf in DocumentTypeFields)
                xnFields.AppendChild(dtf.SaveToXml(xml));

            return xn;
        }

        public DocumentType LoadFromXml<TExtractionField, TValidationField>(XmlNode xnMain, bool optional)
            where TExtractionField : IExtractionField, new()
            where TValidationField : IValidationField, new()
        {
            Name = SettingsLoader.LoadString(xnMain, "Name", optional);
            Id = SettingsLoader.LoadGuid(xnMain, "Id", optional);
            DisplayName = SettingsLoader.LoadString(xnMain, "DisplayName", optional);
            ParentId = SettingsLoader.LoadGuid(xnMain, "ParentId", optional);
            ParentPath = SettingsLoader.LoadString(xnMain, "ParentPath", optional);
            ParentPathDisplay = SettingsLoader.LoadString(xnMain, "ParentPathDisplay", optional);

            XmlNodeList xNodes = xnMain.SelectNodes("DocumentTypes/DocumentType");
            foreach (XmlNode xnDocumentType in xNodes)
            {
                // Each sub-type is loaded recursively into a new instance; children are appended
                // to DocumentTypes, which is empty on the fresh instances created here.
                DocumentTypes.Add(new DocumentType("").LoadFromXml<TExtractionField, TValidationField>(xnDocumentType, optional));
            }

            XmlNodeList xNodesFields = xnMain.SelectNodes("Fields/DocumentTypeField");
            // Fields are cleared first, so loading replaces rather than adds to the field list.
            DocumentTypeFields.Clear();
            foreach (XmlNode xnField in xNodesFields)
            {
                // Fresh TExtractionField and TValidationField instances are created per field;
                // DocumentTypeField.LoadFromXml then replaces them with loaded ones.
                DocumentTypeField f = new DocumentTypeField(new TExtractionField(), new TValidationField());
                DocumentTypeFields.Add(f.LoadFromXml<TExtractionField, TValidationField>(xnField, optional));
            }

            return this;
        }

        public List<ValidateResult> Validate()
        {
            List<ValidateResult> result = new List<ValidateResult>();

            // Children's parent data must be set before recursing so each child passes an
            // up-to-date path down; e.g. root "A" gives child B ParentPath "A" and B's child
            // ParentPath "A > B". No result is added at any level, so the returned list comes back
            // empty.
            foreach (DocumentType dt in DocumentTypes)
            {
                dt.ParentPath = !string.IsNullOrWhiteSpace(ParentPath) ? ParentPath + " > " + Name : Name;
                dt.ParentPathDisplay = !string.IsNullOrWhiteSpace(ParentPathDisplay)
                    ? ParentPathDisplay + " > " + DisplayName
                    : DisplayName;
                dt.ParentId = Id;
            }

            foreach (DocumentType dt in DocumentTypes)
                result.AddRange(dt.Validate());

            return result;
        }

        /// <summary>
        /// Checks only this node's fields; callers needing the whole tree must gather descendants,
        /// e.g. with GetAllDocumentTypes.
        /// </summary>
        public bool HasLocatorId(Guid id)
        {
            return DocumentTypeFields.Any(p => p.ExtractionField.LocatorId == id);
        }

        public bool HasFormatterId(Guid id)
        {
            return DocumentTypeFields.Any(p => p.ValidationField.FormatterId == id);
        }

        public bool HasValidationRuleId(Guid id)
        {
            return DocumentTypeFields.Any(p => p.ValidationField.ValidationRuleId == id);
        }

        /// <summary>
        /// Rewrites every matching field of this node, not of its children.
        /// </summary>
        public void ReplaceLocatorId(Guid oldId, Guid newId)
        {
            foreach (DocumentTypeField field in DocumentTypeFields)
            {
                if (field.ExtractionField.LocatorId == oldId)
                    field.ExtractionField.LocatorId = newId;
            }
        }

        public void ReplaceFormatterId(Guid oldId, Guid newId)
        {
            foreach (DocumentTypeField field in DocumentTypeFields)
            {
                if (field.ValidationField.FormatterId == oldId)
                    field.ValidationField.FormatterId = newId;
            }
        }

        public void ReplaceValidationRuleId(Guid oldId, Guid newId)
        {
            foreach (DocumentTypeField field in DocumentTypeFields)
            {
                if (field.ValidationField.ValidationRuleId == oldId)
                    field.ValidationField.ValidationRuleId = newId;
            }
        }
    }
}
