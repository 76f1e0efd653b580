using System;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureOccupancyDaylight;

/// <summary>
/// Validation of the Occupancy Daylight view model.
/// </summary>
internal static class OccupancyDaylightValidator
{
    /// <summary>
    /// Validates all parameters within the ViewModel.
    /// </summary>
    /// <param name="viewModel">the View Model</param>
    internal static void ValidateViewModel(FeatureViewModel viewModel)
    {
        // Anything other than OccupancyDaylightViewModelData, including null, fails this pattern
        // match and is rejected.
        if (!(viewModel is OccupancyDaylightViewModelData model))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, "OccupancyDaylightViewModel"));
        }

        // Only values strictly between the maximum and UndefinedProlongTime are flagged;
        // UndefinedProlongTime itself is allowed, matching the check in QueueSettingsUpdate.
        if (model.ProlongTime.Value > OccupancyDaylightLimits.MaxProlongTime &&
            model.ProlongTime.Value < OccupancyDaylightLimits.UndefinedProlongTime)
        {
            // Values below the minimum are not flagged here, and an existing error status is never
            // reset when the value is back in range.
            model.ProlongTime.Status = ParameterStatus.Error;
            model.ProlongTime.StatusMessage = Strings.SpareLabel;
        }
    }

    /// <summary>
    ///     Validates all parameters specific to ViewModel.
    /// </summary>
    /// <param name="viewModel">the View Model</param>
    internal static void Validate(FeatureViewModel viewModel)
    {
        ValidateViewModel(viewModel);
    }
}
