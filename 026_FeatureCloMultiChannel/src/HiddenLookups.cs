// Neutral pass-throughs for hidden lookups: no value is decoded.

/// <summary>Hidden numbers: each key is returned unchanged.</summary>
internal static class ConstantLookup
{
    internal static int le(int key) => key;
}

/// <summary>Hidden strings: an opaque token of method name and key.</summary>
internal static class ColumnNameTable
{
    internal static string lb(int key) => "lb" + key;
}
