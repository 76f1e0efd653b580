namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// Database values for the multi channel variant of the DALI 207 feature (none are read yet).
    /// </summary>
    public interface IPropertiesDali207MC
    {
    }
}
