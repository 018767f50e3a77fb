/*
 * Tests ApiImportField. Its settings survive an XML round trip. Its validation rule is resolved
 * through a static lookup delegate before falling back to the stored rule. UpdateFromStored raises
 * the static add or replace events according to the paste logic. The static handlers are shared by
 * every field, so each test removes in finally the handlers it added.
 */
using MelbeTor.Interfaces;
using MelbeTor.Structures;
using Moq;

namespace MelbeTor.Tests;

public class ApiImportFieldTests
{
    /// <summary>
    /// Builds a rule mock whose Id property is tracked and starts at a fresh Guid.
    /// </summary>
    private static Mock<IValidationRule> Rule()
    {
        var rule = new Mock<IValidationRule>();
        rule.SetupProperty(r => r.Id, Guid.NewGuid());
        return rule;
    }

    [Fact]
    public void SaveAndLoadKeepTheField()
    {
        var field = new ApiImportField
        {
            Name = "Customer", Description = "Customer number", DefaultValue = "none", IsRequired = true,
            IsReadOnly = true, ValidationRuleId = Guid.NewGuid(), FieldType = FieldTypes.Document
        };

        var loaded = new ApiImportField().LoadFromXml(Xml.Save(field.SaveToXml), false);

        Assert.Equal(("Customer", "Customer number", "none", true, true, field.ValidationRuleId, FieldTypes.Document),
            (loaded.Name, loaded.Description, loaded.DefaultValue, loaded.IsRequired, loaded.IsReadOnly, loaded.ValidationRuleId, loaded.FieldType));
    }

    [Fact]
    public void ValidationRuleComesFromTheLookupElseFromTheStoredRule()
    {
        var stored = Rule().Object;
        var withStored = new ApiImportField { ValidationRule = stored };
        // Setting the rule also sets ValidationRuleId to the rule's id.
        Assert.Equal((stored, stored.Id), (withStored.ValidationRule, withStored.ValidationRuleId));

        var lookedUp = Rule().Object;
        var byId = new ApiImportField { ValidationRuleId = lookedUp.Id };
        // With only an id and no lookup handler attached, the rule is null.
        Assert.Null(byId.ValidationRule);
        Func<Guid, IValidationRule> lookup = id => id == lookedUp.Id ? lookedUp : null;
        ApiImportField.GetValidationRule += lookup;
        try
        {
            // Once the handler is attached, an id resolves through it; the stored rule's id is
            // unknown to the lookup, so that field still returns its stored rule until a known
            // rule is set.
            Assert.Same(lookedUp, byId.ValidationRule);
            Assert.Same(stored, withStored.ValidationRule);
            withStored.ValidationRule = lookedUp;
            Assert.Same(lookedUp, withStored.ValidationRule);
        }
        finally
        {
            ApiImportField.GetValidationRule -= lookup;
        }

        var cleared = new ApiImportField { ValidationRule = stored };
        // Setting null clears a rule that was held before.
        cleared.ValidationRule = null;
        Assert.Null(cleared.ValidationRule);
    }

    [Fact]
    public void UpdateFromStoredRaisesAddOrReplacePerPasteLogic()
    {
        var added = new List<(IValidationRule, bool)>();
        var replaced = new List<IValidationRule>();
        Action<IValidationRule, bool> add = (r, duplicate) => added.Add((r, duplicate));
        Action<IValidationRule> replace = replaced.Add;
        ApiImportField.ValidationRuleAddItemGlobal += add;
        ApiImportField.ValidationRuleReplaceItemGlobal += replace;
        try
        {
            var rule = Rule();
            var field = new ApiImportField { ValidationRule = rule.Object };
            // StoreItems runs first so that UpdateFromStored has a rule to act on.
            field.StoreItems();

            // Keep and Duplicate raise the add event with the duplicate flag false and then true,
            // Overwrite raises replace, and each of the three calls passes the paste logic on to
            // the rule.
            field.UpdateFromStored(RulePasteLogic.Keep);
            field.UpdateFromStored(RulePasteLogic.Duplicate);
            field.UpdateFromStored(RulePasteLogic.Overwrite);

            Assert.Equal(new[] { (rule.Object, false), (rule.Object, true) }, added);
            Assert.Equal(new[] { rule.Object }, replaced);
            rule.Verify(r => r.UpdateFromStored(It.IsAny<RulePasteLogic>()), Times.Exactly(3));

            // After UnStoreItems the field raises no more events, and the rule's own UnStoreItems
            // has run once.
            field.UnStoreItems();
            field.UpdateFromStored(RulePasteLogic.Keep);
            Assert.Equal(2, added.Count);
            rule.Verify(r => r.UnStoreItems(), Times.Once);
        }
        finally
        {
            ApiImportField.ValidationRuleAddItemGlobal -= add;
            ApiImportField.ValidationRuleReplaceItemGlobal -= replace;
        }
    }
}
