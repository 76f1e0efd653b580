// Hidden-value lookups ConstantTable and StringTable: neutral pass-throughs, no value is decoded;
// a number lookup returns its key unchanged, a string lookup a token of method name + key.
internal static class ConstantTable
{
    internal static int qz(int key) => key;
}

internal static class StringTable
{
    internal static string GetString(int key) => "GetString" + key;
}
