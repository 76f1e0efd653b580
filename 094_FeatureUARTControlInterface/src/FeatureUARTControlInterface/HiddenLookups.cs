// Hidden-value lookups ConfigValues and ResourceStrings that the UART view model reads:
// neutral pass-throughs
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
