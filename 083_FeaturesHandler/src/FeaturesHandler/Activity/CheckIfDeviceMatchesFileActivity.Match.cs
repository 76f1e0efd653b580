namespace FeaturesHandler.Activity
{
    public partial class CheckIfDeviceMatchesFileActivity
    {
        /// <summary>
        /// Compares the device to write with the device the feature file was saved from: the name
        /// only (CheckDeviceNameOnly), or name, 12NC and version (CheckDeviceModel); with
        /// NoCheckDeviceNameAnd12NC the name and 12NC are not compared.
        /// </summary>
        private bool IsDeviceMatchingFile()
        {
            var fileDevice = _activityContent.FeatureConfigFileData.DeviceInfo;
            var device = _activityContent.WriteDevice;
            bool nameMatches = _activityContent.NoCheckDeviceNameAnd12NC || fileDevice.DeviceName == device.DisplayName;
            if (_activityContent.CheckDeviceNameOnly)
            {
                return nameMatches;
            }
            bool twelveNcMatches = _activityContent.NoCheckDeviceNameAnd12NC ||
                                   fileDevice.DeviceTwelveNc == device.Node.NodeInfo.GetDisplayableTwelveNumberedCode();
            return nameMatches && twelveNcMatches && fileDevice.DeviceVersion == device.Version;
        }
    }
}
