// Neutral pass-throughs for the hidden lookups this folder calls: a string lookup
// returns its method name and key as an opaque token; a constant holds its own member name.
namespace FeatureAocDualChannel
{
    internal static class StringTable
    {
        internal static string GetString(int key)
        {
            return "GetString" + key;
        }
    }

    internal static class ProtocolMetadata
    {
        internal const string Parameter = "Parameter";
    }
}
