// Neutral pass-throughs for the hidden-value lookup classes (ConstantLookup, StringResources):
// a number lookup returns its key unchanged, a string lookup returns the token of its method name
// and key.
internal static class ConstantLookup
{
    internal static int mi(int key)
    {
        return key;
    }
}

namespace FeatureDipswitch
{
    internal static class StringResources
    {
        internal static string GetString(int key)
        {
            return "GetString" + key;
        }
    }
}
