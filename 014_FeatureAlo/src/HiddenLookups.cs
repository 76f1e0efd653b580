// Neutral pass-throughs for the hidden lookups PwmFeatureScriptBase calls:
// a number lookup returns its key, a string lookup returns its method name and key as a token.
internal static class IndexHelper
{
    internal static int nc(int key)
    {
        return key;
    }
}

internal static class TypeNameLookup
{
    internal static string mz(int key)
    {
        return "mz" + key;
    }
}
