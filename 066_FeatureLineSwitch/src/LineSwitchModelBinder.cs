/*
 * Fills a LineSwitchViewModelData from the properties a device reports. The public overload checks
 * the model and narrows both arguments, and the private one applies each nullable value only when
 * it is present, so anything the device leaves out keeps its current value in the model.
 */
using System;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureLineSwitch;

/// <summary>
/// Maps from a collection of IProperties to a LineSwitch specific Device View model
/// </summary>
internal static class LineSwitchModelBinder
{
	internal static void ApplyDeviceProperties(IDeviceProperties properties, FeatureViewModel model)
	{
		if (model == null)
		{
			throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
		}

		var viewModel = model as LineSwitchViewModelData;
		if (viewModel == null)
		{
			throw new InvalidCastException(String.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
		}

		ApplyDeviceProperties(properties as IPropertiesLineSwitch, viewModel);
	}

	private static void ApplyDeviceProperties(IPropertiesLineSwitch properties, LineSwitchViewModelData model)
	{
		var featureVersion = model.FeatureVersion;
		// This version-based value is applied before the null check, so it holds even when the
		// properties are not IPropertiesLineSwitch.
		if (featureVersion > 0)
		{
			model.HasFadeValues = true;
		}
		if (properties == null)
		{
			return;
		}
		if (properties.LineSwitchHasEnabled != null)
		{
			model.HasEnabled = properties.LineSwitchHasEnabled.Value;
		}
		if (properties.LineSwitchNote1HighVoltageMaxValue != null)
		{
			model.Note1HighVoltageMaxValue = properties.LineSwitchNote1HighVoltageMaxValue.Value;
		}
		if (properties.LineSwitchShowNote2 != null)
		{
			model.ShowNote2 = properties.LineSwitchShowNote2.Value;
		}
		if (properties.LineSwitchShowFadeOptions != null)
		{
			model.HasFadeValues = properties.LineSwitchShowFadeOptions.Value;
		}
		// Version 0 models stop here, leaving HasSecondEnabled untouched.
		if (model.FeatureVersion < 1)
		{
			return;
		}
		model.HasSecondEnabled = properties.LineSwitchHasLevelTwo != null &&
		                         properties.LineSwitchHasLevelTwo.Value;
	}
}
