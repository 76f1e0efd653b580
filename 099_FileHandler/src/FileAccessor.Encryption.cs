using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace FileHandler
{
    public static partial class FileAccessor
    {
        private const string ENCRYPTION_VERSION = "1";

        /// <summary>
        /// Encrypts the text with AES (key and IV made from _key and _iv) and gives the lines of
        /// the encrypted file: a version line, then the ciphertext as Base64.
        /// </summary>
        public static List<string> Encrypt(string content)
        {
            using (var aes = CreateAes())
            using (var encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(content);
                byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                return new List<string> { VERSION_TAG_OPEN + ENCRYPTION_VERSION + VERSION_TAG_CLOSE, Convert.ToBase64String(cipher) };
            }
        }

        /// <summary>
        /// Decrypts the text of a file written from <see cref="Encrypt"/>. A version line, when
        /// present, is skipped.
        /// </summary>
        public static string Decrypt(string content)
        {
            var lines = content.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(line => !line.StartsWith(VERSION_TAG_OPEN, StringComparison.Ordinal));
            byte[] cipher = Convert.FromBase64String(string.Concat(lines));
            using (var aes = CreateAes())
            using (var decryptor = aes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static Aes CreateAes()
        {
            var aes = Aes.Create();
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(_key));
                aes.IV = sha.ComputeHash(Encoding.UTF8.GetBytes(_iv)).Take(16).ToArray();
            }

            return aes;
        }
    }
}
