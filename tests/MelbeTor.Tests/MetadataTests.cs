/*
 * Checks small metadata types: embedded resource strings, enum names, the joined rule path of an
 * import, the type and count strings of an external process, and the length caps on export and
 * import names.
 */
using MelbeTor.Properties;
using MelbeTor.Structures;

namespace MelbeTor.Tests;

public class MetadataTests
{
    /// <summary>
    /// Exposes both StatsExportDoc constructors, so the tests can build instances with and without
    /// a document.
    /// </summary>
    private class ExportDoc : StatsExportDoc
    {
        public ExportDoc()
        {
        }

        public ExportDoc(WorkflowDocument doc) : base(doc)
        {
        }
    }

    [Fact]
    public void ResourceStringsComeFromTheEmbeddedResources()
    {
        Assert.Equal("Add", Resources.ContextMenu_Add);
        Assert.Equal("Completed (partial)", Resources.ProcessState_CompletedPartial);
        Assert.Equal("Error on deletion!", Resources.ProcessState_ErrorDeletion);
    }

    [Fact]
    public void ImageFormatsKeepTheirOwnNames()
    {
        Assert.Equal(new[] { "PSD", "HEIC" }, new[] { SupportedFileFormatsImages.PSD, SupportedFileFormatsImages.HEIC }.Select(f => f.ToString()));
    }

    [Fact]
    public void RulesStringJoinsTheMatchedRules()
    {
        var info = new ImportInfo
        {
            MatchedRules = new List<StatsRuleStep>
            {
                new StatsRuleStep { RuleName = "Inbox", IsMatched = true },
                new StatsRuleStep { RuleName = "Orders" },
                new StatsRuleStep { RuleName = "Invoices", IsMatched = true }
            }
        };

        // Only matched steps are joined with " > ", and an ImportInfo with no rules set gives an
        // empty string.
        Assert.Equal("Inbox > Invoices", info.RulesString);
        Assert.Equal("", new ImportInfo().RulesString);
    }

    [Fact]
    public void ProcessInfoNamesItsTypeAndCountsErrorsApart()
    {
        Assert.Equal(new[] { "Api", "File", "Mail", "Folder", "PST" },
            new[] { ImportObjectTypes.FileGroupApi, ImportObjectTypes.FileGroupXml, ImportObjectTypes.FileMsg, ImportObjectTypes.Folder, ImportObjectTypes.PstObject }
                .Select(t => new ExternalProcessInfo { ImportObjectType = t }.TypeString));
        // All has no name here, so TypeString throws a plain Exception.
        Assert.Throws<Exception>(() => new ExternalProcessInfo { ImportObjectType = ImportObjectTypes.All }.TypeString);
        // Errors appear in brackets only when their count is nonzero.
        Assert.Equal("4 (+2)", new ExternalProcessInfo { DocumentCount = 4, DocumentCountError = 2 }.DocumentCountString);
        Assert.Equal("4", new ExternalProcessInfo { DocumentCount = 4 }.DocumentCountString);
    }

    [Fact]
    public void ExportAndImportNamesComeFromTheirSourcesCutToTheirLimits()
    {
        // The name is the last path segment of the document's file, not of the medium's.
        Assert.Equal("scan.pdf", new ExportDoc(new WorkflowDocument("/in/mail/scan.pdf", new Medium("x.tif"))).OriginalFileName);
        // A name containing '|' is kept whole.
        Assert.Equal("/in/a.pdf|b.pdf", new ExportDoc(new WorkflowDocument("/in/a.pdf|b.pdf", new Medium("x.tif"))).OriginalFileName);
        // Assigned values are cut to 2000 characters. Subjects below are cut to 1000, and shorter
        // ones stay as given.
        Assert.Equal(2000, new ExportDoc { OriginalFileName = new string('n', 2500) }.OriginalFileName.Length);

        Assert.Equal(1000, new ImportedObject { Subject = new string('s', 1200) }.Subject.Length);
        Assert.Equal("Re: scan", new ImportedObject { Subject = "Re: scan" }.Subject);
    }
}
