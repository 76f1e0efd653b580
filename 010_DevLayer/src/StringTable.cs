// Hidden-value lookups of this folder: neutral pass-throughs. A string lookup returns an opaque
// token made of its method name and key; a number lookup returns its key unchanged. Nothing is
// decoded here.
internal static class StringTable
{
    internal static string GetString(int key) => "GetString" + key;
}

internal static class ValueSource
{
    internal static int rk(int key) => key;
}
