namespace FeatureQuickLampStart
{
    /// <summary>
    /// Script ids the QuickLampStart plug-in serves (the ids GetScript's switch handles).
    /// </summary>
    public static class FeatureScriptId
    {
        public const string FeatureQuickLampStartFluorescent = "FeatureQuickLampStartFluorescent";
    }
}
