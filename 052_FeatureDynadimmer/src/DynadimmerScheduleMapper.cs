/*
 * Fills a dynadimmer view model from device properties and gives it a fixed default schedule.
 * MapViewModel checks the model, casts the properties to the dynadimmer interface and passes both
 * to CopyModelToPropertiesV7PlusV2. That method sets fixed flags and midnight offset bounds,
 * copies a few optional property values, then replaces the schedule with five preset scenes.
 */
using FeatureDynadimmer;

/// <summary>
/// Copies properties to a dynadimmer view model with a fixed default schedule
/// </summary>
internal static class DynadimmerScheduleMapper
{
	/// <summary>
	/// Copy the properties to the view model and fill in the default schedule.
	/// </summary>
	/// <param name="properties">The properties object to copy from.</param>
	/// <param name="model">The model being filled in.</param>
	internal static void MapViewModel(DeviceLayerInterface.IDeviceProperties properties,
		FeatureGenerics.ViewModel.FeatureViewModel model)
	{
		// The null check comes before the type check, so the error message there can safely read
		// model.FeatureId.
		if (model == null) {
			throw new System.ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
		}

		// Any other FeatureViewModel subtype throws InvalidCastException, with the feature id in
		// the message.
		if (!(model is DynadimmerViewModelData view)) {
		    throw new System.InvalidCastException(string.Format(
				FeatureGenerics.FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
		}

		// The as cast gives null when properties is null or lacks the dynadimmer interface; the
		// callee then skips the copy but still builds the schedule.
		CopyModelToPropertiesV7PlusV2(properties as DeviceLayerInterface.FeatureProperties.IPropertiesDynadimmer,
			view);
	}

	/// <summary>
	/// Sets the flags and offsets, copies the properties and fills in the default schedule.
	/// </summary>
	/// <param name="properties">The properties object to copy from, may be null.</param>
	/// <param name="model">The model being filled in.</param>
	private static void CopyModelToPropertiesV7PlusV2(DeviceLayerInterface.FeatureProperties.IPropertiesDynadimmer properties, DynadimmerViewModelData model)
	{
		// These values are set before the properties are read, and no property here touches them.
		model.HasFadeTime = ConstantTable.vc(1) != 0;
		model.FillStartOfGraph = ConstantTable.vc(1) != 0;
		model.MidnightOffset.Min = ConstantTable.vc(84);
		model.MidnightOffset.Max = ConstantTable.vc(85);
		// A property is copied only when it has a value; an absent one leaves the model field
		// unchanged.
		if (properties != null) {
			if (properties.ShowTimeBased.HasValue) {
				model.TimeBasedType = properties.ShowTimeBased.Value;
			}
			if (properties.ShowOverride.HasValue) {
				model.HasOverride = properties.ShowOverride.Value;
			}
			if (properties.MinimumDimLevel.HasValue) {
				model.MinDimLevel.Value = properties.MinimumDimLevel.Value;
			}
			// The scene limit comes from a constant, not from the properties, and is set only when
			// properties is non-null.
			model.MaxNumberOfScenes = ConstantTable.vc(4);
		}
		// HasEnabled is set whether or not properties were given.
		model.HasEnabled = ConstantTable.vc(1) != 0;

		// Clearing first means calling this again replaces the schedule instead of adding to it,
		// so it ends with exactly five entries.
		model.Schedule.Parameters.Clear();

		DynadimScene scheduleEntry;

		// Each scene gets constant tw-based and extended fade time values, not the model's
		// TwBasedType, and only Time and DimLevel are set.
		scheduleEntry = new DynadimScene((DeviceLayerInterface.DynadimTwBased)ConstantTable.vc(1), (DeviceLayerInterface.DynadimExtendedFadeTime)ConstantTable.vc(1));
		{
			scheduleEntry.Time.Value = new System.DateTime(ConstantTable.vc(7), ConstantTable.vc(0), ConstantTable.vc(0),
				ConstantTable.vc(26), ConstantTable.vc(1), ConstantTable.vc(1), ConstantTable.vc(1));
			scheduleEntry.DimLevel.Value = ConstantTable.vc(86);
			model.Schedule.Parameters.Add(scheduleEntry);
		}

		scheduleEntry = new DynadimScene((DeviceLayerInterface.DynadimTwBased)ConstantTable.vc(1), (DeviceLayerInterface.DynadimExtendedFadeTime)ConstantTable.vc(1));
		{
			scheduleEntry.Time.Value = new System.DateTime(ConstantTable.vc(7), ConstantTable.vc(0), ConstantTable.vc(0),
				ConstantTable.vc(34), ConstantTable.vc(1), ConstantTable.vc(1), ConstantTable.vc(1));
			scheduleEntry.DimLevel.Value = ConstantTable.vc(92);
			model.Schedule.Parameters.Add(scheduleEntry);
		}

		scheduleEntry = new DynadimScene((DeviceLayerInterface.DynadimTwBased)ConstantTable.vc(1), (DeviceLayerInterface.DynadimExtendedFadeTime)ConstantTable.vc(1));
		{
			scheduleEntry.Time.Value = new System.DateTime(ConstantTable.vc(7), ConstantTable.vc(0), ConstantTable.vc(2),
				ConstantTable.vc(0), ConstantTable.vc(1), ConstantTable.vc(1), ConstantTable.vc(1));
			scheduleEntry.DimLevel.Value = ConstantTable.vc(45);
			model.Schedule.Parameters.Add(scheduleEntry);
		}

		scheduleEntry = new DynadimScene((DeviceLayerInterface.DynadimTwBased)ConstantTable.vc(1), (DeviceLayerInterface.DynadimExtendedFadeTime)ConstantTable.vc(1));
		{
			scheduleEntry.Time.Value = new System.DateTime(ConstantTable.vc(7), ConstantTable.vc(0), ConstantTable.vc(2),
				ConstantTable.vc(6), ConstantTable.vc(44), ConstantTable.vc(1), ConstantTable.vc(1));
			scheduleEntry.DimLevel.Value = ConstantTable.vc(68);
			model.Schedule.Parameters.Add(scheduleEntry);
		}

		scheduleEntry = new DynadimScene((DeviceLayerInterface.DynadimTwBased)ConstantTable.vc(1), (DeviceLayerInterface.DynadimExtendedFadeTime)ConstantTable.vc(1));
		{
			scheduleEntry.Time.Value = new System.DateTime(ConstantTable.vc(7), ConstantTable.vc(0), ConstantTable.vc(2),
				ConstantTable.vc(4), ConstantTable.vc(44), ConstantTable.vc(1), ConstantTable.vc(1));
			scheduleEntry.DimLevel.Value = ConstantTable.vc(93);
			model.Schedule.Parameters.Add(scheduleEntry);
		}
	}
}
