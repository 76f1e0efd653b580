/*
 * Checks and repairs the active-channel count and channel currents of an AOC multi-channel view
 * model. ValidateChannels only flags problems: a bad count marks the Currents group, then
 * ValidateChannelSum flags channels whose active total breaks the sum limits. NormalizeChannels
 * rewrites values instead and clears the group's status. Both reject a null or wrongly typed model
 * with ArgumentException.
 */
using System;
using FeatureAocDualChannel;
using FeatureAocMultiChannel;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

internal static class AocChannelRules
{
	internal static void ValidateChannels(FeatureViewModel viewModel)
	{
		if (viewModel == null)
		{
			throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
		}
		if (!(viewModel is AocMultiChannelViewModelData aocMultiChannelViewModelData))
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, "AOC Multi-channel"));
		}
		// The count is valid only from 1 up to the smaller of MaxNumberOfChannels and the number
		// of channel parameters; otherwise the error lands on the Currents group, not on the count
		// field.
		if (aocMultiChannelViewModelData.NumberOfActiveChannels.Value < 1 || aocMultiChannelViewModelData.NumberOfActiveChannels.Value > aocMultiChannelViewModelData.MaxNumberOfChannels || aocMultiChannelViewModelData.NumberOfActiveChannels.Value > aocMultiChannelViewModelData.Currents.Parameters.Count)
		{
			aocMultiChannelViewModelData.Currents.StatusMessage = Strings.FirstResourceText;
			aocMultiChannelViewModelData.Currents.Status = ParameterStatus.Incorrect;
		}
		ValidateChannelSum(aocMultiChannelViewModelData);
	}

	internal static void NormalizeChannels(FeatureViewModel viewModel)
	{
		if (viewModel == null)
		{
			throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
		}
		if (!(viewModel is AocMultiChannelViewModelData aocMultiChannelViewModelData))
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, "AOC Multi-channel"));
		}
		if (aocMultiChannelViewModelData.NumberOfActiveChannels.Value < 1 || aocMultiChannelViewModelData.NumberOfActiveChannels.Value > aocMultiChannelViewModelData.MaxNumberOfChannels || aocMultiChannelViewModelData.NumberOfActiveChannels.Value > aocMultiChannelViewModelData.Currents.Parameters.Count)
		{
			// A bad count is replaced by the maximum rather than clamped, so 0 or 9 with a maximum
			// of 4 both become 4.
			aocMultiChannelViewModelData.NumberOfActiveChannels.Value = aocMultiChannelViewModelData.MaxNumberOfChannels;
			aocMultiChannelViewModelData.NumberOfActiveChannels.Status = ParameterStatus.Correct;
			aocMultiChannelViewModelData.NumberOfActiveChannels.StatusMessage = string.Empty;
		}
		int sum = 0;
		for (int i = 0; i < aocMultiChannelViewModelData.NumberOfActiveChannels.Value; i++)
		{
			sum += aocMultiChannelViewModelData.Currents.Parameters[i].Channel.Value;
		}
		// Only the first NumberOfActiveChannels currents count toward the total; with limits
		// 10..100 and active currents 60 and 50, the total 110 is too high, so each active current
		// drops to its own Min.
		if (sum > aocMultiChannelViewModelData.SumMaxValue || sum < aocMultiChannelViewModelData.SumMinValue)
		{
			for (int j = 0; j < aocMultiChannelViewModelData.NumberOfActiveChannels.Value; j++)
			{
				aocMultiChannelViewModelData.Currents.Parameters[j].Channel.Value = aocMultiChannelViewModelData.Currents.Parameters[j].Channel.Min;
				aocMultiChannelViewModelData.Currents.Parameters[j].Channel.Status = ParameterStatus.Correct;
				aocMultiChannelViewModelData.Currents.Parameters[j].Channel.StatusMessage = string.Empty;
			}
		}
		// The group status is cleared unconditionally, even when no value changed.
		aocMultiChannelViewModelData.Currents.StatusMessage = string.Empty;
		aocMultiChannelViewModelData.Currents.Status = ParameterStatus.Correct;
	}

	private static void ValidateChannelSum(AocMultiChannelViewModelData viewModel)
	{
		// Skipped when the group already reports invalid, so an earlier error is kept instead of a
		// sum message.
		if (!viewModel.Currents.IsValid)
		{
			return;
		}
		int sum = 0;
		for (int i = 0; i < viewModel.NumberOfActiveChannels.Value; i++)
		{
			sum += viewModel.Currents.Parameters[i].Channel.Value;
		}
		bool isOutOfRange = false;
		string message = string.Empty;
		if (sum > viewModel.SumMaxValue)
		{
			isOutOfRange = true;
			message = Strings.SecondResourceText;
		}
		// Checked after the maximum, so if both limits are broken, the below-minimum message is
		// the one kept.
		if (sum < viewModel.SumMinValue)
		{
			isOutOfRange = true;
			message = Strings.ThirdResourceText;
		}
		if (!isOutOfRange)
		{
			return;
		}
		// Every channel parameter is flagged, including inactive ones past NumberOfActiveChannels.
		foreach (AocChannel parameter in viewModel.Currents.Parameters)
		{
			parameter.StatusMessage = message;
			parameter.Status = ParameterStatus.Incorrect;
		}
		viewModel.Currents.StatusMessage = message;
		viewModel.Currents.Status = ParameterStatus.Incorrect;
	}
}
