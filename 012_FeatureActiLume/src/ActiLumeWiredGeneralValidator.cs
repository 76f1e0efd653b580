/*
 * Checks a wired general settings view model in place. A model of the wrong type raises
 * ArgumentException. Otherwise three checks run in turn, and each marks a failing parameter with
 * Error status and a StringTable message instead of throwing. No check resets a status, so a
 * parameter already in Error stays that way even when it now passes.
 */
using System;

using FeatureGenerics;
using FeatureGenerics.ViewModel;

using FeatureActiLume.ViewModel;

/// <summary>
/// Validates wired general settings model.
/// </summary>
internal static class ActiLumeWiredGeneralValidator
{
	/// <summary>
	/// Validates viewModel.
	/// </summary>
	/// <param name="viewModel">Parameters model.</param>
	internal static void ValidateWiredGeneralData(FeatureViewModel viewModel)
	{
		if (!(viewModel is ActiLumeWiredGeneralViewModelData model))
		{
			throw new ArgumentException(
				String.Format(
					FeatureGenericStrings.Validator_IncorrectModelProvided,
					nameof(ActiLumeWiredGeneralViewModelData)));
		}

		ValidateMode(model);
		ValidatePresenceSensorSensitivity(model);
		ValidateNightModeProlongTime(model);
	}

	/// <summary>
	/// Validates Mode.
	/// </summary>
	private static void ValidateMode(ActiLumeWiredGeneralViewModelData viewModel)
	{
		// If AvailableModes is empty, every Mode value fails, because Contains finds nothing.
		bool isModeCorrect = viewModel.AvailableModes.Contains(viewModel.Mode.Value);
		if (!isModeCorrect)
		{
			viewModel.Mode.Status = ParameterStatus.Error;
			viewModel.Mode.StatusMessage = StringTable.Get(12017);
		}
	}

	/// <summary>
	/// Validates PresenceSensorSensitivity.
	/// </summary>
	private static void ValidatePresenceSensorSensitivity(ActiLumeWiredGeneralViewModelData viewModel)
	{
		// Only a sensitivity of exactly 2 is flagged, and every other value passes.
		if (viewModel.PresenceSensorSensitivity.Value != 2)
		{
			return;
		}

		viewModel.PresenceSensorSensitivity.Status = ParameterStatus.Error;
		viewModel.PresenceSensorSensitivity.StatusMessage = StringTable.Get(11933);
	}

	/// <summary>
	/// Validates NightModeProlongTime.
	/// </summary>
	private static void ValidateNightModeProlongTime(ActiLumeWiredGeneralViewModelData viewModel)
	{
		// The values 10 and 20 pass. A value strictly between them, such as 15, is flagged.
		if (viewModel.NightModeProlongTime.Value <= 10
			|| viewModel.NightModeProlongTime.Value >= 20)
		{
			return;
		}

		viewModel.NightModeProlongTime.Status = ParameterStatus.Error;
		viewModel.NightModeProlongTime.StatusMessage = StringTable.Get(11849);
	}

	/// <summary>
	/// Validates viewModel.
	/// </summary>
	/// <param name="viewModel">Parameters model.</param>
	internal static void Validate(FeatureViewModel viewModel)
	{
		// Forwards to ValidateWiredGeneralData.
		ValidateWiredGeneralData(viewModel);
	}
}
