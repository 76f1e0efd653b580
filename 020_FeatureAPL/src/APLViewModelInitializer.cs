/*
 * Fills an APL view model's current limits and starting value from device properties. The public
 * entry point rejects a null model or one that is not APLViewModelData. It then passes the
 * properties, cast to IPropertiesAPL, to a private overload that copies each present value onto
 * the APLValue parameter.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using DeviceLayerInterface.FeatureProperties.Interfaces;
using FeatureAPL;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;
using System;

internal static class APLViewModelInitializer
{
    internal static void InitializeFromProperties(IDeviceProperties properties, FeatureGenerics.ViewModel.FeatureViewModel model)
    {
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        APLViewModelData aplModel = model as APLViewModelData;

        if (aplModel == null)
        {
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        // If the properties do not implement IPropertiesAPL, the cast yields null and the model
        // keeps the defaults set by its constructor.
        InitializeFromProperties(properties as IPropertiesAPL, aplModel);
    }


    private static void InitializeFromProperties(IPropertiesAPL properties, APLViewModelData model)
    {
        if (properties != null)
        {
            // Each device value is applied only when present, so a missing maximum, minimum or
            // default leaves that part of the parameter unchanged.
            if (properties.APLMaxPower != null)
            {
                model.APLValue.Max = properties.APLMaxPower.Value;
            }

            if (properties.APLMinPower != null)
            {
                model.APLValue.Min = properties.APLMinPower.Value;
            }

            if (properties.APLDefaultValue != null)
            {
                model.APLValue.Value = properties.APLDefaultValue.Value;
            }
        }
    }  
}
