/*
 * Copies device-reported Touch and Dim settings into a TouchAndDimViewModelData after checking the
 * model's type and setting capability flags from the feature version. Values are copied only for
 * versions above ProtocolConstants.Get(3) and only when properties is not null.
 */
using System;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureTouchAndDim;

internal static class PropertiesMapper
{
    /// <summary>
    /// Throws ArgumentException for a null model, and InvalidCastException naming the feature id
    /// for any other view model type.
    /// </summary>
    internal static void ApplyViewModel(IDeviceProperties properties, FeatureViewModel model)
    {
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        TouchAndDimViewModelData modelAsExpectedType = model as TouchAndDimViewModelData;
        if (modelAsExpectedType == null)
        {
            throw new InvalidCastException(String.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        ApplyViewModel(properties, modelAsExpectedType);
    }

    private static void ApplyViewModel(IDeviceProperties properties, TouchAndDimViewModelData model)
    {
        // These flags are set before the early return, so they apply even when properties is null.
        if (model.FeatureVersion >= ProtocolConstants.Get(2))
        {
            model.HasIgnoreToggleLimits = true;
        }
        if (model.FeatureVersion < ProtocolConstants.Get(3))
        {
            model.HasEnabled = false;
        }
        if (properties == null || model.FeatureVersion <= ProtocolConstants.Get(3))
        {
            return;
        }
        // A direct cast, so properties must implement IPropertiesTouchAndDim at this point.
        IPropertiesTouchAndDim propertiesTouchAndDim = (IPropertiesTouchAndDim)properties;
        if (propertiesTouchAndDim.TouchDimEnabled.HasValue)
        {
            model.FeatureEnabled = propertiesTouchAndDim.TouchDimEnabled.Value;
        }
        ApplyViewModel(properties as IPropertiesTunableWhite, model);
    }

    /// <summary>
    /// With no reported TW value, the flag and the parameter reset to false; PowerOnCCT keeps its
    /// earlier value when PowerOnTc is absent.
    /// </summary>
    private static void ApplyViewModel(IPropertiesTunableWhite properties, TouchAndDimViewModelData viewModel)
    {
        if (properties.TouchDimTWEnabled.HasValue)
        {
            viewModel.HasTWEnabled = true;
            viewModel.TouchAndDimTWEnabled.Value = properties.TouchDimTWEnabled.Value;     
        }
        else
        {
            viewModel.HasTWEnabled = false;
            viewModel.TouchAndDimTWEnabled.Value = false;
        }
        if (properties.PowerOnTc.HasValue)
        {
            viewModel.PowerOnCCT.Value = properties.PowerOnTc.Value;
        }
    }
}
