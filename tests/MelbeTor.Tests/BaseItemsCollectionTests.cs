/*
 * Tests the static helpers of BaseItemsCollection and the stored-profile handling of
 * SettingsProfile. The helpers load an item by id, save an item in place or as a copy, and write
 * each static list property to XML. The profile tests raise add or replace events according to the
 * paste logic over nested stored profiles. The test class itself supplies the static list
 * properties that SaveToXml reads.
 */
using System.Reflection;
using System.Xml;
using MelbeTor.Interfaces;
using MelbeTor.Settings;

namespace MelbeTor.Tests;

public class BaseItemsCollectionTests
{
    // The static lists a project's settings collection holds; lists named All... are not saved.
    public static List<ConditionSettings> Conditions { get; set; }
    public static List<ConditionSettings> AllConditions => null;

    [Fact]
    public void LoadSettingsFindsTheItemElseGivesTheFirst()
    {
        var first = new ConditionSettings();
        var second = new ConditionSettings();
        var items = new List<ISettingsObject> { first, second };

        // An unknown id falls back to the first item instead of giving null.
        Assert.Same(second, BaseItemsCollection.LoadSettings(second.Id, items));
        Assert.Same(first, BaseItemsCollection.LoadSettings(Guid.NewGuid(), items));
    }

    [Fact]
    public void SaveSettingsReplacesInPlaceOrSavesAsNewWithAFreshId()
    {
        var first = new ConditionSettings();
        var second = new ConditionSettings();
        var items = new List<ConditionSettings> { first, second };

        var edited = new ConditionSettings { Id = first.Id };
        // Saving without the copy flag replaces the item with the same id at its position and
        // returns that id.
        Assert.Equal(first.Id, BaseItemsCollection.SaveSettings<ConditionSettings>(edited, false, items));
        Assert.Equal(new[] { edited, second }, items);

        var copy = new ConditionSettings { Id = second.Id };
        // Saving as a copy gives the item a new id, writes that id onto the item and appends it,
        // leaving the original in place.
        var copyId = BaseItemsCollection.SaveSettings<ConditionSettings>(copy, true, items);
        Assert.NotEqual(second.Id, copyId);
        Assert.Equal(copyId, copy.Id);
        Assert.Equal(new[] { edited, second, copy }, items);

        var fresh = new ConditionSettings();
        // A new item saved as a copy is appended as well, which makes four items.
        BaseItemsCollection.SaveSettings<ConditionSettings>(fresh, true, items);
        Assert.Equal((fresh, 4), (items.Last(), items.Count));
    }

    [Fact]
    public void SaveToXmlWritesEachStaticListButTheAllOnes()
    {
        Conditions = new List<ConditionSettings> { new ConditionSettings { Expression = "Amount > 100" } };
        var xml = new XmlDocument();
        var root = (XmlElement)xml.AppendChild(xml.CreateElement("Items"));

        // Only this class's public static properties are passed in, so Conditions gives one
        // element and AllConditions gives none.
        BaseItemsCollection.SaveToXml(xml, root, typeof(BaseItemsCollectionTests).GetProperties(BindingFlags.Public | BindingFlags.Static));

        var list = Assert.Single(root.ChildNodes.Cast<XmlElement>());
        Assert.Equal("Conditions", list.Name);
        // Each item is written under an ActivityConditionSettings element inside the list element,
        // which is named after the property.
        Assert.Equal("Amount > 100", list["ActivityConditionSettings"]["Expression"].InnerText);
    }

    [Fact]
    public void UpdateFromStoredAddsOrReplacesPerPasteLogic()
    {
        var added = new List<(SettingsProfile, bool)>();
        var replaced = new List<SettingsProfile>();
        Action<SettingsProfile, bool> add = (p, duplicate) => added.Add((p, duplicate));
        Action<SettingsProfile> replace = replaced.Add;
        SettingsProfile.AddItemGlobal += add;
        SettingsProfile.ReplaceItemGlobal += replace;
        try
        {
            var profile = new ConditionSettings();
            var stored = new ConditionSettings();
            var nested = new ConditionSettings();
            profile.StoredProfiles.Add(stored);
            stored.StoredProfiles.Add(nested);

            // Keep walks the stored profiles in depth, raising add first for the stored profile
            // and then for its nested one with the flag false, and it makes Linked the same list
            // as StoredProfiles.
            profile.UpdateFromStored(RulePasteLogic.Keep);
            Assert.Equal(new (SettingsProfile, bool)[] { (stored, false), (nested, false) }, added);
            Assert.Same(profile.StoredProfiles, profile.Linked);

            added.Clear();
            // Duplicate raises the same adds, this time with the flag true.
            profile.UpdateFromStored(RulePasteLogic.Duplicate);
            Assert.Equal(new (SettingsProfile, bool)[] { (stored, true), (nested, true) }, added);

            added.Clear();
            // Overwrite raises replace instead of add, in the same order.
            profile.UpdateFromStored(RulePasteLogic.Overwrite);
            Assert.Empty(added);
            Assert.Equal(new SettingsProfile[] { stored, nested }, replaced);

            // UnStoreItems empties the stored lists at both levels.
            profile.UnStoreItems();
            Assert.Empty(profile.StoredProfiles);
            Assert.Empty(stored.StoredProfiles);
        }
        finally
        {
            SettingsProfile.AddItemGlobal -= add;
            SettingsProfile.ReplaceItemGlobal -= replace;
        }
    }
}
