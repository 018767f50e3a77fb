/*
 * Tests Alternative, a field value with its validation state. The tests cover the order in which
 * the validation flags decide validity and the message, what marking a value modified does, where
 * the page index is kept, and when zone removal shrink is prevented. The Ocr helpers build the
 * lines and words for each case.
 */
using MelbeTor.Structures;

namespace MelbeTor.Tests;

public class AlternativeTests
{
    /// <summary>
    /// The second word has an unconfident character, so a value placed on this line reports
    /// unconfident characters.
    /// </summary>
    private static OcrLine UnconfidentLine() =>
        new OcrLine { Words = { Ocr.Word("Total", 0), new OcrWord { Text = "l0t", FirstUnconfidentChar = new OcrChar() } } };

    [Fact]
    public void ValidationRulesApplyInOrderWithMatchingMessages()
    {
        var alt = new Alternative { Value = " ", IsValidationFieldRequired = true };
        Assert.Equal((false, "Field cannot be empty"), (alt.IsValidationValid, alt.ErrDescription));

        alt.Line = UnconfidentLine();
        alt.Value = "lot";
        Assert.Equal((false, "Field contains unconfident characters"), (alt.IsValidationValid, alt.ErrDescription));

        // A passing validation rule overrides the unconfident-character failure, and clearing the
        // rule brings the failure back.
        alt.IsValidationRuleValid = true;
        Assert.True(alt.IsValidationValid);
        alt.IsValidationRuleValid = false;
        Assert.False(alt.IsValidationValid);

        // Always valid outranks forced: with both set, the message is the always-valid one, and
        // with only forced set it is the forced one.
        alt.IsValidationAlwaysValid = true;
        alt.IsValidationForced = true;
        Assert.Equal((true, "Field is always valid"), (alt.IsValidationValid, alt.ErrDescription));
        alt.IsValidationAlwaysValid = false;
        Assert.Equal((true, "Field is forced valid"), (alt.IsValidationValid, alt.ErrDescription));

        // Clearing IsValidationConfirmed makes the value invalid even while forced is still set;
        // with no line the message turns into a request for manual confirmation.
        alt.IsValidationConfirmed = false;
        Assert.Equal((false, "Field contains unconfident characters"), (alt.IsValidationValid, alt.ErrDescription));
        alt.Line = null;
        Assert.Equal((false, "Manual confirmation required"), (alt.IsValidationValid, alt.ErrDescription));

        // A message that is assigned replaces the computed one.
        alt.ErrDescription = "Not in the customer list";
        Assert.Equal("Not in the customer list", alt.ErrDescription);
    }

    [Fact]
    public void ModifiedValueAsksForConfirmationAndDropsTheRecord()
    {
        var alt = new Alternative { Value = "42", RecordIndex = "7" };
        Assert.Equal((true, ""), (alt.IsValidationValid, alt.ErrDescription));

        // Marking the value modified changes the message and clears RecordIndex.
        alt.IsValidationModified = true;

        Assert.Equal("Field was modified. Please confirm", alt.ErrDescription);
        Assert.Null(alt.RecordIndex);
    }

    [Fact]
    public void PageIndexIsStoredOnTheLineWhenThereIsOne()
    {
        var alt = new Alternative { PageIndex = 3 };
        var line = Ocr.Line("x", 2);

        // With a line, PageIndex reads and writes the line's page index; without one it uses the
        // value held on the alternative, and PageIndexViewer is one more, so 3 gives 4.
        alt.Line = line;
        Assert.Equal(2, alt.PageIndex);
        alt.PageIndex = 5;
        Assert.Equal(5, line.PageIndex);

        alt.Line = null;
        Assert.Equal((3, 4), (alt.PageIndex, alt.PageIndexViewer));
    }

    [Fact]
    public void ZoneRemovalShrinkIsPreventedWithoutALineOrOnceTheLineMoved()
    {
        // Without a line the property is true.
        var alt = new Alternative();
        Assert.True(alt.IsPreventZoneRemovalShrink);

        var word = Ocr.Word("x", 0, top: 100, height: 20);
        alt.Line = new OcrLine { Words = { word } };
        Assert.False(alt.IsPreventZoneRemovalShrink);

        // The margin is 30% of the height: 6 for a height of 20.
        word.Top = 106;
        // A Top of 106 is 6 below 100 and so inside the margin; 107 is past it, so the line counts
        // as moved.
        Assert.False(alt.IsPreventZoneRemovalShrink);
        word.Top = 107;
        Assert.True(alt.IsPreventZoneRemovalShrink);

        word.Top = 100;
        // With Top unchanged, a height change from 20 to 30 also counts as a move.
        word.Height = 30;
        Assert.True(alt.IsPreventZoneRemovalShrink);

        word.Height = 20;
        // Height and Top are back at their first values, so only the force flag makes the result
        // true.
        alt.ForcePreventZoneRemovalShrink = true;
        Assert.True(alt.IsPreventZoneRemovalShrink);
    }
}
