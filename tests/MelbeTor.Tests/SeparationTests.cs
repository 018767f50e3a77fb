/*
 * These tests check how WorkflowDocument splits one scanned document. GenerateChildren cuts it
 * into child documents, or into media when its second argument is true. SeparateMedia makes one
 * child per medium, and MergeAlternatives folds the media's page indexes into one run. Most tests
 * start from a six-page document whose single field result holds alternatives on pages 1 and 4.
 * They then check page counts, the page indexes renumbered from 0, and where each alternative
 * lands after the split.
 */
using MelbeTor.Structures;

namespace MelbeTor.Tests;

public class SeparationTests
{
    // Six pages: pages 0-5 in one OCR result, six validation pages, alternatives on pages 1 and 4.
    private static (WorkflowDocument, FakeResult) SixPages() =>
        Ocr.Document(Ocr.ScannedMedium("scan.tif", 6), Ocr.Alt(1, "one"), Ocr.Alt(4, "four"));

    // Pages 0-2, and pages 3-5 with page 3 a separator page.
    private static List<SeparationData> Ranges(bool docNoSeparator = false) => new()
    {
        new SeparationData { Start = 0, End = 2, Medium = new Medium("a.tif") },
        new SeparationData { Start = 3, End = 5, FirstPageRemoved = true, DocNoSeparator = docNoSeparator, Medium = new Medium("b.tif") }
    };

    [Fact]
    public void GenerateChildrenSplitsPagesAndAlternativesByRange()
    {
        var (doc, result) = SixPages();
        var ranges = Ranges();

        doc.GenerateChildren(ranges, false);

        var (first, second) = (doc.Children[0], doc.Children[1]);
        Assert.Equal((doc, ranges[1]), (second.Parent, second.SeparationData));
        // The first range keeps pages 0-2, so it has 3 pages. The second range drops its separator
        // page 3, which leaves pages 4 and 5, so it has 2.
        Assert.Equal(new[] { 3, 2 }, doc.Children.Select(c => c.Media.Single().PageCount));
        var pages = second.Media[0].OcrResults.Single().Pages;
        Assert.Equal(new[] { "p4", "p5" }, pages.Select(p => p.Ocr));
        // Page indexes are renumbered from 0 inside each child, both on the pages and on the words
        // they hold.
        Assert.Equal(new[] { 0, 1 }, pages.Select(p => p.PageIndex));
        Assert.Equal(new[] { 0, 1 }, pages.Select(p => p.Words[0].PageIndex));
        Assert.Equal(new[] { "v4.png", "v5.png" }, second.Media[0].ValidationPages.Select(p => p.FileName));
        Assert.Equal(new[] { 0, 1 }, second.Media[0].ValidationPages.Select(p => p.Index));
        Assert.Equal(new[] { 0, 1, 2 }, first.Media[0].ValidationPages.Select(p => p.Index));

        var firstAlts = Ocr.Alternatives(first);
        // Each child keeps every alternative. The one on page 1 keeps its line in the first child,
        // but the one on page 4 lies outside pages 0-2, so its line is cleared there.
        Assert.Equal((1, true), (firstAlts[0].PageIndex, firstAlts[0].Line != null));
        Assert.Equal((0, true), (firstAlts[1].PageIndex, firstAlts[1].Line == null));
        var secondAlts = Ocr.Alternatives(second);
        Assert.Null(secondAlts[0].Line);
        // Page 4 becomes index 0 in the second child, because the child's first kept page is 4.
        Assert.Equal((0, "four", true), (secondAlts[1].PageIndex, secondAlts[1].Value, secondAlts[1].Line != null));

        // Each child holds a copy of the results; the parent's stay as they were.
        firstAlts[0].Value = "changed";
        // The parent's alternative on page 4 still has PageIndex 4, so renumbering also touched
        // only the copies.
        Assert.Equal(("one", 4), (result.Alternatives[0].Value, result.Alternatives[1].PageIndex));
    }

    [Fact]
    public void DocNoSeparatorKeepsTheFirstPageOfTheRange()
    {
        var (doc, _) = SixPages();

        doc.GenerateChildren(Ranges(docNoSeparator: true), false);

        var second = doc.Children[1];
        Assert.Equal(3, second.Media[0].PageCount);
        Assert.Equal(new[] { "p3", "p4", "p5" }, second.Media[0].OcrResults[0].Pages.Select(p => p.Ocr));
        // With page 3 kept, page 4 is the child's second page and gets index 1.
        Assert.Equal(1, Ocr.Alternatives(second)[1].PageIndex);
    }

