/*
 * Checks a mode settings view model in place. A model of the wrong type raises ArgumentException.
 * Otherwise two independent checks run, and each failing parameter gets Error status and a
 * localized message instead of an exception. Passing parameters are left untouched, so an earlier
 * Error status is not cleared here.
 */
using System;

using FeatureGenerics;
using FeatureGenerics.ViewModel;

using FeatureActiLume.ViewModel;

/// <summary>
/// Validates mode settings model.
/// </summary>
internal static class ActiLumeModeValidator
{
	/// <summary>
	/// Validates viewModel.
	/// </summary>
	/// <param name="viewModel">Parameters model.</param>
	internal static void ValidateModeData(FeatureViewModel viewModel)
	{
		if (!(viewModel is ActiLumeModeViewModelData model))
		{
			throw new ArgumentException(
				String.Format(
					FeatureGenericStrings.Validator_IncorrectModelProvided,
					nameof(ActiLumeModeViewModelData)));
		}

		ValidateProlongTimerSetpoint(model);
		ValidatePhotocellOffset(model);
	}

	/// <summary>
	/// Validates ProlongTimer.
	/// </summary>
	private static void ValidateProlongTimerSetpoint(ActiLumeModeViewModelData viewModel)
	{
		// Values of 10 or below and 20 or above pass, and only values strictly between them are
		// flagged. For example, 15 is an error, while 10 and 20 are accepted.
		if (viewModel.ProlongTimer.Value <= 10
			|| viewModel.ProlongTimer.Value >= 20)
		{
			return;
		}

		viewModel.ProlongTimer.Status = ParameterStatus.Error;
		viewModel.ProlongTimer.StatusMessage = FeatureActiLume.Strings.LocalizedText096;
	}

	/// <summary>
	/// Validates DaylightOffset.
	/// </summary>
	private static void ValidatePhotocellOffset(ActiLumeModeViewModelData viewModel)
	{
		// Only the first group parameter's offset is checked, and any nonzero value is flagged.
		if (viewModel.GroupData.Parameters[0].DaylightOffset.Value == 0)
		{
			return;
		}

		viewModel.GroupData.Parameters[0].DaylightOffset.Status = ParameterStatus.Error;
		viewModel.GroupData.Parameters[0].DaylightOffset.StatusMessage = FeatureActiLume.Strings.LocalizedText095;
	}

	/// <summary>
	/// Validates viewModel.
	/// </summary>
	/// <param name="viewModel">The view model.</param>
	internal static void Validate(FeatureViewModel viewModel)
	{
		ValidateModeData(viewModel);
	}
}
