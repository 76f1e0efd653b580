using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;
using FeatureMinDimLevel1To10V;
using System;
using System.Collections.Generic;
using System.Linq;


internal static class MinDimLevelFeatureBinder
{
	/// <summary>
	/// Rejects a null model with ArgumentException and a model of another feature type with
	/// InvalidCastException. A null or non-matching properties object is not an error: the casts
	/// below yield null and the model keeps its version defaults and the default curve list.
	/// </summary>
	internal static void ApplyDeviceProperties(DeviceLayerInterface.IDeviceProperties properties, FeatureGenerics.ViewModel.FeatureViewModel model)
	{
		bool modelMissing = model == null;
		if (modelMissing)
		{
			throw new global::System.ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
		}
		// The model must be the 1–10 V view-model type, because the fields filled below exist only
		// there.
		MinDimLevel1To10VViewModelData minDimLevel1To10VViewModelData = model as MinDimLevel1To10VViewModelData;
		MinDimLevel1To10VViewModelData minDimModel = minDimLevel1To10VViewModelData;
		bool wrongModelType = minDimModel == null;
		if (wrongModelType)
		{
			throw new global::System.InvalidCastException(global::System.String.Format(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
		}
		MinDimLevelFeatureBinder.ApplyProperties(properties as IPropertiesMinDimLevel1To10V, minDimModel);
		MinDimLevelFeatureBinder.ApplyCurves(properties as IPropertiesMinDimLevel1To10V, minDimModel);
	}

	private static void ApplyProperties(IPropertiesMinDimLevel1To10V properties, MinDimLevel1To10VViewModelData model)
	{
		// Defaults go in first so that any value the device reports overwrites them; reported
		// values are applied after, never before, or the version defaults would win.
		MinDimLevelFeatureBinder.ApplyVersionDefaults(model);
		bool noProperties = properties == null;
		if (!noProperties)
		{
			int? minDimLvl1To10VMin = properties.MinDimLvl1To10VMin;
			bool hasMinimum = minDimLvl1To10VMin != null;
			if (hasMinimum)
			{
				MinDimLevel1To10VViewModelData minDimLevel1To10VViewModelData = model;
				// The reported minimum sets the stored original, the slider's lower bound and its
				// starting value together, so the slider opens at its lowest allowed position.
				int? minimum = properties.MinDimLvl1To10VMin;
				minDimLevel1To10VViewModelData.OriginalMinDimLevel = minimum.Value;
				model.LightLevel.Min = properties.MinDimLvl1To10VMin.Value;
				model.LightLevel.Value = properties.MinDimLvl1To10VMin.Value;
			}
			int? minDimLvl1To10VMax = properties.MinDimLvl1To10VMax;
			bool hasMaximum = minDimLvl1To10VMax != null;
			if (hasMaximum)
			{
				model.LightLevel.Max = properties.MinDimLvl1To10VMax.Value;
			}
			bool? minDimLvl1To10VCurveSelection = properties.MinDimLvl1To10VCurveSelection;
			bool hasCurveSelection = minDimLvl1To10VCurveSelection != null;
			if (hasCurveSelection)
			{
				MinDimLevel1To10VViewModelData minDimLevel1To10VViewModelData2 = model;
				bool? value = properties.MinDimLvl1To10VCurveSelection;
				minDimLevel1To10VViewModelData2.HasCurveSelection = value.Value;
			}
			// The reported dim-to-off flag is read only from version 11; below that it keeps
			// whatever the version defaults set, and ApplyVersionDefaults turns it on from version
			// 10.
			bool supportsDimToOff = model.FeatureVersion >= 11;
			if (supportsDimToOff)
			{
				bool? hasDimToOff = properties.HasDimToOff;
				bool dimToOffKnown = hasDimToOff != null;
				if (dimToOffKnown)
				{
					MinDimLevel1To10VViewModelData minDimLevel1To10VViewModelData3 = model;
					bool? value = properties.HasDimToOff;
					minDimLevel1To10VViewModelData3.HasDimToOff = value.Value;
				}
			}
			bool? minDimLvl1To10VHasEnabled = properties.MinDimLvl1To10VHasEnabled;
			bool enabledKnown = minDimLvl1To10VHasEnabled != null;
			if (enabledKnown)
			{
				MinDimLevel1To10VViewModelData minDimLevel1To10VViewModelData4 = model;
				bool? value = properties.MinDimLvl1To10VHasEnabled;
				minDimLevel1To10VViewModelData4.HasEnabled = value.Value;
			}
			bool? hasDimOffEnabled = properties.HasDimOffEnabled;
			bool dimOffEnabledKnown = hasDimOffEnabled != null;
			if (dimOffEnabledKnown)
			{
				MinDimLevel1To10VViewModelData minDimLevel1To10VViewModelData5 = model;
				bool? value = properties.HasDimOffEnabled;
				minDimLevel1To10VViewModelData5.HasDimOffEnabled = value.Value;
				// The toggle's starting value follows the reported capability, so a device that
				// reports the flag as false starts with dim-to-off unchecked.
				model.EnabledDimToOff.Value = model.HasDimOffEnabled;
			}
			bool? hasDimOffThreshold = properties.HasDimOffThreshold;
			bool dimOffThresholdKnown = hasDimOffThreshold != null;
			if (dimOffThresholdKnown)
			{
				MinDimLevel1To10VViewModelData minDimLevel1To10VViewModelData6 = model;
				bool? value = properties.HasDimOffThreshold;
				minDimLevel1To10VViewModelData6.HasDimOffThreshold = value.Value;
			}
			bool? hasFastFade = properties.HasFastFade;
			bool fastFadeKnown = hasFastFade != null;
			if (fastFadeKnown)
			{
				MinDimLevel1To10VViewModelData minDimLevel1To10VViewModelData7 = model;
				bool? value = properties.HasFastFade;
				minDimLevel1To10VViewModelData7.HasFastFade = value.Value;
			}
			bool? hasFadeOnFadeOff = properties.HasFadeOnFadeOff;
			bool fadeOnFadeOffKnown = hasFadeOnFadeOff != null;
			if (fadeOnFadeOffKnown)
			{
				MinDimLevel1To10VViewModelData minDimLevel1To10VViewModelData8 = model;
				bool? value = properties.HasFadeOnFadeOff;
				minDimLevel1To10VViewModelData8.HasFadeOnFadeOff = value.Value;
			}
			// Current-level limits and the default level are read only for version 8 and later,
			// and only when the device also reports a current level; minimum, maximum and default
			// are ignored otherwise.
			bool supportsCurrentLevel = model.FeatureVersion >= 8;
			if (supportsCurrentLevel)
			{
				int? hasMinDimCurrentLevel = properties.HasMinDimCurrentLevel;
				bool currentLevelKnown = hasMinDimCurrentLevel != null;
				if (currentLevelKnown)
				{
					MinDimLevel1To10VViewModelData minDimLevel1To10VViewModelData9 = model;
					int? currentLevel = properties.HasMinDimCurrentLevel;
					minDimLevel1To10VViewModelData9.HasMinDimCurrentLevel = currentLevel.Value;
					int? minimumCurrentLevel = properties.HasMinimumMinDimCurrentLevel;
					bool minimumCurrentLevelKnown = minimumCurrentLevel != null;
					if (minimumCurrentLevelKnown)
					{
						MinDimLevel1To10VViewModelData minDimLevel1To10VViewModelData10 = model;
						int? minimumValue = properties.HasMinimumMinDimCurrentLevel;
						minDimLevel1To10VViewModelData10.MinimumMinDimCurrentLevel = minimumValue.Value;
					}
					int? hasMaximumMinDimCurrentLevel = properties.HasMaximumMinDimCurrentLevel;
					bool maximumCurrentLevelKnown = hasMaximumMinDimCurrentLevel != null;
					if (maximumCurrentLevelKnown)
					{
						MinDimLevel1To10VViewModelData minDimLevel1To10VViewModelData11 = model;
						int? maximumValue = properties.HasMaximumMinDimCurrentLevel;
						minDimLevel1To10VViewModelData11.MaximumMinDimCurrentLevel = maximumValue.Value;
					}
					int? hasDefaultDimCurrentLevel = properties.HasDefaultDimCurrentLevel;
					bool defaultCurrentLevelKnown = hasDefaultDimCurrentLevel != null;
					if (defaultCurrentLevelKnown)
					{
						Parameter<int> minDimCurrentLevel = model.MinDimCurrentLevel;
						int? defaultValue = properties.HasDefaultDimCurrentLevel;
						minDimCurrentLevel.Value = defaultValue.Value;
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds the selectable dimming-curve list, keyed by the curve code, and picks the first entry
	/// as the current selection.
	/// </summary>
	private static void ApplyCurves(IPropertiesMinDimLevel1To10V properties, MinDimLevel1To10VViewModelData model)
	{
		Dictionary<byte, string> dictionary = new Dictionary<byte, string>();
		bool hasProperties = properties != null;
		if (hasProperties)
		{
			// A duplicate key would make Dictionary.Add throw, so each curve code here must stay
			// distinct.
			MinDimLevelFeatureBinder.AddCurvedCurve(properties, dictionary, 9);
			MinDimLevelFeatureBinder.AddLinear1To8VCurve(properties, dictionary, 7);
			MinDimLevelFeatureBinder.AddLinear1To9VCurve(properties, dictionary, 13);
			MinDimLevelFeatureBinder.AddLog1To8VCurve(properties, dictionary, 14);
			// Reversed curves are offered only from feature version 11, whether reported or
			// defaulted.
			bool supportsReversedCurves = model.FeatureVersion >= 11;
			if (supportsReversedCurves)
			{
				MinDimLevelFeatureBinder.AddReversedLinear1To9VCurve(properties, dictionary, 10);
				MinDimLevelFeatureBinder.AddReversedLinear0To5VCurve(properties, dictionary, 11);
			}
		}
		// Fallback runs only when no curve was reported selectable, including when properties is
		// null; a device reporting even one selectable curve gets just its own list, without
		// defaults.
		bool noCurves = dictionary.Count == 0;
		if (noCurves)
		{
			dictionary.Add(9, FeatureMinDimLevel1To10V.Strings.CurvedCurveName);
			dictionary.Add(7, FeatureMinDimLevel1To10V.Strings.Linear1To8VCurveName);
			dictionary.Add(13, FeatureMinDimLevel1To10V.Strings.Linear1To9VCurveName);
			dictionary.Add(14, FeatureMinDimLevel1To10V.Strings.Log1To8VCurveName);
			bool supportsReversedDefaults = model.FeatureVersion >= 11;
			if (supportsReversedDefaults)
			{
				dictionary.Add(10, FeatureMinDimLevel1To10V.Strings.ReversedLinear1To9VCurveName);
				dictionary.Add(11, FeatureMinDimLevel1To10V.Strings.ReversedLinear0To5VCurveName);
			}
		}
		// First() cannot throw here: the dictionary always holds at least the four default curves
		// when nothing was reported, so the first inserted curve becomes the selection; insertion
		// order (curved, linear 1-8 V, linear 1-9 V, log 1-8 V, then reversed) decides which one
		// that is.
		model.CurveSelection.Value = dictionary.First<KeyValuePair<byte, string>>().Key;
		model.AvailableCurves = dictionary;
	}

	/// <summary>
	/// Adds the curve only when the device reports it as selectable; a missing flag is treated the
	/// same as false.
	/// </summary>
	private static void AddCurvedCurve(IPropertiesMinDimLevel1To10V properties, Dictionary<byte, string> curves, byte index)
	{
		bool? minDimLvl1To10VCurvedSelectable = properties.MinDimLvl1To10VCurvedSelectable;
		bool known = minDimLvl1To10VCurvedSelectable != null;
		if (known)
		{
			bool? selectable = properties.MinDimLvl1To10VCurvedSelectable;
			bool isSelectable = selectable.Value;
			if (isSelectable)
			{
				curves.Add(index, FeatureMinDimLevel1To10V.Strings.CurvedCurveName);
			}
		}
	}

	private static void AddLinear1To8VCurve(IPropertiesMinDimLevel1To10V properties, Dictionary<byte, string> curves, byte index)
	{
		bool? minDimLvl1To8VLinearSelectable = properties.MinDimLvl1To8VLinearSelectable;
		bool known = minDimLvl1To8VLinearSelectable != null;
		if (known)
		{
			bool? selectable = properties.MinDimLvl1To8VLinearSelectable;
			bool isSelectable = selectable.Value;
			if (isSelectable)
			{
				curves.Add(index, FeatureMinDimLevel1To10V.Strings.Linear1To8VCurveName);
			}
		}
	}

	private static void AddLinear1To9VCurve(IPropertiesMinDimLevel1To10V properties, Dictionary<byte, string> curves, byte index)
	{
		bool? minDimLvl1To9VLinearSelectable = properties.MinDimLvl1To9VLinearSelectable;
		bool known = minDimLvl1To9VLinearSelectable != null;
		if (known)
		{
			bool? selectable = properties.MinDimLvl1To9VLinearSelectable;
			bool isSelectable = selectable.Value;
			if (isSelectable)
			{
				curves.Add(index, FeatureMinDimLevel1To10V.Strings.Linear1To9VCurveName);
			}
		}
	}

	private static void AddLog1To8VCurve(IPropertiesMinDimLevel1To10V properties, Dictionary<byte, string> curves, byte index)
	{
		bool? minDimLvl1To8VLogSelectable = properties.MinDimLvl1To8VLogSelectable;
		bool known = minDimLvl1To8VLogSelectable != null;
		if (known)
		{
			bool? selectable = properties.MinDimLvl1To8VLogSelectable;
			bool isSelectable = selectable.Value;
			if (isSelectable)
			{
				curves.Add(index, FeatureMinDimLevel1To10V.Strings.Log1To8VCurveName);
			}
		}
	}

	private static void AddReversedLinear1To9VCurve(IPropertiesMinDimLevel1To10V properties, Dictionary<byte, string> curves, byte index)
	{
		bool? minDimLvl1To9VReversedLinearSelectable = properties.MinDimLvl1To9VReversedLinearSelectable;
		bool known = minDimLvl1To9VReversedLinearSelectable != null;
		if (known)
		{
			bool? selectable = properties.MinDimLvl1To9VReversedLinearSelectable;
			bool isSelectable = selectable.Value;
			if (isSelectable)
			{
				curves.Add(index, FeatureMinDimLevel1To10V.Strings.ReversedLinear1To9VCurveName);
			}
		}
	}

	private static void AddReversedLinear0To5VCurve(IPropertiesMinDimLevel1To10V properties, Dictionary<byte, string> curves, byte index)
	{
		bool? minDimLvl0To5VReversedLinearSelectable = properties.MinDimLvl0To5VReversedLinearSelectable;
		bool known = minDimLvl0To5VReversedLinearSelectable != null;
		if (known)
		{
			bool? selectable = properties.MinDimLvl0To5VReversedLinearSelectable;
			bool isSelectable = selectable.Value;
			if (isSelectable)
			{
				curves.Add(index, FeatureMinDimLevel1To10V.Strings.ReversedLinear0To5VCurveName);
			}
		}
	}

	/// <summary>
	/// Turns on capabilities by feature version before anything reported is applied. The thresholds
	/// are not in ascending order of use, so each check stands alone; for example version 12 gets
	/// enabled, feature on, dim-to-off, fade on/off, fast fade and current level 7, but not dim-off
	/// enabled or threshold.
	/// </summary>
	private static void ApplyVersionDefaults(MinDimLevel1To10VViewModelData model)
	{
		bool supportsEnabled = model.FeatureVersion >= 7;
		if (supportsEnabled)
		{
			model.HasEnabled = true;
		}
		bool enabledByDefault = model.FeatureVersion >= 9;
		if (enabledByDefault)
		{
			model.FeatureEnabled = true;
		}
		bool supportsDimToOff = model.FeatureVersion >= 10;
		if (supportsDimToOff)
		{
			model.HasDimToOff = true;
		}
		bool supportsFastFade = model.FeatureVersion >= 12;
		if (supportsFastFade)
		{
			model.HasFastFade = true;
		}
		bool supportsDimOffEnabled = model.FeatureVersion >= 13;
		if (supportsDimOffEnabled)
		{
			model.HasDimOffEnabled = true;
		}
		bool supportsDimOffThreshold = model.FeatureVersion >= 14;
		if (supportsDimOffThreshold)
		{
			model.HasDimOffThreshold = true;
		}
		bool supportsFadeOnFadeOff = model.FeatureVersion >= 11;
		if (supportsFadeOnFadeOff)
		{
			model.HasFadeOnFadeOff = true;
		}
		bool supportsCurrentLevel = model.FeatureVersion >= 8;
		if (supportsCurrentLevel)
		{
			// Version 8 and later start with a current level of 7 until the device reports one.
			model.HasMinDimCurrentLevel = 7;
		}
	}
}
