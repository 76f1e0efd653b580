// Neutral pass-through for the hidden string lookup this folder calls: a string
// lookup returns its method name and key as an opaque token.
namespace FeatureAuxPowerSupply
{
    internal static class StringTable
    {
        internal static string GetString(int key)
        {
            return "GetString" + key;
        }
    }
}
