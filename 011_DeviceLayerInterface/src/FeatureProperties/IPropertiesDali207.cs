/*
 * Declares a single nullable byte holding the fast fade time level for DALI 207.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesDali207
    {
        byte? FastfadeTimelevel { get; set; }
    }
}
