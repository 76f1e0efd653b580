// Hidden-string lookup FeatureGenerics.Irep.Strings (missing in the first commit): neutral pass-through per
// CONVENTIONS, each member returns its own name as an opaque token.
namespace FeatureGenerics.Irep
{
    internal static class Strings
    {
        internal static string oj { get { return "oj"; } }
        internal static string ok { get { return "ok"; } }
    }
}