    [Fact]
    public void ChildCopiesKeepSharedObjectsAndCyclesAndRunNoSetters()
    {
        var (doc, result) = SixPages();
        foreach (Alternative alt in result.Alternatives)
        {
            // Both alternatives point back to the document, which gives the copy a shared object
            // and a cycle to preserve.
            alt.Document = doc;
        }
        doc.ImportFields = new List<ImportField> { new ImportField("Batch", "42") };
        // The setter refuses a folder that does not exist; a copy must not run it.
        doc.Media[0].FrDocumentName = Path.GetTempPath();
        doc.Media[0].IsMarkedforClassTrainer = true;
        doc.Media[0].FrDocumentName = "/missing/folder";

        doc.GenerateChildren(Ranges(), false);

        var alts = Ocr.Alternatives(doc.Children[0]).Cast<Alternative>().ToList();
        Assert.NotSame(doc, alts[0].Document);
        // Both copied alternatives share one copied document rather than each getting its own.
        Assert.Same(alts[0].Document, alts[1].Document);
        // The cycle is rebuilt, so the copied document's own field result holds the copied
        // alternative.
        Assert.Same(alts[0], Ocr.Alternatives(alts[0].Document)[0]);
        Assert.True(alts[0].Document.Media[0].IsMarkedforClassTrainer);
        var field = Assert.Single(doc.Children[0].ImportFields);
        // Import fields are copied as new objects that carry the same name and value.
        Assert.NotSame(doc.ImportFields[0], field);
        Assert.Equal(("Batch", "42"), (field.Name, field.Value));
    }

    [Fact]
    public void SplitMediaOnlyKeepsOneDocumentWithAMediumPerRange()
    {
        var (doc, result) = SixPages();
        // Page 3 is the separator that the second range drops, so this alternative has no page
        // left to land on.
        result.Alternatives.Add(Ocr.Alt(3, "separator"));
        var ranges = Ranges();

        doc.GenerateChildren(ranges, true);

        Assert.Empty(doc.Children);
        // With splitting by media only, the document's medium is replaced by the ranges' media, in
        // range order.
        Assert.Equal(new[] { ranges[0].Medium, ranges[1].Medium }, doc.Media);
        Assert.Equal(new[] { 3, 2 }, doc.Media.Select(m => m.PageCount));
        var alts = result.Alternatives;
        Assert.Equal((0, 1), (alts[0].MediaIndex, alts[0].PageIndex));
        // The alternative on page 4 moves to medium 1 and becomes its page 0.
        Assert.Equal((1, 0), (alts[1].MediaIndex, alts[1].PageIndex));
        // The alternative on the removed separator page loses its line.
        Assert.Null(alts[2].Line);
    }

    [Fact]
    public void GenerateChildrenWithNoRangesChangesNothing()
    {
        var (doc, _) = SixPages();

        doc.GenerateChildren(new List<SeparationData>(), false);

        Assert.Empty(doc.Children);
        // An empty range list leaves the single six-page medium untouched.
        Assert.Equal(6, doc.Media.Single().PageCount);
    }

    [Fact]
    public void SeparateMediaMakesAChildPerMediumWithItsOwnAlternatives()
    {
        var (doc, result) = Ocr.Document(Ocr.ScannedMedium("a.tif", 2), Ocr.Alt(1, "x"));
        doc.Media.Add(Ocr.ScannedMedium("b.tif", 2));
        result.Alternatives[0].MediaIndex = 1;

        doc.SeparateMedia();

        Assert.Equal(doc.Media, doc.Children.Select(c => c.Media.Single()));
        var inFirst = Ocr.Alternatives(doc.Children[0])[0];
        // In the child for medium 0, the alternative belongs to another medium, so its line is
        // cleared.
        Assert.Equal((0, true), (inFirst.MediaIndex, inFirst.Line == null));
        var inSecond = Ocr.Alternatives(doc.Children[1])[0];
        // In the child for medium 1, it keeps its line, and its MediaIndex is rebased to 0 because
        // the child holds one medium.
        Assert.Equal((0, 1, true), (inSecond.MediaIndex, inSecond.PageIndex, inSecond.Line != null));
        // The parent's alternative keeps MediaIndex 1, so only the child's copy was changed.
        Assert.Equal(1, result.Alternatives[0].MediaIndex);
    }

    [Fact]
    public void MergeAlternativesRunsPageIndexesOnAcrossMedia()
    {
        var (doc, result) = Ocr.Document(new Medium("a.tif") { PageCount = 3 }, new Alternative { PageIndex = 1, MediaIndex = 1 });
        doc.Media.Add(new Medium("b.tif") { PageCount = 5 });

        doc.MergeAlternatives();

        // Page 1 of medium 1 follows the 3 pages of medium 0, so it becomes page 3 + 1 = 4 on
        // medium 0.
        Assert.Equal((0, 4), (result.Alternatives[0].MediaIndex, result.Alternatives[0].PageIndex));
    }
}
