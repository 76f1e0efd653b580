/*
 * Provides the step dimming feature's id, names, enable flag, values key, mode and three dim-level
 * keys. Each is recomputed through Code.Decrypt when read.
 */
namespace Utility
{
    public class StepDimmingFeature : BaseFeatures, IFeatures
    {
        #region FeatureValues
        public string FeatureId => Code.Decrypt(Code.StepDimmingFeature);
        public string LongName => Code.Decrypt(Code.StepDimmingFeatureLongName);
        public string ShortName => Code.Decrypt(Code.StepDimmingFeatureShortName);
        /// <summary>
        /// Enabled and Values read members named with a Values segment, so Values maps to
        /// StepDimmingFeatureValuesValues.
        /// </summary>
        public string Enabled => Code.Decrypt(Code.StepDimmingFeatureValuesEnabled);
        public string Values => Code.Decrypt(Code.StepDimmingFeatureValuesValues);
        public string Mode => Code.Decrypt(Code.StepDimmingFeatureValuesMode);
        /// <summary>
        /// There is one bi-level key and two tri-level keys, one for each line.
        /// </summary>
        public string BiLevelActiveDimLevel => Code.Decrypt(Code.StepDimmingFeatureValuesBiLevelActiveDimLevel);
        public string TriLevelLine1ActiveDimLevel => Code.Decrypt(Code.StepDimmingFeatureValuesTriLevelLine1ActiveDimLevel);
        public string TriLevelLine2ActiveDimLevel => Code.Decrypt(Code.StepDimmingFeatureValuesTriLevelLine2ActiveDimLevel);
        #endregion
    }
}
