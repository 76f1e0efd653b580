using System;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureInterfaceSelection;

/// <summary>
/// Sets the interfaces the device supports on the interface selection view model.
/// </summary>
internal static class FeatureViewModelInitializer
{
    internal static void ApplyViewModel(IDeviceProperties properties, FeatureViewModel model)
    {
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        var viewModel = model as InterfaceSelectionViewModelData;
        if (viewModel == null)
        {
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        var interfaceProperties = properties as IPropertiesInterfaceSelection;
        if (interfaceProperties == null)
        {
            return;
        }

        viewModel.HasAmpDim = interfaceProperties.SupportsAmpDim ?? false;
        viewModel.Has1To10V = interfaceProperties.SupportsMinDimLevel ?? false;
        viewModel.HasLineSwitch = interfaceProperties.SupportsLineSwitch ?? false;
    }
}
