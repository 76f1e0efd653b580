/// <summary>
/// The rest of ViewModelLoader: the base CLO properties.
/// </summary>
internal static partial class ViewModelLoader
{
    /// <summary>
    /// Step and maximum dim level are applied by the caller; IPropertiesClo holds no other value
    /// that CLOViewModelData carries (its device-kind flags have no counterpart in the model).
    /// </summary>
    private static void ApplyBaseProperties(DeviceLayerInterface.FeatureProperties.IPropertiesClo properties, FeatureClo.CLOViewModelData model)
    {
    }
}
