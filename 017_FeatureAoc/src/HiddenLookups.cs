// Neutral pass-throughs for the hidden lookups this folder calls: a number lookup
// returns its key unchanged, a string lookup returns its method name and key as a token.
internal static class ConstantLookup
{
    internal static int ol(int key)
    {
        return key;
    }
}

internal static class SynthesisConfigurationHelper
{
    internal static string GetAocParameterName(bool key)
    {
        return "GetAocParameterName" + key;
    }
}
