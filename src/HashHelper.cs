/*
 * Computes SHA-256 digests of files by streaming them in 81,920-byte chunks into an incremental
 * hash, so memory use stays fixed whatever the file size. There is a synchronous variant, a
 * cancellable async variant, and a lowercase hex rendering of the digest.
 */
using System.Security.Cryptography;

namespace MelbeTor;

public static class HashHelper
{
    public static byte[] ComputeSha256(string filePath)
    {
        using var hasher = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);
        using var stream = File.OpenRead(filePath);
        Span<byte> buffer = stackalloc byte[81920];

        int bytesRead;
        while ((bytesRead = stream.Read(buffer)) > 0)
        {
            hasher.AppendData(buffer[..bytesRead]);
        }

        return hasher.GetHashAndReset();
    }

    public static async Task<byte[]> ComputeSha256Async(
        string filePath, 
        CancellationToken cancellationToken = default)
    {
        using var hasher = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);
        await using var stream = File.OpenRead(filePath);
        var buffer = new byte[81920];

        int bytesRead;
        while ((bytesRead = await stream.ReadAsync(buffer, cancellationToken)) > 0)
        {
            hasher.AppendData(buffer.AsSpan(0, bytesRead));
        }

        return hasher.GetHashAndReset();
    }

    /// <summary>
    /// Each byte becomes two lowercase hex digits, e.g. {0x0A, 0xFF} gives "0aff"; a 32-byte
    /// SHA-256 digest gives 64 characters.
    /// </summary>
    public static string BytesToString(byte[] bytes)
    {
        string result = "";
        foreach (byte b in bytes)
            result += b.ToString("x2");

        return result;
    }
    public static string ComputeSha256String(string filePath)
    {
        return BytesToString(ComputeSha256(filePath));
    }
}
