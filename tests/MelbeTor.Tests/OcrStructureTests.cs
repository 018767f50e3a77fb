/*
 * Tests OCR structures: line geometry derived from words, word merging, zone removal, page index
 * shifting, a page's text fallback, and inserting and deleting pages in a result.
 */
using MelbeTor.Structures;

namespace MelbeTor.Tests;

public class OcrStructureTests
{
    [Fact]
    public void LineGeometryComesFromItsWordsAndMergeWordsJoinsThem()
    {
        var line = new OcrLine
        {
            Words =
            {
                new OcrWord { Text = "Total", Left = 10, Width = 20, Top = 5, Height = 10, Type = 2, Confidence = 90, PageIndex = 1 },
                new OcrWord { Text = "due", Left = 40, Width = 15, Top = 8, Height = 10, Confidence = 40, PageIndex = 1 }
            }
        };

        // The box spans the words: Left is min 10, Top is min 5, Right is max(10+20, 40+15) = 55
        // and Bottom is max(5+10, 8+10) = 18, giving Width 45 and Height 13.
        Assert.Equal((10d, 5d, 45d, 13d, 55d, 18d), (line.Left, line.Top, line.Width, line.Height, line.Right, line.Bottom));
        Assert.Equal("Total due", line.Text);

        line.MergeWords();

        var word = Assert.Single(line.Words);
        Assert.Equal(("Total due", 10d, 5d, 45d, 13d), (word.Text, word.Left, word.Top, word.Width, word.Height));
        // Type, Confidence and PageIndex end up equal to the first word's values, although the
        // second word has confidence 40.
        Assert.Equal((2, 90, 1), (word.Type, word.Confidence, word.PageIndex));
    }

    [Fact]
    public void RemoveZonesDropsTouchedWordsAndTheLinesAndBlocksLeftEmpty()
    {
        var page = new OcrPage(OcrPage.OcrPageTypes.AbbyyOcr);
        var inZone = Ocr.Word("name", 0, left: 10, width: 20);
        var outside = Ocr.Word("total", 0, left: 100, width: 20);
        page.Lines.Add(new OcrLine { Words = { inZone } });
        page.Lines.Add(new OcrLine { Words = { outside } });
        page.Blocks.Add(new OcrBlock { Words = { inZone } });
        page.Words.AddRange(new[] { inZone, outside });
        // The zone starts where the first word ends; the other zone lies on another page.
        var zone = new OcrLine { Words = { Ocr.Word("", 0, left: 30, width: 40) } };
        var otherPage = new OcrLine { Words = { Ocr.Word("", 1, left: 100, width: 20) } };

        page.RemoveZones(new List<OcrLine> { zone, otherPage });

        // The word spanning 10 to 30 touches the zone edge at 30 and is removed, and the lines and
        // blocks it leaves empty go with it. The zone on page 1 removes nothing from this page.
        Assert.Equal(new[] { outside }, page.Words);
        Assert.Equal("total", Assert.Single(page.Lines).Text);
        Assert.Empty(page.Blocks);
    }

    [Fact]
    public void ResetIndexMovesThePageWithItsContent()
    {
        var page = Ocr.Page(5, "x");
        page.Blocks.Add(new OcrBlock { PageIndex = 5 });

        // Page, lines, words and blocks move together; starting from 5, ResetIndex(2) leaves each
        // at 3.
        page.ResetIndex(2);

        Assert.Equal(new[] { 3, 3, 3, 3 }, new[] { page.PageIndex, page.Lines[0].PageIndex, page.Words[0].PageIndex, page.Blocks[0].PageIndex });
    }

    [Fact]
    public void OcrTextFallsBackToTheLines()
    {
        var page = Ocr.Page(0, "Total due");
        page.Lines.Add(Ocr.Line("12.50", 0));
        string lines = "Total due" + Environment.NewLine + "12.50";

        Assert.Equal(lines, page.Ocr);
        // A two-character stored text is ignored in favour of the lines, while "stored" is kept.
        page.Ocr = "ab";
        Assert.Equal(lines, page.Ocr);
        page.Ocr = "stored";
        Assert.Equal("stored", page.Ocr);
    }

    [Fact]
    public void InsertPageAndDeletePageShiftTheIndexes()
    {
        var result = new OcrResult();
        for (int i = 0; i < 4; i++)
        {
            result.Pages.Add(Ocr.Page(i, $"p{i}"));
        }

        // Pages at index 2 and above move up one, leaving a gap at 2.
        result.InsertPage(2);
        Assert.Equal(new[] { 0, 1, 3, 4 }, result.Pages.Select(p => p.PageIndex));

        // This deletes the page now at index 3 (p2) and moves later pages down one, so p3 goes
        // from 4 to 3.
        result.DeletePage(3);
        Assert.Equal(new[] { "p0", "p1", "p3" }, result.Pages.Select(p => p.Ocr));
        Assert.Equal(new[] { 0, 1, 3 }, result.Pages.Select(p => p.PageIndex));
        // Lines gathers every page's lines, and p3's line moved with its page.
        Assert.Equal(3, result.Lines[2].PageIndex);
    }
}
