using System;

using FeatureGenerics;
using FeatureGenerics.ViewModel;

using FeatureActiLume.ViewModel;

/// <summary>
/// Validates wired mode settings model.
/// </summary>
internal static class ActiLumeWiredModeValidator
{
	/// <summary>
	/// Validates viewModel.
	/// </summary>
	/// <param name="viewModel">Parameters model.</param>
	internal static void ValidateWiredModeData(FeatureViewModel viewModel)
	{
		// A model of any other type throws instead of being marked.
		if (!(viewModel is ActiLumeWiredModeViewModelData model))
		{
			throw new ArgumentException(
				String.Format(
					FeatureGenericStrings.Validator_IncorrectModelProvided,
					nameof(ActiLumeWiredModeViewModelData)));
		}

		ValidatePhotocellOffset(model);
	}

	/// <summary>
	/// Validates DaylightOffset.
	/// </summary>
	private static void ValidatePhotocellOffset(ActiLumeWiredModeViewModelData viewModel)
	{
		// Only the first group's offset is checked, and any nonzero value is an error. An empty
		// Parameters list throws here.
		if (viewModel.GroupData.Parameters[0].DaylightOffset.Value == 0)
		{
			return;
		}

		viewModel.GroupData.Parameters[0].DaylightOffset.Status = ParameterStatus.Error;
		viewModel.GroupData.Parameters[0].DaylightOffset.StatusMessage = StringTable.Get(11796);
	}

	/// <summary>
	/// Validates viewModel.
	/// </summary>
	/// <param name="viewModel">Parameters model.</param>
	internal static void Validate(FeatureViewModel viewModel)
	{
		ValidateWiredModeData(viewModel);
	}
}
