/*
 * Provides the software update feature's id, long and short names, and nine value keys as strings.
 * Each getter calls Code.Decrypt afresh on every read and caches nothing.
 */
namespace Utility
{
    /// <summary>
    /// Adds no fields or methods, only read-only computed properties, on top of BaseFeatures.
    /// </summary>
    public class SoftwareUpdateFeature : BaseFeatures, IFeatures
    {
        #region Features
        public string FeatureId => Code.Decrypt(Code.SoftwareUpdateFeature);
        public string LongName => Code.Decrypt(Code.SoftwareUpdateFeatureLongName);
        public string ShortName => Code.Decrypt(Code.SoftwareUpdateFeatureShortName);
        #endregion

        #region FeatureValues
        /// <summary>
        /// Every property in this region reads a Code member whose name contains the FeatureValues
        /// segment.
        /// </summary>
        public string PagesState => Code.Decrypt(Code.SoftwareUpdateFeatureValuesPagesState);
        public string DeviceUpdateState => Code.Decrypt(Code.SoftwareUpdateFeatureValuesDeviceUpdateState);
        public string DeviceFirmwareUpdateId => Code.Decrypt(Code.SoftwareUpdateFeatureValuesDeviceFirmwareUpdateId);
        public string DeviceInformation => Code.Decrypt(Code.SoftwareUpdateFeatureValuesDeviceInformation);
        public string EnableUpdate => Code.Decrypt(Code.SoftwareUpdateFeatureValuesEnableUpdate);
        public string EnableWrite => Code.Decrypt(Code.SoftwareUpdateFeatureValuesEnableWrite);
        public string Page => Code.Decrypt(Code.SoftwareUpdateFeatureValuesPage);
        public string FinishUpdate => Code.Decrypt(Code.SoftwareUpdateFeatureValuesFinishUpdate);
        public string Version => Code.Decrypt(Code.SoftwareUpdateFeatureValuesVersion);
        #endregion


    }
}
