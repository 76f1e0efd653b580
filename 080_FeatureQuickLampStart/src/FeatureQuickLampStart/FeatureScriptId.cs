namespace FeatureQuickLampStart
{
    /// <summary>
    /// Script ids the QuickLampStart plug-in serves (missing in the first commit; written from GetScript's switch).
    /// </summary>
    public static class FeatureScriptId
    {
        public const string FeatureQuickLampStartFluorescent = "FeatureQuickLampStartFluorescent";
    }
}
