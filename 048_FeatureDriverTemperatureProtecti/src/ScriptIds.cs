// Script ids FeatureDriverTemperatureProtection compares with
// (opaque tokens: their own member names).
namespace Utility.CommunicationBase.VC
{
    internal static class Scripts
    {
        internal const string WriteDeviceValues = "WriteDeviceValues";
        internal const string DeviceReset = "DeviceReset";
    }
}
