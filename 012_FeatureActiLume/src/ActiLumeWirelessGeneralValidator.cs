using System;
using System.Linq;

using FeatureGenerics;
using FeatureGenerics.ViewModel;

using FeatureActiLume.ViewModel;

/// <summary>
/// Validates wireless general settings model.
/// </summary>
internal static class ActiLumeWirelessGeneralValidator
{
	/// <summary>
	/// Validates viewModel.
	/// </summary>
	/// <param name="viewModel">Parameters model.</param>
	internal static void ValidateWirelessGeneralData(FeatureViewModel viewModel)
	{
		// A model of any other type throws instead of being marked.
		if (!(viewModel is ActiLumeWirelessGeneralViewModelData model))
		{
			throw new ArgumentException(
				String.Format(
					FeatureGenericStrings.Validator_IncorrectModelProvided,
					nameof(ActiLumeWirelessGeneralViewModelData)));
		}

		// With no available modes the mode is not checked at all, unlike the wired validator,
		// which flags it.
		if (model.AvailableModes.Any())
		{
			ValidateMode(model);
		}
	}

	/// <summary>
	/// Validates Mode.
	/// </summary>
	private static void ValidateMode(ActiLumeWirelessGeneralViewModelData viewModel)
	{
		// The check is skipped when the list is empty, so it only runs against a non-empty list.
		bool isModeCorrect = viewModel.AvailableModes.Contains(viewModel.Mode.Value);
		if (isModeCorrect)
		{
			return;
		}

		viewModel.Mode.Status = ParameterStatus.Error;
		viewModel.Mode.StatusMessage = StringTable.Get(8672);
	}

	/// <summary>
	/// Validates viewModel.
	/// </summary>
	/// <param name="viewModel">Parameters model.</param>
	internal static void Validate(FeatureViewModel viewModel)
	{
		ValidateWirelessGeneralData(viewModel);
	}
}
