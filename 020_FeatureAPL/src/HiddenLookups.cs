// Neutral pass-throughs for the hidden lookups this folder calls: a number lookup
// returns its key unchanged, a string lookup returns its method name and key as a token.
internal static class ConstantTable
{
    internal static int Get(int key)
    {
        return key;
    }
}

internal static class ResourceStrings
{
    internal static string LookupString(int key)
    {
        return "LookupString" + key;
    }
}
