namespace FeatureMultiConfigMode
{
    /// <summary>
    /// Configuration modes of a multi-configuration device (DALI 207/209), in the order the plug-in checks them.
    /// </summary>
    public enum MultiConfigModeMode : byte
    {
        OneOf207,
        TwoOf207,
        ThreeOf207,
        FourOf207,
        OneOf209TC,
        TwoOf209TC,
        OneOf209RGBWAF,
        OneOf209RGBWAFPlusXY,
        OneOf207PlusOneOf209TC
    }
}
