/*
 * Declares the DTL lock enable value as a nullable byte rather than a bool.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesDtlLock
    {
        byte? EnableDtlLock { get; set; }
    }
}
