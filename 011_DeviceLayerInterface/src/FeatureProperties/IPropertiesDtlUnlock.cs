/*
 * Declares nullable byte values for the DTL unlock command and the lock status.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesDtlUnlock
    {
        byte? UnlockCommand { get; set; }
        byte? LockStatus { get; set; }
    }
}
