/*
 * Declares a single nullable minimum dim level for LumiStep.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesLumiStep
    {
        int? MinimumDimLevel { get; set; }
    }
}
