/*
 * Declares nullable byte values for the current and default configuration modes, and one value for
 * each listed mode from OneOf207 to OneOf207PlusOneOf209TC.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesMultiConfigMode
    {
        byte? ConfigurationMode { get; set; }
        byte? OneOf207 { get; set; }
        byte? TwoOf207 { get; set; }
        byte? ThreeOf207 { get; set; }
        byte? FourOf207 { get; set; }
        byte? OneOf209TC { get; set; }
        byte? TwoOf209TC { get; set; }
        byte? OneOf209RGBWAF { get; set; }
        byte? OneOf209RGBWAFPlusXY { get; set; }
        byte? OneOf207PlusOneOf209TC { get; set; }
        byte? DefaultConfigurationMode { get; set; }
    }
}
