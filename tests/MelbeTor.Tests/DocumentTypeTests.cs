/*
 * Tests DocumentType trees. Validate fills in parent ids and paths, a whole tree with a field
 * round-trips through XML, and locator, formatter and rule ids can be found and replaced inside
 * its fields. Two field doubles implement IExtractionField and IValidationField. Both save and
 * load through FieldXml, which writes a Field element holding an Id, a Name and one Reference
 * guid. LoadFromXml is generic over the two double types, so the loaded tree rebuilds its fields
 * as doubles.
 */
using System.Xml;
using MelbeTor.Interfaces;
using MelbeTor.Settings;
using MelbeTor.Structures;

namespace MelbeTor.Tests;

public class DocumentTypeTests
{
    /// <summary>
    /// A caller's extraction field; it saves its id, name and locator id in a Field element.
    /// </summary>
    public class ExtractionFieldDouble : IExtractionField
    {
        public string DefaultValue { get; set; }
        public string Description { get; set; }
        public bool DistinctValues { get; set; }
        public FieldTypes FieldType { get; set; }
        public string FixedValue { get; set; }
        public Guid Id { get; set; }
        public bool IsRequired { get; set; }
        public ILocator? Locator { get; set; }
        public ILocatorField? LocatorField { get; set; }
        public Guid LocatorId { get; set; }
        public int MaxAlternatives { get; set; }
        public string Name { get; set; }
        public SearchTypes SearchType { get; set; }
        public TargetTypes TargetType { get; set; }
        public FieldDataTypes FieldDataType { get; set; }
        public int AlternativeIndex { get; set; }
        public bool MergeAlternatives { get; set; }
        /// <summary>
        /// This returns false, and the members beside it do nothing; the tests use only the
        /// properties and the XML pair.
        /// </summary>
        public bool CompareField(IExtractionField fieldToCompare) => false;
        public void SetSearchType(SearchTypes fixedValue) { }
        public List<ValidateResult> Validate(List<Guid> parentIds) => new();
        public void StoreItems() { }
        public void UnStoreItems() { }
        public void UpdateFromStored(RulePasteLogic logic) { }

        /// <summary>
        /// Reference carries the LocatorId, so the round trip can check that it survived.
        /// </summary>
        public XmlElement SaveToXml(XmlDocument xml) => FieldXml.Save(xml, Id, Name, LocatorId);

        /// <summary>
        /// Fills this instance from a Field element and returns it; the optional flag is passed to
        /// every SettingsLoader call.
        /// </summary>
        public IExtractionField LoadFromXml(XmlNode xnMain, bool optional)
        {
            (Id, Name, LocatorId) = FieldXml.Load(xnMain, optional);
            return this;
        }
    }

    /// <summary>
    /// A caller's validation field; it saves its id, name and formatter id in a Field element.
    /// </summary>
    public class ValidationFieldDouble : IValidationField
    {
        public IExtractionResult ExtractionResult { get; set; }
        public FieldTypes FieldType { get; set; }
        public Guid FormatterId { get; set; }
        public Guid Id { get; set; }
        public bool IsAlwaysValid { get; set; }
        public bool IsConfirm { get; set; }
        public bool IsConfirmUntrained { get; set; }
        /// <summary>
        /// Fixed at false, so these doubles never report default settings.
        /// </summary>
        public bool IsDefaultSettings => false;
        public bool IsReadOnly { get; set; }
        public bool IsRemoveZone { get; set; }
        public bool IsRequired { get; set; }
        public bool IsVisible { get; set; }
        public string Name { get; set; }
        public IValidationRuleField ValidationRuleField { get; set; }
        public IValidationRuleField ValidationRuleField2 { get; set; }
        public Guid ValidationRuleFieldId { get; set; }
        public Guid ValidationRuleFieldId2 { get; set; }
        public Guid ValidationRuleId { get; set; }
        public Guid ValidationRuleId2 { get; set; }
        public void StoreItems() { }
        public void UnStoreItems() { }
        public void UpdateFromStored(RulePasteLogic logic) { }
        public List<ValidateResult> Validate() => new();

        /// <summary>
        /// Explicit implementations are callable only through IValidationField. Here Reference
        /// carries the FormatterId.
        /// </summary>
        XmlElement IValidationField.SaveToXml(XmlDocument xml) => FieldXml.Save(xml, Id, Name, FormatterId);

        IValidationField IValidationField.LoadFromXml(XmlNode xnMain, bool optional)
        {
            (Id, Name, FormatterId) = FieldXml.Load(xnMain, optional);
            return this;
        }
    }

    /// <summary>
    /// Both doubles share this layout, so Save and Load must agree on the child names Id, Name and
    /// Reference.
    /// </summary>
    private static class FieldXml
    {
        public static XmlElement Save(XmlDocument xml, Guid id, string name, Guid reference)
        {
            XmlElement xe = xml.CreateElement("Field");
            xe.AppendChild(xml.CreateElement("Id")).InnerText = id.ToString();
            xe.AppendChild(xml.CreateElement("Name")).InnerText = name;
            xe.AppendChild(xml.CreateElement("Reference")).InnerText = reference.ToString();
            return xe;
        }

        public static (Guid, string, Guid) Load(XmlNode xn, bool optional) =>
            (SettingsLoader.LoadGuid(xn, "Id", optional), SettingsLoader.LoadString(xn, "Name", optional), SettingsLoader.LoadGuid(xn, "Reference", optional));
    }

