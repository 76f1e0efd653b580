// Neutral pass-throughs for hidden lookups: no value is decoded.

/// <summary>Hidden numbers: each key is returned unchanged.</summary>
internal static class ConfigValues
{
    internal static int pk(int key) => key;
    internal static double vi(int key) => key;
}

/// <summary>Hidden strings: an opaque token of method name and key.</summary>
internal static class StringLookup
{
    internal static string ph(int key) => "ph" + key;
}
