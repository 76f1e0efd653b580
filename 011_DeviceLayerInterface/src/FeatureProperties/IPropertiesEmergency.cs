/*
 * Declares nullable emergency settings: whether emergency is enabled, whether dimming is allowed,
 * and a minimum/maximum level with its unit.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesEmergency
    {
        bool? EmergencyHasEnabled { get; set; }
        bool? EmergencyAllowDimmingAvailable { get; set; }
        int? EmergencyMin { get; set; }
        int? EmergencyMax { get; set; }
        EmergencyLevelUnit? EmergencyLevelUnit { get; set; }
    }
}
