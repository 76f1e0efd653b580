/*
 * Declares a single nullable minimum dim level for the DALI 102 feature.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesDali102
    {
        int? MinimumDimLevel { get; set; }
    }
}
