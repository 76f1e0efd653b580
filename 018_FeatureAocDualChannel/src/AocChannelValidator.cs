/*
 * Checks an AOC dual-channel view model in two ways: ValidateActiveChannels only flags bad input,
 * while ValidateChannelSum repairs the model by resetting out-of-range settings. Both first cast
 * the generic FeatureViewModel to AocDualChannelViewModelData and throw ArgumentException for null
 * or any other type. The active-channel count must lie between 1 and both MaxNumberOfChannels and
 * the number of current parameters. The currents of the first NumberOfActiveChannels entries are
 * summed and compared with SumMinValue and SumMaxValue, and EvaluateCurrentsStatus holds that sum
 * check for the flagging path.
 */
using FeatureGenerics.ViewModel;
using System.Linq;
using System;
using FeatureGenerics;
using FeatureAocDualChannel;

/// <summary>
/// LogicDataHandling Class
/// </summary>
internal static class AocChannelValidator
{
    /// <summary>
    /// Here we make all the validation
    /// </summary>
    /// <param name="viewModel"></param>
    internal static void ValidateActiveChannels(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        // The "as" cast yields null for any other FeatureViewModel subtype, which the next check
        // turns into an exception.
        var aocDualChannelViewModelData = viewModel as AocDualChannelViewModelData;

        if (aocDualChannelViewModelData == null)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, "AocDualChannelViewModelData"));
        }

        // An out-of-range count marks the whole Currents collection invalid with MessageOne, but
        // the count itself and its own status are left unchanged.
        if (aocDualChannelViewModelData.NumberOfActiveChannels.Value < 1
            || aocDualChannelViewModelData.NumberOfActiveChannels.Value > aocDualChannelViewModelData.MaxNumberOfChannels
            || aocDualChannelViewModelData.NumberOfActiveChannels.Value > aocDualChannelViewModelData.Currents.Parameters.Count)
        {
            aocDualChannelViewModelData.Currents.StatusMessage = Strings.MessageOne;
            aocDualChannelViewModelData.Currents.Status = ParameterStatus.Invalid;
        }

        // The sum check runs after the count check, still over the first NumberOfActiveChannels
        // entries.
        EvaluateCurrentsStatus(aocDualChannelViewModelData);
    }

    /// <summary>
    /// Here we make all the Filtering
    /// </summary>
    /// <param name="viewModel"></param>
    internal static void ValidateChannelSum(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        var aocDualChannelViewModelData = viewModel as AocDualChannelViewModelData;

        if (aocDualChannelViewModelData == null)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, "AocDualChannelViewModelData"));
        }

        if (aocDualChannelViewModelData.NumberOfActiveChannels.Value < 1
            || aocDualChannelViewModelData.NumberOfActiveChannels.Value > aocDualChannelViewModelData.MaxNumberOfChannels
            || aocDualChannelViewModelData.NumberOfActiveChannels.Value > aocDualChannelViewModelData.Currents.Parameters.Count)
        {
            // An out-of-range count is replaced by MaxNumberOfChannels and marked valid, so the
            // summation below uses that value; for example, a count of 0 with a maximum of 2
            // becomes 2.
            aocDualChannelViewModelData.NumberOfActiveChannels.Value = aocDualChannelViewModelData.MaxNumberOfChannels;
            aocDualChannelViewModelData.NumberOfActiveChannels.Status = ParameterStatus.Valid;
            aocDualChannelViewModelData.NumberOfActiveChannels.StatusMessage = string.Empty;
        }

        int sumOfCurrents = 0;

        for (int i = 0; i < aocDualChannelViewModelData.NumberOfActiveChannels.Value; i++)
        {
            // Only active channels are summed: with 2 active channels holding 300 and 500, the sum
            // is 800.
            sumOfCurrents = sumOfCurrents + aocDualChannelViewModelData.Currents.Parameters[i].Channel.Value;
        }

        // The bounds are inclusive, so a sum equal to SumMaxValue or SumMinValue passes. With
        // SumMaxValue 700, a sum of 800 fails and each active channel is reset to its Channel.Min,
        // while inactive channels keep their values.
        if (sumOfCurrents > aocDualChannelViewModelData.SumMaxValue || sumOfCurrents < aocDualChannelViewModelData.SumMinValue)
        {
            for (int i = 0; i < aocDualChannelViewModelData.NumberOfActiveChannels.Value; i++)
            {
                aocDualChannelViewModelData.Currents.Parameters[i].Channel.Value = aocDualChannelViewModelData.Currents.Parameters[i].Channel.Min;
                aocDualChannelViewModelData.Currents.Parameters[i].Channel.Status = ParameterStatus.Valid;
                aocDualChannelViewModelData.Currents.Parameters[i].Channel.StatusMessage = string.Empty;
            }
        }

        // Whether or not a repair happened above, the collection ends with an empty message and a
        // valid status.
        aocDualChannelViewModelData.Currents.StatusMessage = string.Empty;
        aocDualChannelViewModelData.Currents.Status = ParameterStatus.Valid;
    }

    /// <summary>
    /// evaluate the validity of the global sum of the currents
    /// </summary>
    /// <param name="viewModel"></param>
    private static void EvaluateCurrentsStatus(AocDualChannelViewModelData viewModel)
    {
        // The sum is evaluated only when Currents.IsValid is true; otherwise this method changes
        // nothing.
        if (viewModel.Currents.IsValid)
        {
            string status = string.Empty;

            int sumOfCurrents = 0;
            for (int i = 0; i < viewModel.NumberOfActiveChannels.Value; i++)
            {
                sumOfCurrents = sumOfCurrents + viewModel.Currents.Parameters[i].Channel.Value;
            }

            bool isInvalid = false;

            if (sumOfCurrents > viewModel.SumMaxValue)
            {
                isInvalid = true;
                status = Strings.MessageTwo;
            }

            // If both conditions held, MessageThree overwrites MessageTwo because this check comes
            // second.
            if (sumOfCurrents < viewModel.SumMinValue)
            {
                isInvalid = true;
                status = Strings.MessageThree;
            }

            if (isInvalid)
            {
                // Unlike the summation, this loop marks every parameter invalid, inactive ones
                // included.
                foreach (var current in viewModel.Currents.Parameters)
                {
                    current.StatusMessage = status;

                    current.Status = ParameterStatus.Invalid;
                }

                viewModel.Currents.StatusMessage = status;

                viewModel.Currents.Status = ParameterStatus.Invalid;
            }
        }
    }
}
