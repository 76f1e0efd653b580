/*
 * Declares a single nullable maximum power limit for the SR bridge load.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesSrBridgeLoadSpecification
    {
        int? SrbMaxPowerLimit { get; set; }
    }
}
