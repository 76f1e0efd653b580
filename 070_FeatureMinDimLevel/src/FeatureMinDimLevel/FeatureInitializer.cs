using System;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureMinDimLevel;

/// <summary>
/// Sets up the minimum dim level view model from the device properties: a minimum dim level the
/// device gives becomes the value's lower limit, and the data handler then skips reading the
/// physical minimum.
/// </summary>
internal static class FeatureInitializer
{
    internal static void InitializeViewModel(IDeviceProperties properties, FeatureViewModel model)
    {
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        MinDimLevelViewModelData viewModel = model as MinDimLevelViewModelData;

        if (viewModel == null)
        {
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        var minDimLevelProperties = properties as IPropertiesMinDimLevel;
        viewModel.HadDeviceParameter = minDimLevelProperties != null && minDimLevelProperties.MinimumDimLevel.HasValue;
        if (viewModel.HadDeviceParameter)
        {
            viewModel.MinDimLevelValue.Min = minDimLevelProperties.MinimumDimLevel.Value;
        }
    }
}