    /// <summary>
    /// Builds a field whose extraction half carries the locator id and whose validation half
    /// carries the formatter and rule ids, giving the Has and Replace methods something to find.
    /// </summary>
    private static DocumentTypeField Field(Guid locatorId, Guid formatterId, Guid ruleId) =>
        new DocumentTypeField(new ExtractionFieldDouble { LocatorId = locatorId }, new ValidationFieldDouble { FormatterId = formatterId, ValidationRuleId = ruleId });

    /// <summary>
    /// Builds the three-level chain Finance &gt; Invoice &gt; Credit note, where only Finance has a
    /// DisplayName. Parent ids and paths stay unset until Validate runs.
    /// </summary>
    private static DocumentType Tree(out DocumentType invoice, out DocumentType credit)
    {
        var finance = new DocumentType("Finance") { DisplayName = "Finance dept" };
        invoice = new DocumentType("Invoice");
        credit = new DocumentType("Credit note");
        finance.DocumentTypes.Add(invoice);
        invoice.DocumentTypes.Add(credit);
        return finance;
    }

    [Fact]
    public void ValidateSetsTheParentPathsBelow()
    {
        var finance = Tree(out var invoice, out var credit);

        Assert.Empty(finance.Validate());

        // Display paths use DisplayName where one is set and fall back to Name, so Invoice appears
        // as "Invoice".
        Assert.Equal(("Finance", "Finance dept", finance.Id), (invoice.ParentPath, invoice.ParentPathDisplay, invoice.ParentId));
        Assert.Equal(("Finance > Invoice", "Finance dept > Invoice", invoice.Id), (credit.ParentPath, credit.ParentPathDisplay, credit.ParentId));
        Assert.Equal("Finance dept > Invoice > Credit note", credit.FullDescriptionDisplay);
        var all = new List<DocumentType> { finance };
        // The list starts with the root; GetAllDocumentTypes appends the descendants, so
        // HasDocumentType can look parents up by id.
        finance.GetAllDocumentTypes(all);
        // Credit reaches finance through invoice, but the check runs only toward ancestors, so
        // invoice is not a credit note.
        Assert.True(credit.HasDocumentType(finance.Id, all));
        Assert.False(invoice.HasDocumentType(credit.Id, all));
    }

    [Fact]
    public void TreeWithAFieldRoundTripsThroughXml()
    {
        var finance = Tree(out _, out var credit);
        // Validate runs first, so the saved tree carries parent ids and paths to compare after
        // loading.
        finance.Validate();
        // The rule id is Guid.Empty; only the locator and formatter ids are checked after the
        // round trip.
        var field = Field(Guid.NewGuid(), Guid.NewGuid(), Guid.Empty);
        field.Name = "Amount";
        field.Id = Guid.NewGuid();
        credit.DocumentTypeFields.Add(field);

        // The type arguments choose which IExtractionField and IValidationField classes are
        // created for each loaded field.
        var loaded = new DocumentType("").LoadFromXml<ExtractionFieldDouble, ValidationFieldDouble>(finance.SaveToXml(new XmlDocument()), false);

        Assert.Equal((finance.Id, "Finance", "Finance dept"), (loaded.Id, loaded.Name, loaded.DisplayName));
        var loadedCredit = loaded.DocumentTypes.Single().DocumentTypes.Single();
        Assert.Equal((credit.Id, "Credit note", credit.ParentId, "Finance > Invoice", "Finance dept > Invoice"),
            (loadedCredit.Id, loadedCredit.Name, loadedCredit.ParentId, loadedCredit.ParentPath, loadedCredit.ParentPathDisplay));
        var loadedField = Assert.Single(loadedCredit.DocumentTypeFields);
        // The loaded validation field's name is expected to equal the field's name.
        Assert.Equal((field.Id, "Amount", "Amount", field.ExtractionField.LocatorId, field.ValidationField.FormatterId),
            (loadedField.Id, loadedField.Name, loadedField.ValidationField.Name, loadedField.ExtractionField.LocatorId, loadedField.ValidationField.FormatterId));
    }

    [Fact]
    public void ReplaceIdsSwapsOnlyTheMatchingReferences()
    {
        Guid oldId = Guid.NewGuid(), newId = Guid.NewGuid(), otherId = Guid.NewGuid();
        var type = new DocumentType("Invoice");
        // One field uses oldId in all three places and the other uses otherId, so a replacement
        // that touched the wrong field would show up.
        type.DocumentTypeFields.AddRange(new[] { Field(oldId, oldId, oldId), Field(otherId, otherId, otherId) });
        Assert.True(type.HasLocatorId(oldId) && type.HasFormatterId(oldId) && type.HasValidationRuleId(oldId));

        type.ReplaceLocatorId(oldId, newId);
        type.ReplaceFormatterId(oldId, newId);
        type.ReplaceValidationRuleId(oldId, newId);

        // Field order is kept, and only the oldId references change.
        Assert.Equal(new[] { newId, otherId }, type.DocumentTypeFields.Select(f => f.ExtractionField.LocatorId));
        Assert.Equal(new[] { newId, otherId }, type.DocumentTypeFields.Select(f => f.ValidationField.FormatterId));
        Assert.Equal(new[] { newId, otherId }, type.DocumentTypeFields.Select(f => f.ValidationField.ValidationRuleId));
        Assert.False(type.HasLocatorId(oldId));
    }
}
