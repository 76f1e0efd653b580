// Hidden-string lookup FeatureGenerics.Irep.Strings: neutral pass-through, no string is decoded;
// each member returns its own name as an opaque token.
namespace FeatureGenerics.Irep
{
    internal static class Strings
    {
        internal static string oj { get { return "oj"; } }
        internal static string ok { get { return "ok"; } }
    }
}
