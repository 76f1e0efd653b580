// Stand in for the hidden-value lookups ConfigValues and ResourceStrings that the UART view model reads and
// the first commit lacks: neutral pass-throughs per CONVENTIONS "Hidden strings and values"
// (number -> its key unchanged; string -> token of method name + key).
namespace FeatureUARTControlInterface
{
    internal static class ConfigValues
    {
        internal static int mg(int key) => key;
    }

    internal static class ResourceStrings
    {
        internal static string LookupString(int key) => "LookupString" + key;
    }
}
