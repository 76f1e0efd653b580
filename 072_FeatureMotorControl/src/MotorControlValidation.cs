/*
 * Checks a motor-control view model's tilt, pan and zoom settings in two separate passes.
 * ValidateSpeedLimits only flags problems: it marks range or speed pairs whose minimum exceeds the
 * maximum, and current speeds outside the speed pair, by setting messages and statuses but never
 * values. ValidateRangeLimits instead overwrites a range pair and its full-range steps with fixed
 * table values when the range leaves its bounds or is inverted. Both take the base
 * FeatureViewModel and cast it, so their signature matches ViewModelValidator's ValidateModel and
 * CorrectModel delegates. Neither method clears a status it did not set.
 */
using System;

using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureMotorControl;

internal static class MotorControlValidation
{
	#region public methods

	/// <summary>
	/// Null input, or a model of another type, is rejected with an ArgumentException before any
	/// axis is touched. Tilt, pan and zoom are then checked in turn. Each axis reads and writes
	/// only its own parameters, so the order does not change the result.
	/// </summary>
	internal static void ValidateSpeedLimits(FeatureViewModel viewModel)
	{
		if (viewModel == null)
		{
			throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
		}

		// The as-cast yields null instead of throwing for a different model type, and the next
		// check turns that null into an ArgumentException naming the expected type.
		var vm = viewModel as MotorControlViewModelData;

		if (vm == null)
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(MotorControlViewModelData)));
		}

		// Tilt
		ValidateTiltSpeedLimits(vm);

		// Pan
		ValidatePanSpeedLimits(vm);

		// Zoom
		ValidateZoomSpeedLimits(vm);
	}

	/// <summary>
	/// The guards are the same as in ValidateSpeedLimits, but the axis calls below can change
	/// parameter values, not only statuses.
	/// </summary>
	internal static void ValidateRangeLimits(FeatureViewModel viewModel)
	{
		if (viewModel == null)
		{
			throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
		}

		var vm = viewModel as MotorControlViewModelData;

		if (vm == null)
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(MotorControlViewModelData)));
		}

		// Tilt
		ValidateTiltRangeLimits(vm);

		// Pan
		ValidatePanRangeLimits(vm);

		// Zoom
		ValidateZoomRangeLimits(vm);
	}

	#endregion

	#region private methods

	/// <summary>
	/// Runs three independent tests: the range pair, the speed pair, then the current speed. One
	/// call can therefore flag all of them at once.
	/// </summary>
	private static void ValidateTiltSpeedLimits(MotorControlViewModelData viewModel)
	{
		int currentMin = viewModel.MinTiltRange.Value;
		int currentMax = viewModel.MaxTiltRange.Value;

		if (currentMin > currentMax)
		{
			// MinValue can not be greater than maximum
			viewModel.MinTiltRange.StatusMessage = Strings.MinTiltRangeMoreThanMax;
			viewModel.MaxTiltRange.StatusMessage = Strings.MaxTiltRangeLessThanMin;
			viewModel.MinTiltRange.Status = (ParameterStatus)ConstantTable.ni(0);
			viewModel.MaxTiltRange.Status = (ParameterStatus)ConstantTable.ni(0);
		}

		if (viewModel.MinTiltSpeed.Value > viewModel.MaxTiltSpeed.Value)
		{
			// MinValue can not be greater than maximum
			viewModel.MinTiltSpeed.StatusMessage = Strings.MinTiltSpeedMoreThanMax;
			viewModel.MaxTiltSpeed.StatusMessage = Strings.MaxTiltSpeedLessThanMin;
			viewModel.MinTiltSpeed.Status = (ParameterStatus)ConstantTable.ni(0);
			viewModel.MaxTiltSpeed.Status = (ParameterStatus)ConstantTable.ni(0);
		}

		// Both bounds are inclusive. With Min 5 and Max 20, a current speed of 25 or 4 is flagged
		// while 5 and 20 pass. If Min exceeds Max, every current value fails one side or the
		// other.
		if (viewModel.CurrentTiltSpeed.Value < viewModel.MinTiltSpeed.Value ||
		    viewModel.CurrentTiltSpeed.Value > viewModel.MaxTiltSpeed.Value)
		{
			// Out of Range
			viewModel.CurrentTiltSpeed.StatusMessage = Strings.CurrentTiltSpeedOutOfRange;
			viewModel.CurrentTiltSpeed.Status = (ParameterStatus)ConstantTable.ni(0);
		}
	}

	/// <summary>
	/// Applies the same three tests as the tilt method, to the pan parameters.
	/// </summary>
	private static void ValidatePanSpeedLimits(MotorControlViewModelData viewModel)
	{
		int currentMin = viewModel.MinPanRange.Value;
		int currentMax = viewModel.MaxPanRange.Value;

		if (currentMin > currentMax)
		{
			// MinValue can not be greater than maximum
			viewModel.MinPanRange.StatusMessage = Strings.MinPanRangeMoreThanMax;
			viewModel.MaxPanRange.StatusMessage = Strings.MaxPanRangeLessThanMin;
			viewModel.MinPanRange.Status = (ParameterStatus)ConstantTable.ni(0);
			viewModel.MaxPanRange.Status = (ParameterStatus)ConstantTable.ni(0);
		}

		if (viewModel.MinPanSpeed.Value > viewModel.MaxPanSpeed.Value)
		{
			// MinValue can not be greater than maximum
			viewModel.MinPanSpeed.StatusMessage = Strings.MinPanSpeedMoreThanMax;
			viewModel.MaxPanSpeed.StatusMessage = Strings.MaxPanSpeedLessThanMin;
			viewModel.MinPanSpeed.Status = (ParameterStatus)ConstantTable.ni(0);
			viewModel.MaxPanSpeed.Status = (ParameterStatus)ConstantTable.ni(0);
		}

		if (viewModel.CurrentPanSpeed.Value < viewModel.MinPanSpeed.Value ||
		    viewModel.CurrentPanSpeed.Value > viewModel.MaxPanSpeed.Value)
		{
			// Out of Range
			viewModel.CurrentPanSpeed.StatusMessage = Strings.CurrentPanSpeedOutOfRange;
			viewModel.CurrentPanSpeed.Status = (ParameterStatus)ConstantTable.ni(0);
		}
	}

	/// <summary>
	/// Applies the same three tests as the tilt method, to the zoom parameters.
	/// </summary>
	private static void ValidateZoomSpeedLimits(MotorControlViewModelData viewModel)
	{
		int currentMin = viewModel.MinZoomRange.Value;
		int currentMax = viewModel.MaxZoomRange.Value;

		if (currentMin > currentMax)
		{
			// MinValue can not be greater than maximum
			viewModel.MinZoomRange.StatusMessage = Strings.MinZoomRangeMoreThanMax;
			viewModel.MaxZoomRange.StatusMessage = Strings.MaxZoomRangeLessThanMin;
			viewModel.MinZoomRange.Status = (ParameterStatus)ConstantTable.ni(0);
			viewModel.MaxZoomRange.Status = (ParameterStatus)ConstantTable.ni(0);
		}

		if (viewModel.MinZoomSpeed.Value > viewModel.MaxZoomSpeed.Value)
		{
			// MinValue can not be greater than maximum
			viewModel.MinZoomSpeed.StatusMessage = Strings.MinZoomSpeedMoreThanMax;
			viewModel.MaxZoomSpeed.StatusMessage = Strings.MaxZoomSpeedLessThanMin;
			viewModel.MinZoomSpeed.Status = (ParameterStatus)ConstantTable.ni(0);
			viewModel.MaxZoomSpeed.Status = (ParameterStatus)ConstantTable.ni(0);
		}

		if (viewModel.CurrentZoomSpeed.Value < viewModel.MinZoomSpeed.Value ||
		    viewModel.CurrentZoomSpeed.Value > viewModel.MaxZoomSpeed.Value)
		{
			// Out of Range
			viewModel.CurrentZoomSpeed.StatusMessage = Strings.CurrentZoomSpeedOutOfRange;
			viewModel.CurrentZoomSpeed.Status = (ParameterStatus)ConstantTable.ni(0);
		}
	}

	/// <summary>
	/// MinTiltRange.Min is the lowest allowed minimum and MaxTiltRange.Max the highest allowed
	/// maximum. For example, bounds -90 and 90 with values -100 and 45 fail the first test, so the
	/// pair and TiltFullRangeSteps are all overwritten.
	/// </summary>
	private static void ValidateTiltRangeLimits(MotorControlViewModelData viewModel)
	{
		int currentMin = viewModel.MinTiltRange.Value;
		int maxMin = viewModel.MinTiltRange.Min;

		int currentMax = viewModel.MaxTiltRange.Value;
		int maxMax = viewModel.MaxTiltRange.Max;

		if (currentMin < maxMin ||
		    currentMax > maxMax ||
		    currentMin > currentMax)
		{
			// Table entries 14 to 16 are written together with the status from entry 6, so the
			// range and its step count are replaced as a set rather than clipped one by one.
			viewModel.MinTiltRange.Value = ConstantTable.ni(14);
			viewModel.MaxTiltRange.Value = ConstantTable.ni(15);
			viewModel.TiltFullRangeSteps.Value = ConstantTable.ni(16);
			viewModel.MinTiltRange.Status = (ParameterStatus)ConstantTable.ni(6);
			viewModel.MaxTiltRange.Status = (ParameterStatus)ConstantTable.ni(6);
			viewModel.TiltFullRangeSteps.Status = (ParameterStatus)ConstantTable.ni(6);
		}
	}

	private static void ValidatePanRangeLimits(MotorControlViewModelData viewModel)
	{
		int currentMin = viewModel.MinPanRange.Value;
		int maxMin = viewModel.MinPanRange.Min;

		int currentMax = viewModel.MaxPanRange.Value;
		int maxMax = viewModel.MaxPanRange.Max;

		if (currentMin < maxMin ||
		    currentMax > maxMax ||
		    currentMin > currentMax)
		{
			// Pan is reset from table entries 17 to 19.
			viewModel.MinPanRange.Value = ConstantTable.ni(17);
			viewModel.MaxPanRange.Value = ConstantTable.ni(18);
			viewModel.PanFullRangeSteps.Value = ConstantTable.ni(19);
			viewModel.MinPanRange.Status = (ParameterStatus)ConstantTable.ni(6);
			viewModel.MaxPanRange.Status = (ParameterStatus)ConstantTable.ni(6);
			viewModel.PanFullRangeSteps.Status = (ParameterStatus)ConstantTable.ni(6);
		}
	}

	private static void ValidateZoomRangeLimits(MotorControlViewModelData viewModel)
	{
		int currentMin = viewModel.MinZoomRange.Value;
		int maxMin = viewModel.MinZoomRange.Min;

		int currentMax = viewModel.MaxZoomRange.Value;
		int maxMax = viewModel.MaxZoomRange.Max;

		if (currentMin < maxMin ||
		    currentMax > maxMax ||
		    currentMin > currentMax)
		{
			// Zoom is reset from table entries 17 to 19, the same entries the pan reset uses.
			viewModel.MinZoomRange.Value = ConstantTable.ni(17);
			viewModel.MaxZoomRange.Value = ConstantTable.ni(18);
			viewModel.ZoomFullRangeSteps.Value = ConstantTable.ni(19);
			viewModel.MinZoomRange.Status = (ParameterStatus)ConstantTable.ni(6);
			viewModel.MaxZoomRange.Status = (ParameterStatus)ConstantTable.ni(6);
			viewModel.ZoomFullRangeSteps.Status = (ParameterStatus)ConstantTable.ni(6);
		}
	}

	#endregion
}
