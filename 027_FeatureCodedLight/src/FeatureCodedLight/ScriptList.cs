namespace FeatureCodedLight
{
    /// <summary>
    /// Script ids FeatureCodedLight.GetScript accepts (the device's feature script id). Each id is
    /// its own name.
    /// </summary>
    internal static class ScriptList
    {
        internal const string COLOCATION = "COLOCATION";
        internal const string DEVICE_ONLY = "DEVICE_ONLY";
    }
}
