using System.Xml;
using MelbeTor.Interfaces;
using MelbeTor.Settings;
using MelbeTor.Structures;

namespace MelbeTor.Tests;

/// <summary>
/// A field result as an extraction run hands it to the document.
/// </summary>
public class FakeResult : IExtractionResult
{
    public List<IAlternative> Alternatives { get; } = new();
    public string ErrDescription => "";
    public IExtractionField ExtractionField { get; set; }
    public bool IsExtractionError => false;
    public TrainingStates TrainingState { get; set; }
    public bool IsValidationConfirmed { get; set; } = true;
    public bool IsValidationConfirmedInitial { get; set; }
    public bool IsValidationForced { get; set; }
    public bool IsValidationAlwaysValid { get; set; }
    public bool IsValidationConfirmUntrained { get; set; }
    public bool IsValidationModified { get; set; }
    public bool IsValidationValid { get; set; } = true;
    public bool IsValidationFieldRequired { get; set; }
    public bool IsValidationAssignable { get; set; }
    public int ValidationMinConfidenceUpper { get; set; }
    public int ValidationMinConfidenceLower { get; set; }
    public string Value { get; set; }
    public string DisplayValue => Value;
    public bool IsValidationFieldIgnored { get; set; }
    public bool IsValidationFieldRefreshRequired { get; set; }
}

/// <summary>
/// Builds OCR structures: every page holds one line of one word, whose text names the page.
/// </summary>
public static class Ocr
{
    public static OcrWord Word(string text, int page, double left = 10, double top = 10, double width = 20, double height = 10) =>
        new OcrWord { Text = text, PageIndex = page, Left = left, Top = top, Width = width, Height = height };

    public static OcrLine Line(string text, int page) => new OcrLine { Words = { Word(text, page) } };

    public static OcrPage Page(int index, string text)
    {
        var page = new OcrPage(OcrPage.OcrPageTypes.AbbyyOcr);
        var line = Line(text, index);
        page.Lines.Add(line);
        page.Words.AddRange(line.Words);
        page.PageIndex = index;
        return page;
    }

    /// <summary>
    /// A medium with one OCR result of pages "p0".."pN" and validation pages "v0.png"...
    /// </summary>
    public static Medium ScannedMedium(string fileName, int pages)
    {
        var medium = new Medium(fileName);
        var result = new OcrResult();
        for (int i = 0; i < pages; i++)
        {
            result.Pages.Add(Page(i, $"p{i}"));
            medium.ValidationPages.Add(new ValidationPage($"v{i}.png", i));
        }
        medium.OcrResults.Add(result);
        return medium;
    }

    public static Alternative Alt(int page, string value) => new Alternative { Line = Line(value, page), Value = value };

    /// <summary>
    /// A document over the medium with one field result holding the alternatives.
    /// </summary>
    public static (WorkflowDocument, FakeResult) Document(Medium medium, params Alternative[] alternatives)
    {
        var doc = new WorkflowDocument("scan.pdf", medium);
        var result = new FakeResult();
        result.Alternatives.AddRange(alternatives);
        doc.ExtractionResults.Results.Add(result);
        return (doc, result);
    }

    public static List<IAlternative> Alternatives(WorkflowDocument doc) => doc.ExtractionResults.Results.Single().Alternatives;
}

/// <summary>
/// A caller's condition settings profile; it writes the element the container loads it from.
/// </summary>
public class ConditionSettings : SettingsProfile
{
    public string Expression { get; set; } = "";
    public List<ValidateResult> Errors { get; } = new();
    public List<SettingsProfile> Linked { get; private set; }

    public override XmlElement SaveToXml(XmlDocument xml)
    {
        XmlElement xn = SaveBaseToXml(xml, xml.CreateElement("ActivityConditionSettings"));
        xn.AppendChild(xml.CreateElement("Expression")).InnerText = Expression;
        return xn;
    }

    public override ISettingsObject LoadFromXml(XmlNode xnMain, bool optional)
    {
        LoadBaseToXml(xnMain);
        Expression = SettingsLoader.LoadString(xnMain, "Expression", optional);
        return this;
    }

    public override List<ValidateResult> Validate() => Errors;

    public override void ReplaceScript(string oldName, string newName) => Expression = Expression.Replace(oldName, newName);

    public override void LinkStoredProfiles(List<SettingsProfile> storedProfiles) => Linked = storedProfiles;
}

/// <summary>
/// Saves a settings element as the root of a new document.
/// </summary>
public static class Xml
{
    public static XmlElement Save(Func<XmlDocument, XmlElement> save)
    {
        var xml = new XmlDocument();
        return (XmlElement)xml.AppendChild(save(xml));
    }
}
