/*
 * Fills a min-dim-level view model from a device's property set. ApplyDeviceProperties checks the
 * model's type, then runs ApplyProperties and then ApplyCurves, passing the properties cast to
 * IPropertiesMinDimLevel1To10V, so a property set of any other type arrives as null.
 * ApplyProperties first sets flags from the model's FeatureVersion, then overwrites them with
 * whatever values the device reports. ApplyCurves builds the selectable curve list, keyed by byte
 * index, from the device's selectable flags and makes its first entry the current selection.
 */
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;
using FeatureMinDimLevel1To10V;
using System;
using System.Collections.Generic;
using System.Linq;


internal static class MinDimLevelFeatureBinder
{
	/// <summary>
	/// A null model raises ArgumentException, and a model of another type raises
	/// InvalidCastException carrying its FeatureId. Null or non-matching properties are accepted
	/// and leave only the version defaults and the fallback curve list.
	/// </summary>
	internal static void ApplyDeviceProperties(DeviceLayerInterface.IDeviceProperties properties, FeatureGenerics.ViewModel.FeatureViewModel model)
	{
		if (model == null)
		{
			throw new global::System.ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
		}
		MinDimLevel1To10VViewModelData minDimModel = model as MinDimLevel1To10VViewModelData;
		if (minDimModel == null)
		{
			throw new global::System.InvalidCastException(global::System.String.Format(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
		}
		MinDimLevelFeatureBinder.ApplyProperties(properties as IPropertiesMinDimLevel1To10V, minDimModel);
		MinDimLevelFeatureBinder.ApplyCurves(properties as IPropertiesMinDimLevel1To10V, minDimModel);
	}

	private static void ApplyProperties(IPropertiesMinDimLevel1To10V properties, MinDimLevel1To10VViewModelData model)
	{
		// Defaults run first so that any value the device reports afterwards wins; a device flag
		// left null keeps its version default.
		MinDimLevelFeatureBinder.ApplyVersionDefaults(model);
		if (properties != null)
		{
			if (properties.MinDimLvl1To10VMin != null)
			{
				model.OriginalMinDimLevel = properties.MinDimLvl1To10VMin.Value;
				model.LightLevel.Min = properties.MinDimLvl1To10VMin.Value;
				model.LightLevel.Value = properties.MinDimLvl1To10VMin.Value;
			}
			if (properties.MinDimLvl1To10VMax != null)
			{
				model.LightLevel.Max = properties.MinDimLvl1To10VMax.Value;
			}
			if (properties.MinDimLvl1To10VCurveSelection != null)
			{
				model.HasCurveSelection = properties.MinDimLvl1To10VCurveSelection.Value;
			}
			// Below version 11 the device's HasDimToOff is ignored, so a version-10 model keeps
			// the true set by ApplyVersionDefaults.
			if (model.FeatureVersion >= 11)
			{
				if (properties.HasDimToOff != null)
				{
					model.HasDimToOff = properties.HasDimToOff.Value;
				}
			}
			if (properties.MinDimLvl1To10VHasEnabled != null)
			{
				model.HasEnabled = properties.MinDimLvl1To10VHasEnabled.Value;
			}
			if (properties.HasDimOffEnabled != null)
			{
				model.HasDimOffEnabled = properties.HasDimOffEnabled.Value;
				// The dim-to-off toggle starts in the same state as the reported flag.
				model.EnabledDimToOff.Value = model.HasDimOffEnabled;
			}
			if (properties.HasDimOffThreshold != null)
			{
				model.HasDimOffThreshold = properties.HasDimOffThreshold.Value;
			}
			if (properties.HasFastFade != null)
			{
				model.HasFastFade = properties.HasFastFade.Value;
			}
			if (properties.HasFadeOnFadeOff != null)
			{
				model.HasFadeOnFadeOff = properties.HasFadeOnFadeOff.Value;
			}
			// The minimum, maximum and default current levels are read only when the device also
			// reports HasMinDimCurrentLevel; without it they are skipped even if present.
			if (model.FeatureVersion >= 8)
			{
				if (properties.HasMinDimCurrentLevel != null)
				{
					model.HasMinDimCurrentLevel = properties.HasMinDimCurrentLevel.Value;
					if (properties.HasMinimumMinDimCurrentLevel != null)
					{
						model.MinimumMinDimCurrentLevel = properties.HasMinimumMinDimCurrentLevel.Value;
					}
					if (properties.HasMaximumMinDimCurrentLevel != null)
					{
						model.MaximumMinDimCurrentLevel = properties.HasMaximumMinDimCurrentLevel.Value;
					}
					if (properties.HasDefaultDimCurrentLevel != null)
					{
						model.MinDimCurrentLevel.Value = properties.HasDefaultDimCurrentLevel.Value;
					}
				}
			}
		}
	}

	private static void ApplyCurves(IPropertiesMinDimLevel1To10V properties, MinDimLevel1To10VViewModelData model)
	{
		// Keys are the curve indices passed to the Add helpers; Dictionary.Add throws on a
		// repeated key, so each index used here must stay distinct.
		Dictionary<byte, string> dictionary = new Dictionary<byte, string>();
		if (properties != null)
		{
			MinDimLevelFeatureBinder.AddCurvedCurve(properties, dictionary, 9);
			MinDimLevelFeatureBinder.AddLinear1To8VCurve(properties, dictionary, 7);
			MinDimLevelFeatureBinder.AddLinear1To9VCurve(properties, dictionary, 13);
			MinDimLevelFeatureBinder.AddLog1To8VCurve(properties, dictionary, 14);
			// Only version 11 and later offer the two reversed curves.
			if (model.FeatureVersion >= 11)
			{
				MinDimLevelFeatureBinder.AddReversedLinear1To9VCurve(properties, dictionary, 10);
				MinDimLevelFeatureBinder.AddReversedLinear0To5VCurve(properties, dictionary, 11);
			}
		}
		// Reached when there are no properties or the device marks no curve selectable; every
		// curve for the version is then offered, e.g. four for version 10 and six for version 11.
		if (dictionary.Count == 0)
		{
			dictionary.Add(9, FeatureMinDimLevel1To10V.Strings.CurvedCurveName);
			dictionary.Add(7, FeatureMinDimLevel1To10V.Strings.Linear1To8VCurveName);
			dictionary.Add(13, FeatureMinDimLevel1To10V.Strings.Linear1To9VCurveName);
			dictionary.Add(14, FeatureMinDimLevel1To10V.Strings.Log1To8VCurveName);
			if (model.FeatureVersion >= 11)
			{
				dictionary.Add(10, FeatureMinDimLevel1To10V.Strings.ReversedLinear1To9VCurveName);
				dictionary.Add(11, FeatureMinDimLevel1To10V.Strings.ReversedLinear0To5VCurveName);
			}
		}
		// The dictionary cannot be empty here, since the fallback adds at least four entries. With
		// only additions made, the first key enumerated is the first one added, e.g. 9 in the
		// fallback list.
		model.CurveSelection.Value = dictionary.First<KeyValuePair<byte, string>>().Key;
		model.AvailableCurves = dictionary;
	}

	/// <summary>
	/// Each Add helper adds its curve under the given index only when the device's selectable flag
	/// is present and true; a null or false flag adds nothing.
	/// </summary>
	private static void AddCurvedCurve(IPropertiesMinDimLevel1To10V properties, Dictionary<byte, string> curves, byte index)
	{
		if (properties.MinDimLvl1To10VCurvedSelectable != null)
		{
			if (properties.MinDimLvl1To10VCurvedSelectable.Value)
			{
				curves.Add(index, FeatureMinDimLevel1To10V.Strings.CurvedCurveName);
			}
		}
	}

	private static void AddLinear1To8VCurve(IPropertiesMinDimLevel1To10V properties, Dictionary<byte, string> curves, byte index)
	{
		if (properties.MinDimLvl1To8VLinearSelectable != null)
		{
			if (properties.MinDimLvl1To8VLinearSelectable.Value)
			{
				curves.Add(index, FeatureMinDimLevel1To10V.Strings.Linear1To8VCurveName);
			}
		}
	}

	private static void AddLinear1To9VCurve(IPropertiesMinDimLevel1To10V properties, Dictionary<byte, string> curves, byte index)
	{
		if (properties.MinDimLvl1To9VLinearSelectable != null)
		{
			if (properties.MinDimLvl1To9VLinearSelectable.Value)
			{
				curves.Add(index, FeatureMinDimLevel1To10V.Strings.Linear1To9VCurveName);
			}
		}
	}

	private static void AddLog1To8VCurve(IPropertiesMinDimLevel1To10V properties, Dictionary<byte, string> curves, byte index)
	{
		if (properties.MinDimLvl1To8VLogSelectable != null)
		{
			if (properties.MinDimLvl1To8VLogSelectable.Value)
			{
				curves.Add(index, FeatureMinDimLevel1To10V.Strings.Log1To8VCurveName);
			}
		}
	}

	private static void AddReversedLinear1To9VCurve(IPropertiesMinDimLevel1To10V properties, Dictionary<byte, string> curves, byte index)
	{
		if (properties.MinDimLvl1To9VReversedLinearSelectable != null)
		{
			if (properties.MinDimLvl1To9VReversedLinearSelectable.Value)
			{
				curves.Add(index, FeatureMinDimLevel1To10V.Strings.ReversedLinear1To9VCurveName);
			}
		}
	}

	private static void AddReversedLinear0To5VCurve(IPropertiesMinDimLevel1To10V properties, Dictionary<byte, string> curves, byte index)
	{
		if (properties.MinDimLvl0To5VReversedLinearSelectable != null)
		{
			if (properties.MinDimLvl0To5VReversedLinearSelectable.Value)
			{
				curves.Add(index, FeatureMinDimLevel1To10V.Strings.ReversedLinear0To5VCurveName);
			}
		}
	}

	/// <summary>
	/// Switches features on by version threshold alone. Each check is independent, so version 14
	/// gets all of them and version 7 only HasEnabled. From version 8 on, HasMinDimCurrentLevel is
	/// set to the number 7, which a value reported by the device later replaces.
	/// </summary>
	private static void ApplyVersionDefaults(MinDimLevel1To10VViewModelData model)
	{
		if (model.FeatureVersion >= 7)
		{
			model.HasEnabled = true;
		}
		if (model.FeatureVersion >= 9)
		{
			model.FeatureEnabled = true;
		}
		if (model.FeatureVersion >= 10)
		{
			model.HasDimToOff = true;
		}
		if (model.FeatureVersion >= 12)
		{
			model.HasFastFade = true;
		}
		if (model.FeatureVersion >= 13)
		{
			model.HasDimOffEnabled = true;
		}
		if (model.FeatureVersion >= 14)
		{
			model.HasDimOffThreshold = true;
		}
		if (model.FeatureVersion >= 11)
		{
			model.HasFadeOnFadeOff = true;
		}
		if (model.FeatureVersion >= 8)
		{
			model.HasMinDimCurrentLevel = 7;
		}
	}
}
