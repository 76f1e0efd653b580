/*
 * Provides the reset-module-values command feature's id, names and value keys as strings, each
 * decoded by Code.Decrypt on every read.
 */
namespace Utility
{
    public class ResetModulesValuesCommandFeature : BaseFeatures, IFeatures
    {
        //Features
        public string FeatureId => Code.Decrypt(Code.ResetModuleValuesCommandFeature);
        public string Values => Code.Decrypt(Code.ResetModuleValuesCommandFeatureValues);

        //Values
        public string SetLampUpTime => Code.Decrypt(Code.ResetModuleValuesCommandFeatureValuesSetLampUpTime);
        /// <summary>
        /// ResetEnabled reads Code.ResetTouchAndDimFeatureEnable, not a
        /// ResetModuleValuesCommandFeature member. It therefore returns the same text as any other
        /// reader of that member.
        /// </summary>
        public string ResetEnabled => Code.Decrypt(Code.ResetTouchAndDimFeatureEnable);
        public string LongName => Code.Decrypt(Code.ResetModuleValuesCommandFeatureLongName);
        public string ShortName => Code.Decrypt(Code.ResetModuleValuesCommandFeatureShortName);
    }
}
