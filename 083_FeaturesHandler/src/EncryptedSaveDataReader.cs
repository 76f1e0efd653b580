/*
 * Decrypts an encrypted save file, Base64 text holding an AES-GCM nonce followed by ciphertext,
 * and deserializes the plaintext as SaveData XML. The constructor turns on dynamic loading of the
 * BouncyCastle assembly. Key and bit sizes come from static fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using FeatureGenerics.FileHandler;
using FileHandler.XML;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Utility;

internal class EncryptedSaveDataReader {
    private static readonly int _keySize;
    private static readonly int _macBitSize;
    private static readonly int _nonceBitSize;
    private static string[] _key;

    internal EncryptedSaveDataReader() {
        AssemblyLoading.EnableDynamicLoadingForDlls(Assembly.GetExecutingAssembly(), new List<string>() { "BouncyCastle.Crypto.dll" }, @"Resources/206707_151428_0JAZU9I766_App/");
    }

    /// <summary>
    /// Reads an encrypted feature file: Base64 text holding the nonce followed by the AES-GCM
    /// ciphertext of the feature file's XML.
    /// </summary>
    internal SaveData LoadSaveData(string path) {
        byte[] encrypted = Convert.FromBase64String(File.ReadAllText(path));
        // KeyParameter uses only the first _keySize / 8 bytes of this UTF-8 buffer, so the joined
        // _key text must encode to at least that many bytes.
        byte[] key = Encoding.UTF8.GetBytes(string.Concat(_key));
        int nonceSize = _nonceBitSize / 8;
        byte[] nonce = new byte[nonceSize];
        // The first nonceSize bytes are the nonce. The rest is ciphertext plus tag and is
        // decrypted starting at that offset.
        Array.Copy(encrypted, nonce, nonceSize);

        var cipher = new GcmBlockCipher(new AesEngine());
        cipher.Init(false, new AeadParameters(new KeyParameter(key, 0, _keySize / 8), _macBitSize, nonce));
        byte[] plain = new byte[cipher.GetOutputSize(encrypted.Length - nonceSize)];
        int length = cipher.ProcessBytes(encrypted, nonceSize, encrypted.Length - nonceSize, plain, 0);
        // DoFinal checks the GCM tag and throws InvalidCipherTextException on a mismatch. The
        // running length, not plain.Length, counts the bytes actually produced.
        length += cipher.DoFinal(plain, length);

        // XMLHandler.Load reads from a path, so the plaintext goes to a temporary file that the
        // finally block deletes even when loading throws.
        string tempFile = Path.GetTempFileName();
        try {
            File.WriteAllBytes(tempFile, CopyPrefix(plain, length));
            return (SaveData)XMLHandler.Load(tempFile, typeof(SaveData));
        } finally {
            File.Delete(tempFile);
        }
    }

    private static byte[] CopyPrefix(byte[] bytes, int length) {
        byte[] result = new byte[length];
        Array.Copy(bytes, result, length);
        return result;
    }
}
