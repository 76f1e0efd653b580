/*
 * Declares a single nullable flag for whether touch-and-dim is enabled.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesTouchAndDim
    {
        bool? TouchDimEnabled { get; set; }
    }
}
