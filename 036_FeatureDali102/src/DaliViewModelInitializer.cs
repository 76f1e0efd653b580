/*
 * Validates that a generic feature view model is a Dali102ViewModelData and then fills it from
 * device properties that implement IPropertiesDali102. It mainly links the minimum and maximum
 * level ranges so that neither slider can cross the other.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureDali102;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;
using Utility;

internal static class DaliViewModelInitializer
{
	internal static void Initialize(IDeviceProperties properties, FeatureViewModel model)
	{
		if (model == null)
		{
			throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
		}
		if (!(model is Dali102ViewModelData viewModel))
		{
			throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
		}
		// If the properties are not IPropertiesDali102, the cast yields null and the model is left
		// unchanged.
		InitializeFromProperties(properties as IPropertiesDali102, viewModel);
	}

	private static void InitializeFromProperties(IPropertiesDali102 properties, Dali102ViewModelData model)
	{
		if (properties == null)
		{
			return;
		}
		int? minimumDimLevel = properties.MinimumDimLevel;
		if (minimumDimLevel.HasValue)
		{
			// MinLevel.Value must be assigned before MaxLevel.Min reads it, so the new minimum
			// becomes the lower bound of the maximum.
			int level = ConstantTable.mt(1);
			model.MinLevel.Min = (byte)Dali.LightLevelToArcPower(level);
			model.MinLevel.Max = model.MaxLevel.Value;
			model.MinLevel.Value = (byte)level;
			model.MaxLevel.Min = model.MinLevel.Value;
		}
		else
		{
			// Without a reported minimum, only the cross bounds are set: the minimum may rise to
			// the current maximum, and the maximum may fall to the current minimum.
			model.MinLevel.Max = model.MaxLevel.Value;
			model.MaxLevel.Min = model.MinLevel.Value;
		}
	}
}
