using FeatureDynadimmer;

/// <summary>
/// A class that copies from properties to the view model
/// </summary>
internal static class DynadimmerMapper
{
	/// <summary>
	/// Copy properties to the view model and fill in the default schedule.
	/// </summary>
	/// <param name="properties">The properties object to copy from.</param>
	/// <param name="model">The view model to copy data to.</param>
	internal static void MapViewModel(DeviceLayerInterface.IDeviceProperties properties,
		FeatureGenerics.ViewModel.FeatureViewModel model)
	{
		// A null model is rejected with ArgumentException rather than ArgumentNullException, so
		// callers catching by type must expect the base exception.
		if (model == null) {
			throw new System.ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
		}

		if (!(model is DynadimmerViewModelData view)) {
			throw new System.InvalidCastException(string.Format(
				FeatureGenerics.FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
		}

		// The fixed flags are set first so that reported properties can overwrite them afterwards;
		// swapping these two calls would let the fixed flags override device values.
		CopyPropertiesToModelV7PlusV2(view);
		// An "as" cast yields null for properties of another type; the copy is then skipped, but
		// the default schedule is still filled in.
		CopyPropertiesToModelV7PlusV2(properties as DeviceLayerInterface.FeatureProperties.IPropertiesDynadimmer, view);
	}

	/// <summary>
	/// Set the override, fade time, CCT power and graph fill flags.
	/// </summary>
	/// <param name="model">The model to set the flags on.</param>
	private static void CopyPropertiesToModelV7PlusV2(DynadimmerViewModelData model)
	{
		if (model.FeatureVersion >= ConstantTable.vc(2))
		{
			model.HasOverride = ConstantTable.vc(0) != 0;
		}

		model.HasFadeTime = ConstantTable.vc(0) != 0;

		// This reads TwBasedType before the reported value is copied in, so it tests the model's
		// earlier type.
		if ((int)model.TwBasedType == ConstantTable.vc(0))
		{
			model.HasCctPower = ConstantTable.vc(0) != 0;
		}

		model.FillStartOfGraph = ConstantTable.vc(0) != 0;
	}

   /// <summary>
	/// Copies the properties to the model and fills in the default schedule
	/// </summary>
	/// <param name="properties">The properties object to copy from, may be null.</param>
	/// <param name="model">The view model to copy data to.</param>
	private static void CopyPropertiesToModelV7PlusV2(DeviceLayerInterface.FeatureProperties.IPropertiesDynadimmer properties, DynadimmerViewModelData model)
	{
		// Only values the device actually reports (HasValue) replace model values; absent ones
		// keep whatever the model already holds.
		if (properties != null)
		{
			if (properties.ShowFadeTime.HasValue)
			{
				model.HasFadeTime = properties.ShowFadeTime.Value;
			}
			if (properties.ShowExtendedFadetime.HasValue)
			{
				model.HasExtendedFadeTime = properties.ShowExtendedFadetime.Value;
			}
			if (properties.ShowTwBased.HasValue)
			{
				model.TwBasedType = properties.ShowTwBased.Value;
			}
			if (properties.ShowTimeBased.HasValue)
			{
				model.TimeBasedType = properties.ShowTimeBased.Value;
			}
			if (properties.ShowOverride.HasValue)
			{
				model.HasOverride = properties.ShowOverride.Value;
			}
			if (properties.DynadimMaxNumberOfScenes.HasValue)
			{
				model.MaxNumberOfScenes = properties.DynadimMaxNumberOfScenes.Value;
			}
			if (properties.MinimumDimLevel.HasValue)
			{
				model.MinDimLevel.Value = properties.MinimumDimLevel.Value;
			}
			if (properties.ClipToMinDimLevel.HasValue)
			{
				model.ClipToMinDimLevel = properties.ClipToMinDimLevel.Value;
			}
		}

		// The schedule is rebuilt on every call; clearing first keeps repeated mapping from adding
		// duplicate entries.
		model.Schedule.Parameters.Clear();

		DynadimScene scheduleEntry;
		// Entries are built after the properties copy, so they use the reported TwBasedType and
		// extended fade time setting.
		scheduleEntry = new DynadimScene(model.TwBasedType, model.HasExtendedFadeTime);
		{
			scheduleEntry.Time.Value = new System.DateTime(ConstantTable.vc(7), ConstantTable.vc(0), ConstantTable.vc(2),
				ConstantTable.vc(1), ConstantTable.vc(1), ConstantTable.vc(1), ConstantTable.vc(1));
			// This relies on MinDimLevel having been copied above; with clipping on, the first
			// entry starts at the minimum level.
			scheduleEntry.DimLevel.Value = model.ClipToMinDimLevel ? model.MinDimLevel.Value : ConstantTable.vc(0);
			scheduleEntry.FadeTime.Value = ConstantTable.vc(91);
			// CctPower is set only for this TwBasedType and is otherwise left at the scene's own
			// default.
			if ((int)model.TwBasedType == ConstantTable.vc(0))
			{
				scheduleEntry.CctPower.Value = -1;
			}
			model.Schedule.Parameters.Add(scheduleEntry);
		}

		scheduleEntry = new DynadimScene(model.TwBasedType, model.HasExtendedFadeTime);
		{
			scheduleEntry.Time.Value = new System.DateTime(ConstantTable.vc(7), ConstantTable.vc(0), ConstantTable.vc(2),
				ConstantTable.vc(13), ConstantTable.vc(1), ConstantTable.vc(1), ConstantTable.vc(1));
			scheduleEntry.DimLevel.Value = ConstantTable.vc(86);
			scheduleEntry.FadeTime.Value = ConstantTable.vc(91);
			if ((int)model.TwBasedType == ConstantTable.vc(0))
			{
				scheduleEntry.CctPower.Value = -1;
			}
			model.Schedule.Parameters.Add(scheduleEntry);
		}
	}
}
