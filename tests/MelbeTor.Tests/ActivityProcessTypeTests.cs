/*
 * Tests four activity process types through bare subclasses. Each type keeps its settings across
 * an XML round trip. An empty locator id in the XML leaves the id already held by the loading
 * object. Validate names the setting that is missing.
 */
using System.Xml;
using MelbeTor.Interfaces;
using MelbeTor.Settings;
using Moq;

namespace MelbeTor.Tests;

public class ActivityProcessTypeTests
{
    private class Classifier : ActivityProcessTypeClassifier
    {
        public override ILocator Locator { get; set; }
    }

    private class Locating : ActivityProcessTypeLocator
    {
        public override ILocator Locator { get; set; }
    }

    private class FieldStep : ActivityProcessTypeField
    {
    }

    private class Script : ActivityProcessTypeScript
    {
    }

    /// <summary>
    /// Saves the source and loads the result into the target, which may already hold values, then
    /// casts the object that LoadFromXml returns to the target's type.
    /// </summary>
    private static T RoundTrip<T>(ActivityProcessType source, T target) where T : ActivityProcessType =>
        (T)target.LoadFromXml(source.SaveToXml(new XmlDocument()), false);

    [Fact]
    public void SettingsRoundTripThroughXml()
    {
        var locatorId = Guid.NewGuid();

        var classifier = RoundTrip(new Classifier { LocatorId = locatorId, MinConfidence = 65 }, new Classifier());

        Assert.Equal((locatorId, 65), (classifier.LocatorId, classifier.MinConfidence));
        Assert.Equal(locatorId, RoundTrip(new Locating { LocatorId = locatorId }, new Locating()).LocatorId);
        Assert.Equal("Invoice number", RoundTrip(new FieldStep { ExtractionFieldName = "Invoice number" }, new FieldStep()).ExtractionFieldName);
        Assert.Equal("Scripts.Export", RoundTrip(new Script { ScriptClass = "Scripts.Export" }, new Script()).ScriptClass);
    }

    [Fact]
    public void EmptyLocatorIdKeepsTheHeldOne()
    {
        var held = Guid.NewGuid();

        // The saved source has an empty LocatorId, so the held id surviving shows that loading
        // skips an empty Guid.
        Assert.Equal(held, RoundTrip(new Classifier(), new Classifier { LocatorId = held }).LocatorId);
        Assert.Equal(held, RoundTrip(new Locating(), new Locating { LocatorId = held }).LocatorId);
    }

    [Fact]
    public void ValidateNamesWhatIsMissing()
    {
        Assert.Equal("Locator pattern has no locator set", Assert.Single(new Classifier().Validate()).ErrString);
        Assert.Equal("Locator pattern has no locator set", Assert.Single(new Locating().Validate()).ErrString);
        // A field name of only whitespace counts as not set.
        Assert.Equal("Extraction field not set", Assert.Single(new FieldStep { ExtractionFieldName = " " }.Validate()).ErrString);
        Assert.Equal("Script class not set", Assert.Single(new Script().Validate()).ErrString);
        // With a locator object set and LocatorId still empty, validation passes, so the check is
        // on Locator.
        Assert.Empty(new Classifier { Locator = Mock.Of<ILocator>() }.Validate());
        Assert.Empty(new Script { ScriptClass = "Scripts.Export" }.Validate());
    }
}
