/// <summary>
/// Hidden numbers of the field task tuning feature: a
/// neutral pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class LookupIntTable
{
    internal static int ky(int key)
    {
        return key;
    }
}

namespace FeatureFieldTaskTuning
{
    /// <summary>
    /// Script ids of the plug-in; like a hidden `Code.X` constant the id
    /// holds its own member name as an opaque token.
    /// </summary>
    internal static class Script
    {
        internal const string FEATURE_KEY = "FEATURE_KEY";
    }
}
