using System.Collections.Generic;
using System.Reflection;
using Utility;

internal class EncryptedSaveDataReader {
    private static readonly int _keySize;
    private static readonly int _macBitSize;
    private static readonly int _nonceBitSize;
    private static string[] _key;

    /// <summary>
    /// BouncyCastle is loaded from a resource folder at runtime, so this constructor must run
    /// before any crypto type is touched.
    /// </summary>
    internal EncryptedSaveDataReader() {
        AssemblyLoading.EnableDynamicLoadingForDlls(Assembly.GetExecutingAssembly(), new List<string>() { "BouncyCastle.Crypto.dll" }, @"Resources/206707_151428_0JAZU9I766_App/");
    }
}
