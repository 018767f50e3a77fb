/*
 * Tests that a dataset saves its connection string encrypted and loads it back as plain text, and
 * that a plain or empty connection string found in the XML loads unchanged.
 */
using MelbeTor.Interfaces;
using MelbeTor.Structures;

namespace MelbeTor.Tests;

// Top level: the dataset's element is named after its type's full name.
public class Dataset : BaseDataset
{
    public override DatabaseTypes DatabaseType => DatabaseTypes.RelationalDatabase;
}

public class BaseDatasetTests
{
    private const string Connection = "Server=db;Database=capture;User Id=scan;Password=pw";

    [Fact]
    public void ConnectionStringIsSavedEncryptedAndLoadedAsPlainText()
    {
        var dataset = new Dataset { Name = "Customers", Description = "CRM", ConnectionString = Connection, IgnoreChars = "-", IsIgnoreCase = true, IsIgnoreSpaces = true };

        var xe = Xml.Save(dataset.SaveToXml);

        // The plain server name must not appear anywhere in the saved XML.
        Assert.DoesNotContain("Server=db", xe.OuterXml);
        var loaded = (Dataset)new Dataset().LoadFromXml(xe, false);
        Assert.Equal((dataset.Id, "Customers", "CRM", Connection, "-", true, true),
            (loaded.Id, loaded.Name, loaded.Description, loaded.ConnectionString, loaded.IgnoreChars, loaded.IsIgnoreCase, loaded.IsIgnoreSpaces));
    }

    [Fact]
    public void PlainConnectionStringFromAnOlderFileLoadsUnchanged()
    {
        var xe = Xml.Save(new Dataset { ConnectionString = Connection }.SaveToXml);
        // Plain text in place of the cipher text cannot be decrypted; it loads as it stands
        // instead of throwing, and an empty value gives an empty string.
        xe["ConnectionString"].InnerText = "Server=old;Database=legacy";

        Assert.Equal("Server=old;Database=legacy", ((Dataset)new Dataset().LoadFromXml(xe, false)).ConnectionString);

        xe["ConnectionString"].InnerText = "";
        Assert.Equal("", ((Dataset)new Dataset().LoadFromXml(xe, false)).ConnectionString);
    }
}
