/*
 * Copies device limits into a start fade up time view model and sets its starting value.
 * ApplyToViewModel checks the model's type. It then lets Validate clear HasEnabled and apply any
 * minimum, maximum and unit the properties supply. Last, it picks the initial value from the
 * resulting AstUnit.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureStartFadeUpTime;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using System;

/// <summary>
/// Applies the device properties to the start fade up time view model
/// </summary>
internal static class StartupTimeBinder
{
    internal static void ApplyToViewModel(IDeviceProperties properties, FeatureViewModel model)
    {
        if (model == null)
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        var consoleViewModel = model as AdjustableStartupTimeViewModelData;
        if (consoleViewModel == null)
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        // This runs before the value is set so that a unit read from the device decides it.
        // Properties that don't implement IPropertiesStartFadeUpTime arrive here as null.
        Validate(properties as IPropertiesStartFadeUpTime, consoleViewModel);
        consoleViewModel.AstValue.Value = (consoleViewModel.AstUnit == 0) ? ValueTable.kz(4) : 0;
    }


    private static void Validate(IPropertiesStartFadeUpTime properties, AdjustableStartupTimeViewModelData model)
    {
        model.HasEnabled = false;

        // With no matching properties, the model keeps its constructor limits and unit.
        if (properties == null)
            return;

        if (properties.MinimumAstValue != null)
        {
            model.AstValue.Min = (int)properties.MinimumAstValue;
        }

        if (properties.MaximumAstValue != null)
        {
            model.AstValue.Max = (int)properties.MaximumAstValue;
        }

        if (properties.AstUnit != null)
        {
            model.AstUnit = (int)properties.AstUnit;
        }
    }

}
