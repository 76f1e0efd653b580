/*
 * Declares a nullable battery type stored as an int, plus a flag for whether that type can be
 * configured.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesSelfContainedEmergency
    {
        int? SelfContainedEmergencyBatteryType { get; set; }
        bool? SelfContainedEmergencyBatteryTypeConfigurable { get; set; }
    }
}
