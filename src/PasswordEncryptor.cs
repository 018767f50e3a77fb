using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MelbeTor
{
    /// <summary>
    /// AES encryption of passwords and connection strings; the cipher text is Base64 of a random
    /// IV followed by the encrypted bytes.
    /// </summary>
    public static class PasswordEncryptor
    {
        /// <summary>
        /// Derives a 256-bit key, as Base64 text, from the given pass key text.
        /// </summary>
        public static string GenerateAPassKey(string passKey)
        {
            return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(passKey)));
        }

        /// <summary>
        /// An empty text still gives a non-empty cipher text, which decrypts back to "".
        /// </summary>
        public static string Encrypt(string plainText, string key)
        {
            using Aes aes = Aes.Create();
            aes.Key = Convert.FromBase64String(key);
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
            byte[] result = new byte[aes.IV.Length + cipher.Length];
            aes.IV.CopyTo(result, 0);
            cipher.CopyTo(result, aes.IV.Length);
            return Convert.ToBase64String(result);
        }

        /// <summary>
        /// With keepUndecryptable true, a text that cannot be decrypted, such as a plain value from
        /// an older file, comes back unchanged; with false it throws.
        /// </summary>
        public static string Decrypt(string cipherText, string key, bool keepUndecryptable)
        {
            try
            {
                byte[] data = Convert.FromBase64String(cipherText);
                using Aes aes = Aes.Create();
                aes.Key = Convert.FromBase64String(key);
                int ivLength = aes.BlockSize / 8;
                byte[] plain = aes.DecryptCbc(data.AsSpan(ivLength), data.AsSpan(0, ivLength));
                return Encoding.UTF8.GetString(plain);
            }
            catch (Exception ex) when (keepUndecryptable && (ex is FormatException || ex is CryptographicException || ex is ArgumentException))
            {
                return cipherText;
            }
        }
    }
}
