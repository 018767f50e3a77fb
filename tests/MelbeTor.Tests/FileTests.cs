/*
 * Checks HashHelper's SHA-256 helpers against known digests, and checks FileHelper.SafeDeleteFile
 * on a present file and then on an absent one.
 */
using System.Security.Cryptography;
using MelbeTor.Helpers;
using MelbeTor.Structures;

namespace MelbeTor.Tests;

public class FileTests
{
    [Fact]
    public async Task Sha256OfAFileMatchesItsDigestInBothForms()
    {
        var path = Path.GetTempFileName();
        try
        {
            File.WriteAllText(path, "abc");
            // This is the standard SHA-256 digest of "abc", returned as lowercase hex.
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", HashHelper.ComputeSha256String(path));

            // Larger than one read buffer, so the hash is built over several chunks.
            var content = Enumerable.Range(0, 200_000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(path, content);
            // The byte-array and async forms must match the one-shot SHA256.HashData over the same
            // bytes.
            Assert.Equal(SHA256.HashData(content), HashHelper.ComputeSha256(path));
            Assert.Equal(SHA256.HashData(content), await HashHelper.ComputeSha256Async(path));
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void SafeDeleteFileDeletesAnExistingFileAndIgnoresAMissingOne()
    {
        var messages = new List<ProgressMessage>();
        var helper = new FileHelper(new ConsoleProgress<ProgressMessage>(messages.Add), 3);
        // GetTempFileName creates an empty file, so the first delete has something to remove.
        var path = Path.GetTempFileName();

        helper.SafeDeleteFile(path);
        Assert.False(File.Exists(path));

        // Deleting a missing file is expected to report no progress message.
        helper.SafeDeleteFile(path);
        Assert.Empty(messages);
    }
}
