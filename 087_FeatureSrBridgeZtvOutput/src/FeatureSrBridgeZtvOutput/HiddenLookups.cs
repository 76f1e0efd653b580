// Hidden-value lookup classes (ErrorMessages.lu, FeatureConstants.lx):
// neutral pass-throughs (number -> key unchanged; string -> method name + key).
namespace FeatureSrBridgeZtvOutput
{
    internal static class ErrorMessages
    {
        internal static string lu(int key) => "lu" + key;
    }

    internal static class FeatureConstants
    {
        internal static int lx(int key) => key;
    }
}
