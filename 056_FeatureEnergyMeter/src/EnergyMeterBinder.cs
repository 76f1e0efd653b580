/*
 * Copies device settings into an energy meter view model. The public overload checks for null and
 * for the concrete model type, then hands over to the private overload.
 */
using DeviceLayerInterface;
using FeatureEnergyMeter;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;

internal static class EnergyMeterBinder
{
  internal static void BindFeatureModel(IDeviceProperties properties, FeatureViewModel model)
  {
    {
      if (model == null)
      {
        throw (new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull));
      }
    }
    if (!(model is EnergyMeterViewModel energyMeterModel))
    {
      throw (new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId)));
    }
    BindFeatureModel(properties, energyMeterModel);
  }

  private static void BindFeatureModel(IDeviceProperties properties, EnergyMeterViewModel viewModel)
  {
    {
      // AutoResetEnergy is only overwritten when a value is present; otherwise the model keeps its
      // current value.
      if (properties != null && properties.AutoResetEnergyConsumedEnabled.HasValue)
      {
        viewModel.AutoResetEnergy = properties.AutoResetEnergyConsumedEnabled.Value;
      }
    }
    {
      // This only ever sets the flag to true, never back to false.
      if (viewModel.FeatureVersion > 1)
      {
        viewModel.HasActualPowerConsumption = true;
      }
    }
  }
}
