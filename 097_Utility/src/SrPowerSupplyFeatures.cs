/*
 * Provides the power supply feature's id, names, enable flag, values key and four SrPsu value keys
 * as strings. Each is produced by Code.Decrypt on every read.
 */
namespace Utility
{
    public class SrPowerSupplyFeatures : BaseFeatures, IFeatures
    {
        #region Values for SR Power Supply Settings
        /// <summary>
        /// Enabled reads a member without the Values segment. The SrPsu keys below all read members
        /// with it.
        /// </summary>
        public string Enabled => Code.Decrypt(Code.SrPowerSupplyFeatureEnabled);
        public string FeatureId => Code.Decrypt(Code.SrPowerSupplyFeature);
        public string LongName => Code.Decrypt(Code.SrPowerSupplyFeatureLongName);
        public string ShortName => Code.Decrypt(Code.SrPowerSupplyFeatureShortName);
        public string Values => Code.Decrypt(Code.SrPowerSupplyFeatureValues);
        public string SrPsuCurrentSelect => Code.Decrypt(Code.SrPowerSupplyFeatureValuesSrPsuCurrentSelect);
        public string SrPsuAutoDisable => Code.Decrypt(Code.SrPowerSupplyFeatureValuesSrPsuAutoDisable);
        public string SrPsuHeartBeat => Code.Decrypt(Code.SrPowerSupplyFeatureValuesSrPsuHeartBeat);
        public string SrPsuLastGasp => Code.Decrypt(Code.SrPowerSupplyFeatureValuesSrPsuLastGasp);
        #endregion
    }
}
