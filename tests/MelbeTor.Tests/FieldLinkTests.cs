/*
 * Checks FieldLink's XML attributes: values are trimmed when saved, and Label falls back to Name
 * until it is set.
 */
using MelbeTor.Structures;

namespace MelbeTor.Tests;

public class FieldLinkTests
{
    [Fact]
    public void AttributesRoundTripAndLabelFallsBackToName()
    {
        var link = new FieldLink(" Amount ", " 12.50 ") { Type = FieldLink.Types.Currency, MaxLength = 20 };
        // Label is not set yet, so it returns Name untrimmed.
        Assert.Equal(" Amount ", link.Label);

        var xe = Xml.Save(link.SaveToXml);

        Assert.Equal("Amount", xe.GetAttribute("Label"));
        var loaded = new FieldLink().LoadFromXml(xe, false);
        Assert.Equal(("Amount", "12.50", "Amount", FieldLink.Types.Currency, 20), (loaded.Name, loaded.Value, loaded.Label, loaded.Type, loaded.MaxLength));
        // An explicit Label replaces the fallback without touching Name.
        loaded.Label = "Total amount";
        Assert.Equal(("Total amount", "Amount"), (loaded.Label, loaded.Name));
    }
}
