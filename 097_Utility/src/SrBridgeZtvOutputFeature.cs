/*
 * Provides the short-range bridge ZTV output feature's id, names, values key and four value keys
 * as strings. Each is decoded again by Code.Decrypt whenever it is read.
 */
namespace Utility
{
    /// <summary>
    /// Implements IFeatures through computed properties alone and keeps no state.
    /// </summary>
    public class SrBridgeZtvOutputFeature : BaseFeatures, IFeatures
    {
        #region Values for Short range Bridge Ztv Output Features
        public string FeatureId => Code.Decrypt(Code.ShortRangeBridgeZtvOutputFeature);
        public string LongName => Code.Decrypt(Code.ShortRangeBridgeZtvOutputFeatureLongName);
        public string ShortName => Code.Decrypt(Code.ShortRangeBridgeZtvOutputFeatureShortName);
        public string Values => Code.Decrypt(Code.ShortRangeBridgeZtvOutputFeatureValues);
        /// <summary>
        /// The four keys from here on map to Code members that carry the Values segment,
        /// ZtvCurveSelection through OutputVoltage.
        /// </summary>
        public string ZtvCurveSelection => Code.Decrypt(Code.ShortRangeBridgeZtvOutputFeatureValuesZtvCurveSelection);
        public string UserSpecifiedCurves => Code.Decrypt(Code.ShortRangeBridgeZtvOutputFeatureValuesUserSpecifiedCurves);
        public string DimLevel => Code.Decrypt(Code.ShortRangeBridgeZtvOutputFeatureValuesDimLevel);
        public string OutputVoltage => Code.Decrypt(Code.ShortRangeBridgeZtvOutputFeatureValuesOutputVoltage);
        #endregion
    }
}
