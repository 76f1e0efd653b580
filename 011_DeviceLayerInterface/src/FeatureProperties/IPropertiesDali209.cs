/*
 * Declares a nullable CCT step value and the coolest and warmest physical bounds for DALI 209.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesDali209
    {
        int? CCTstepValue { get; set; }
        int? Dali209TCPhysicalCoolest { get; set; }
        int? Dali209TCPhysicalWarmest { get; set; }
    }
}
