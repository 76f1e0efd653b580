/*
 * Provides the self-contained emergency feature's id, names, values key and eight Em-prefixed
 * value keys as strings. Each property is recomputed through Code.Decrypt on every read, and the
 * class holds no state of its own.
 */
namespace Utility
{
    /// <summary>
    /// Inherits BaseFeatures and implements IFeatures, like the other feature classes here.
    /// </summary>
    public class SelfContainedEmergencyFeatures : BaseFeatures, IFeatures
    {
        #region Values for self contained emergency Features
        public string FeatureId => Code.Decrypt(Code.SelfContainedEmergencyFeature);
        public string LongName => Code.Decrypt(Code.SelfContainedEmergencyFeatureLongName);
        public string ShortName => Code.Decrypt(Code.SelfContainedEmergencyFeatureShortName);
        public string Values => Code.Decrypt(Code.SelfContainedEmergencyFeatureValues);
        /// <summary>
        /// Each Em-prefixed property below maps one-to-one to a Code member whose name adds the
        /// Values segment.
        /// </summary>
        public string EmOutputPowerPct => Code.Decrypt(Code.SelfContainedEmergencyFeatureValuesEmOutputPowerPct);
        public string EmRegion => Code.Decrypt(Code.SelfContainedEmergencyFeatureValuesEmRegion);
        public string EmDurationTestAcceptTime => Code.Decrypt(Code.SelfContainedEmergencyFeatureValuesEmDurationTestAcceptTime);
        public string EmSelfTestMode => Code.Decrypt(Code.SelfContainedEmergencyFeatureValuesEmSelfTestMode);
        public string EmFunctionTestInterval => Code.Decrypt(Code.SelfContainedEmergencyFeatureValuesEmFunctionTestInterval);
        public string EmDurationTestInterval => Code.Decrypt(Code.SelfContainedEmergencyFeatureValuesEmDurationTestInterval);
        public string EmBatteryCapacity => Code.Decrypt(Code.SelfContainedEmergencyFeatureValuesEmBatteryCapacity);
        public string EmBatteryType => Code.Decrypt(Code.SelfContainedEmergencyFeatureValuesEmBatteryType);
        #endregion
    }
}
