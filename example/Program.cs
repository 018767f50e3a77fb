// A caller's flow through the library: separation of a document, a password-protected settings
// profile saved to XML and loaded back, and the hash of a file.
using System.Xml;
using MelbeTor;
using MelbeTor.Settings;
using MelbeTor.Structures;

// A scanned document of five pages, with one OCR result.
var medium = new Medium("scan_01.tif");
var ocr = new OcrResult();
for (int i = 0; i < 5; i++)
{
    var page = new OcrPage(OcrPage.OcrPageTypes.AbbyyOcr);
    page.Lines.Add(new OcrLine { Words = { new OcrWord { Text = $"Page {i + 1}", Width = 40, Height = 10 } } });
    page.PageIndex = i;
    ocr.Pages.Add(page);
}
medium.OcrResults.Add(ocr);
var document = new WorkflowDocument("scan.pdf", medium);

// Pages 0-1 make the first document, pages 2-4 the second.
document.GenerateChildren(new List<SeparationData>
{
    new SeparationData { Start = 0, End = 1, Medium = new Medium("scan_01_1.tif") },
    new SeparationData { Start = 2, End = 4, Medium = new Medium("scan_01_2.tif") }
}, false);
foreach (WorkflowDocument child in document.Children)
{
    Console.WriteLine($"Child {child.Media[0].FileName}: {child.Media[0].PageCount} pages");
}

// A mail account profile with a password, saved to XML and loaded back.
var profile = new SettingsProfileProtected { Name = "Mailbox", UserName = "scanner", PassWord = "s3cret!" };
var xml = new XmlDocument();
xml.AppendChild(profile.SaveToXml(xml));
Console.WriteLine(xml.OuterXml);
var loaded = (SettingsProfileProtected)new SettingsProfileProtected().LoadFromXml(xml.DocumentElement, false);
Console.WriteLine($"Password loaded back: {loaded.PassWord}");

// The SHA-256 of the file given as argument, else of a small file written here.
string path = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "melbetor-example.txt");
if (args.Length == 0)
{
    File.WriteAllText(path, "MelbeTor");
}
Console.WriteLine($"SHA-256 of {path}: {HashHelper.ComputeSha256String(path)}");
