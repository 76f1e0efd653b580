/*
 * Declares the same nullable byte fast fade time level as IPropertiesDali207, in a separate
 * interface.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesDali207DC
    {
        byte? FastfadeTimelevel { get; set; }
    }
}
