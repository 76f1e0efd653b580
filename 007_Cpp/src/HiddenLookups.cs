// Neutral pass-through for the hidden lookup this folder calls (a string lookup returns
// its method name and key as a token).
namespace Cpp
{
    internal static class ResourceStrings
    {
        internal static string kz(int key)
        {
            return "kz" + key;
        }
    }
}
