/*
 * Provides the touch-and-dim feature's id, names and five value keys as strings, each freshly
 * decoded by Code.Decrypt on every read.
 */
namespace Utility
{
    public class TouchAndDimFeatures : BaseFeatures, IFeatures
    {
        #region Features
        public string FeatureId => Code.Decrypt(Code.TouchAndDimFeature);
        public string LongName => Code.Decrypt(Code.TouchAndDimFeatureLongName);
        public string ShortName => Code.Decrypt(Code.TouchAndDimFeatureShortName);
        #endregion

        #region FeatureValues

        /// <summary>
        /// All five keys in this region read members named with the Values segment.
        /// </summary>
        public string BrownOutLevel => Code.Decrypt(Code.TouchAndDimFeatureValuesBrownOutLevel);
        public string IgnoreToggleLimits => Code.Decrypt(Code.TouchAndDimFeatureValuesIgnoreToggleLimits);
        public string Enabled => Code.Decrypt(Code.TouchAndDimFeatureValuesEnabled);
        public string TWEnabled => Code.Decrypt(Code.TouchAndDimFeatureValuesTwEnabled);
        public string PowerOnCCT => Code.Decrypt(Code.TouchAndDimFeatureValuesPowerOnCct);

        #endregion


    }
}
