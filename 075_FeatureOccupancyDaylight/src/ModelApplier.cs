/*
 * Checks a feature model's type, throwing InvalidCastException that names its FeatureId, then
 * flags whether it carries version 2 values.
 */
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureOccupancyDaylight;

internal static class ModelApplier
{
    internal static void ApplyViewModel(IDeviceProperties properties, FeatureViewModel model)
    {
        var viewModel = model as OccupancyDaylightViewModel;

        if (viewModel == null)
        {
            throw new System.InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }
        ApplyViewModel(viewModel);
    }
    private static void ApplyViewModel(OccupancyDaylightViewModelData model)
    {
        // FeatureVersion 1 gives false; 2 or more gives true.
        model.HasScriptV2Values = model.FeatureVersion > 1;
    }
}
