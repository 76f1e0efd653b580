// Hidden-value lookups ConstantTable and StringTable (missing in the first commit): neutral pass-throughs
// per CONVENTIONS; a number lookup returns its key unchanged, a string lookup a token of method name + key.
internal static class ConstantTable
{
    internal static int qz(int key) => key;
}

internal static class StringTable
{
    internal static string GetString(int key) => "GetString" + key;
}
