/*
 * Provides the short-range bridge load specification feature's id, names, enable flags and value
 * keys as strings. Each property calls Code.Decrypt on every access.
 */
namespace Utility
{
    /// <summary>
    /// The property names here are shorter than the Code members they read, which begin
    /// ShortRangeBridge instead of SrBridge.
    /// </summary>
    public class SrBridgeLoadSpecificationFeatures : BaseFeatures, IFeatures
    {
        #region Values for SR Bridge Load Specification Feature
        /// <summary>
        /// Enabled and EnabledFeatures read members without the Values segment, unlike PowerLimit
        /// and the two entries after it.
        /// </summary>
        public string Enabled => Code.Decrypt(Code.ShortRangeBridgeLoadSpecificationFeatureEnabled);
        public string EnabledFeatures => Code.Decrypt(Code.ShortRangeBridgeLoadSpecificationFeatureEnabledFeatures);
        public string FeatureId => Code.Decrypt(Code.ShortRangeBridgeLoadSpecificationFeature);
        public string LongName => Code.Decrypt(Code.ShortRangeBridgeLoadSpecificationFeatureLongName);
        public string ShortName => Code.Decrypt(Code.ShortRangeBridgeLoadSpecificationFeatureShortName);
        public string Values => Code.Decrypt(Code.ShortRangeBridgeLoadSpecificationFeatureValues);
        public string PowerLimit => Code.Decrypt(Code.ShortRangeBridgeLoadSpecificationFeatureValuesPowerLimit);
        public string MinimumLampDetectionDimLevel => Code.Decrypt(Code.ShortRangeBridgeLoadSpecificationFeatureValuesMinimumLampDetectionDimLevel);
        public string MinimumLampDetectionDimLevelEnabled => Code.Decrypt(Code.ShortRangeBridgeLoadSpecificationFeatureValuesMinimumLampDetectionDimLevelEnabled);
        #endregion
    }
}
