/*
 * Declares a nullable burn-in clip interval and maximum power level for dual-channel CLO.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesCloDualChannel
    {
        int? BurninHoursClipInterval { get; set; }
        int? MaxPowerLevel { get; set; }        
    }
}
