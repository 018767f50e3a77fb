/*
 * These tests round-trip a protected settings profile through XML. The password is written in
 * encrypted form and decrypted again when loaded. UserName and PassWord may be missing only when
 * optional is true, while a missing base field such as Id always throws LoadConfigFileException.
 * Text that fails to decrypt throws a CryptographicException.
 */
using System.Security.Cryptography;
using System.Xml;
using MelbeTor.Exceptions;
using MelbeTor.Settings;

namespace MelbeTor.Tests;

public class SettingsProfileProtectedTests
{
    private static SettingsProfileProtected Load(XmlNode xn, bool optional) =>
        (SettingsProfileProtected)new SettingsProfileProtected().LoadFromXml(xn, optional);

    [Fact]
    public void PasswordIsSavedEncryptedAndLoadedBack()
    {
        var profile = new SettingsProfileProtected { Name = "Mailbox", UserName = "scanner", Domain = "corp", PassWord = "s3cret!" };

        var xe = Xml.Save(profile.SaveToXml);

        Assert.DoesNotContain("s3cret!", xe.OuterXml);
        var loaded = Load(xe, false);
        Assert.Equal((profile.Id, "Mailbox", "scanner", "corp", "s3cret!"), (loaded.Id, loaded.Name, loaded.UserName, loaded.Domain, loaded.PassWord));
    }

    [Fact]
    public void EmptyPasswordIsStillEncryptedAndLoadsBackEmpty()
    {
        var xe = Xml.Save(new SettingsProfileProtected { Name = "Mailbox" }.SaveToXml);

        // Even an empty password is saved as a non-empty encrypted value.
        Assert.NotEqual("", xe["PassWord"].InnerText);
        Assert.Equal("", Load(xe, false).PassWord);
    }

    [Fact]
    public void MissingElementsThrowUnlessOptional()
    {
        var xe = Xml.Save(new SettingsProfileProtected { Name = "Mailbox", UserName = "scanner", PassWord = "s3cret!" }.SaveToXml);
        xe.RemoveChild(xe["UserName"]);
        xe.RemoveChild(xe["PassWord"]);

        var ex = Assert.Throws<LoadConfigFileException>(() => Load(xe, false));
        Assert.Contains("UserName", ex.Message);
        var loaded = Load(xe, true);
        // An optional load fills the missing elements with empty strings.
        Assert.Equal(("", ""), (loaded.UserName, loaded.PassWord));

        // The base fields are required either way.
        xe.RemoveChild(xe["Id"]);
        Assert.Throws<LoadConfigFileException>(() => Load(xe, true));
    }

    [Fact]
    public void APasswordThatDoesNotDecryptFailsTheLoad()
    {
        var xe = Xml.Save(new SettingsProfileProtected { Name = "Mailbox", PassWord = "s3cret!" }.SaveToXml);
        // This is valid Base64 that was not produced by the encryption, so parsing succeeds and
        // decryption is what fails.
        xe["PassWord"].InnerText = Convert.ToBase64String(new byte[32]);

        Assert.ThrowsAny<CryptographicException>(() => Load(xe, false));
    }
}
