/*
 * Tests the WorkflowDocument tree: its leaves, depth levels, depth-first listing, name lookup,
 * document-type ancestry, and whether an external process result counts as valid. Doc builds each
 * node with a Medium named under /in/.
 */
using MelbeTor.Interfaces;
using MelbeTor.Structures;

namespace MelbeTor.Tests;

public class DocumentTreeTests
{
    private static WorkflowDocument Doc(string file, WorkflowDocument parent = null)
    {
        var doc = new WorkflowDocument(file, new Medium("/in/" + file)) { Parent = parent };
        // The helper links both directions itself, setting Parent on the child and adding the
        // child to the parent's Children.
        parent?.Children.Add(doc);
        return doc;
    }

    [Fact]
    public void TreeGivesLeavesLevelsAndDocumentsInDepthFirstOrder()
    {
        var root = Doc("batch.pdf");
        var folder = Doc("folder.zip", root);
        var invoice = Doc("invoice_a.tif", folder);
        var letter = Doc("letter_b.tif", folder);

        // ExportDocuments holds the leaves, and a leaf returns itself.
        Assert.Equal(new[] { invoice, letter }, root.ExportDocuments);
        Assert.Equal(new[] { letter }, letter.ExportDocuments);
        // Levels count from 1 at the root.
        Assert.Equal(new[] { 1, 2, 3 }, new[] { root.Level, folder.Level, letter.Level });
        Assert.Equal(new[] { root, folder, invoice, letter }, root.AllDocuments);
    }

    [Fact]
    public void GetDocByFileNameMatchesPartOfAMediumNameParentFirst()
    {
        var root = Doc("batch.pdf");
        var letter = Doc("letter_b.tif", Doc("folder.zip", root));

        Assert.Same(letter, root.GetDocByFileName("LETTER"));
        // "/in/" is part of every medium name, so the root wins because it is checked before its
        // children. The match ignores case, as "LETTER" shows.
        Assert.Same(root, root.GetDocByFileName("/in/"));
        Assert.Null(root.GetDocByFileName("missing"));
    }

    [Fact]
    public void HasDocumentTypeFollowsParentTypes()
    {
        var invoice = new DocumentType("Invoice");
        var credit = new DocumentType("Credit note") { ParentId = invoice.Id };
        var doc = Doc("a.pdf");
        doc.DocumentTypes = new List<DocumentType> { credit };
        var all = new List<DocumentType> { invoice, credit };

        // Credit's ParentId points at invoice, so a document typed as a credit note also counts as
        // an invoice.
        Assert.True(doc.HasDocumentType(invoice.Id, all));
        Assert.False(doc.HasDocumentType(Guid.NewGuid(), all));
    }

    [Fact]
    public void ExternalProcessIsValidOnlyOnceEveryResultIsConfirmed()
    {
        var doc = Doc("a.pdf");
        var open = new FakeResult { IsValidationConfirmed = false };
        // The default FakeResult does not block validity in these asserts; only the open result
        // changes.
        doc.ExtractionResults.Results.AddRange(new IExtractionResult[] { new FakeResult(), open });
        Assert.False(doc.IsExternalProcessValid);

        open.IsValidationForced = true;
        Assert.True(doc.IsExternalProcessValid);

        open.IsValidationForced = false;
        open.IsValidationConfirmed = true;
        // A confirmed result that was also modified counts as not valid.
        open.IsValidationModified = true;
        Assert.False(doc.IsExternalProcessValid);

        open.IsValidationModified = false;
        Assert.True(doc.IsExternalProcessValid);

        // A refused doc review fails the check, while null does not.
        doc.IsDocReviewConfirmed = false;
        Assert.False(doc.IsExternalProcessValid);

        doc.IsDocReviewConfirmed = null;
        // An unconfirmed zone selection on a validation page also fails the check.
        doc.Media[0].ValidationPages.Add(new ValidationPage("p.png", 0) { IsZoneSelectionConfirmed = false });
        Assert.False(doc.IsExternalProcessValid);
    }
}
