/*
 * Supplies the default order code applied when a device-info model is created.
 */
using Utility;

namespace FeatureDeviceInfo
{
    public static class DeviceInfoViewModelDefaults
    {
        public static string OrderCode { get; } = "OTI20001";
    }
}
