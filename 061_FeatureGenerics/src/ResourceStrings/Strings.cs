namespace FeatureGenerics.ResourceStrings
{
    /// <summary>
    /// Keys of saved feature items.
    /// </summary>
    public static class Strings
    {
        public const string Key_SupportedFeatureSetting = "SupportedFeatureSetting";
    }
}
