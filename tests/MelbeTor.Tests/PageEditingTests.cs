/*
 * Tests page edits on a document. UpdateDeletedPages drops pages from a medium and renumbers its
 * OCR pages, validation pages and extraction alternatives, and ClearPage empties one page.
 * Alternatives on another medium keep their pages.
 */
using MelbeTor.Structures;

namespace MelbeTor.Tests;

public class PageEditingTests
{
    [Fact]
    public void UpdateDeletedPagesRenumbersPagesAndAlternatives()
    {
        var medium = Ocr.ScannedMedium("scan.tif", 5);
        var (doc, result) = Ocr.Document(medium, Ocr.Alt(3, "three"), Ocr.Alt(4, "four"), Ocr.Alt(0, "zero"));

        // Deleting pages 1 and 3 of 5 keeps p0, p2 and p4, renumbered 0, 1 and 2.
        doc.UpdateDeletedPages(medium, new List<int> { 1, 3 });

        Assert.Equal(3, medium.PageCount);
        var pages = medium.OcrResults[0].Pages;
        Assert.Equal(new[] { "p0", "p2", "p4" }, pages.Select(p => p.Ocr));
        Assert.Equal(new[] { 0, 1, 2 }, pages.Select(p => p.PageIndex));
        Assert.Equal(new[] { "v0.png", "v2.png", "v4.png" }, medium.ValidationPages.Select(p => p.FileName));
        Assert.Equal(new[] { 0, 1, 2 }, medium.ValidationPages.Select(p => p.Index));
        // The alternative on deleted page 3 moves to page 0 and loses its line. The one on page 4
        // drops by two to page 2.
        Assert.Equal((0, true), (result.Alternatives[0].PageIndex, result.Alternatives[0].Line == null));
        Assert.Equal(new[] { 0, 2, 0 }, result.Alternatives.Select(a => a.PageIndex));
    }

    [Fact]
    public void UpdateDeletedPagesLeavesOtherMediaAlternativesAlone()
    {
        var medium = Ocr.ScannedMedium("scan.tif", 5);
        var (doc, result) = Ocr.Document(medium, Ocr.Alt(4, "other medium"));
        result.Alternatives[0].MediaIndex = 1;

        doc.UpdateDeletedPages(medium, new List<int> { 1 });

        Assert.Equal(4, result.Alternatives[0].PageIndex);
    }

    [Fact]
    public void ClearPageEmptiesOnePageAndDropsItsAlternatives()
    {
        var medium = Ocr.ScannedMedium("scan.tif", 3);
        var (doc, result) = Ocr.Document(medium, Ocr.Alt(1, "one"), Ocr.Alt(1, "other medium"), Ocr.Alt(2, "two"));
        result.Alternatives[1].MediaIndex = 1;

        // Only alternatives on page 1 of this medium are removed; the one with MediaIndex 1 stays.
        doc.ClearPage(medium, 1);

        var page = medium.OcrResults[0].Pages[1];
        Assert.Empty(page.Lines);
        Assert.Empty(page.Words);
        Assert.Empty(page.Blocks);
        Assert.Equal("p0", medium.OcrResults[0].Pages[0].Ocr);
        Assert.Equal(new[] { "other medium", "two" }, result.Alternatives.Select(a => a.Value));
    }
}
