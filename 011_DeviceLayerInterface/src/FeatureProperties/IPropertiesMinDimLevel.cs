/*
 * Declares a single nullable minimum dim level, a member that several other feature interfaces
 * also declare.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesMinDimLevel
    {
        int? MinimumDimLevel { get; set; }
    }
}
