/*
 * Declares a nullable byte count of DMX personalities for driver addressing.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesDriverAddressing
    {
        byte? NrOfDmxPersonalities { get; set; }
    }
}
