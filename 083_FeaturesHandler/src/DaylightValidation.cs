using FeatureFieldTaskTuning;
using FeatureGenerics.ViewModel;
using FeatureOccupancyDaylight;
using FeaturesHandler.Validator;
using FeaturesHandler.ViewModel;
using System;
using System.Linq;

/// <summary>
/// Validation rules of the Field Task Tuning and Ocuuapancy+Daylight feature combination.
/// </summary>
internal static class DaylightValidation
{
    /// <summary>
    /// Performs the validation rules of Field Task Tuning and Ocuuapancy+Daylight feature combination to the incoming ViewModel.
    /// </summary>
    /// <param name="viewModel">View model to validate.</param>
    /// <exception cref="ArgumentException">Thrown when type name of the view model passed is invalid.</exception>
    /// <exception cref="InvalidCastException">Thrown when type cast of any of the view models fails.</exception>
    internal static void ValidateDaylight(FeatureViewModel viewModel)
    {
        #region [Sanity Checks]

        if (!(viewModel is MasterViewModel masterViewModel))
        {
            throw new ArgumentException(string.Format(StringsValidator.InvalidValueFormat, nameof(FttOsDhViewModel)));
        }
        // The first view model of each type in the master is the one validated; later matches are
        // ignored.
        if (!(masterViewModel.ViewModels.FirstOrDefault(f => f is OccupancyDaylightViewModel) is OccupancyDaylightViewModel osDhMasterViewModel))
        {
            throw new InvalidCastException(string.Format(StringsValidator.InvalidValueFormat, nameof(OccupancyDaylightViewModel)));
        }
        if (!(masterViewModel.ViewModels.FirstOrDefault(f => f is FieldTaskTuningViewModel) is FieldTaskTuningViewModel fttMasterViewModel))
        {
            throw new InvalidCastException(string.Format(StringsValidator.InvalidValueFormat, nameof(FieldTaskTuningViewModel)));
        }

        #endregion

        // No checks are made while occupancy/daylight is off, so field task tuning alone is never
        // flagged here. Statuses already set on these parameters are not cleared.
        if (!osDhMasterViewModel.FeatureEnabled)
        {
            return;
        }

        // The required order is background ≤ eco ≤ field task tuning. Both sides of a broken pair
        // are marked so the user sees the conflict on either field.
        if (osDhMasterViewModel.BackgroundLightLevel.Value > osDhMasterViewModel.EcoLevel.Value)
        {
            osDhMasterViewModel.BackgroundLightLevel.Status = ParameterStatus.Error;
            osDhMasterViewModel.BackgroundLightLevel.StatusMessage = string.Format(StringsValidator.BackgroundLightMessage , osDhMasterViewModel.EcoLevel.Value);
            
            osDhMasterViewModel.EcoLevel.Status = ParameterStatus.Error;
            osDhMasterViewModel.EcoLevel.StatusMessage = string.Format(StringsValidator.EcoLevelBackgroundMessage, osDhMasterViewModel.BackgroundLightLevel.Value);
            
        }

        if (osDhMasterViewModel.EcoLevel.Value > fttMasterViewModel.FieldTaskTuningValue.Value)
        {
            // The eco level is already marked because the background rule failed, so the message
            // is replaced with one naming both the task value and the background level rather than
            // stacking a second error.
            if(osDhMasterViewModel.EcoLevel.Status == ParameterStatus.Error)
            {
                osDhMasterViewModel.EcoLevel.StatusMessage = string.Format(StringsValidator.EcoLevelWithinTaskRangeMessage,
                     fttMasterViewModel.FieldTaskTuningValue.Value,
                     osDhMasterViewModel.BackgroundLightLevel.Value);
            }
            else {
                osDhMasterViewModel.EcoLevel.Status = ParameterStatus.Error;
                osDhMasterViewModel.EcoLevel.StatusMessage = string.Format(StringsValidator.EcoLevelMessage, fttMasterViewModel.FieldTaskTuningValue.Value);

            }

            fttMasterViewModel.FieldTaskTuningValue.Status = ParameterStatus.Error;
            fttMasterViewModel.FieldTaskTuningValue.StatusMessage = string.Format(StringsValidator.FieldTaskTuningMessage, osDhMasterViewModel.EcoLevel.Value);
        }
    }

    /// <summary>
    /// Re-ajust the parameter values if any value is out of bounds, then validates them again.
    /// </summary>
    /// <param name="viewModel">View model to correct in the validations.</param>
    /// <exception cref="ArgumentException">Thrown when type name of the view model passed is invalid.</exception>
    /// <exception cref="InvalidCastException">Thrown when type cast of any of the view models fails.</exception>
    internal static void ClampDaylight(FeatureViewModel viewModel)
    {
        #region [Sanity Checks]

        if (!(viewModel is MasterViewModel masterViewModel))
        {
            throw new ArgumentException(string.Format(StringsValidator.InvalidValueFormat, typeof(FttOsDhViewModel).Name), nameof(viewModel));
        }
        if (!(masterViewModel.ViewModels.FirstOrDefault(f => f is OccupancyDaylightViewModel) is OccupancyDaylightViewModel osDhMasterViewModel))
        {
            throw new InvalidCastException(string.Format(StringsValidator.InvalidValueFormat, nameof(OccupancyDaylightViewModel)));
        }
        if (!(masterViewModel.ViewModels.FirstOrDefault(f => f is FieldTaskTuningViewModel) is FieldTaskTuningViewModel fttMasterViewModel))
        {
            throw new InvalidCastException(string.Format(StringsValidator.InvalidValueFormat, nameof(FieldTaskTuningViewModel)));
        }

        #endregion

        if (osDhMasterViewModel.BackgroundLightLevel.Value > osDhMasterViewModel.EcoLevel.Value
            || osDhMasterViewModel.EcoLevel.Value > fttMasterViewModel.FieldTaskTuningValue.Value)
        {
            // All three levels are reset together whenever either ordering rule is broken, so
            // values the user entered correctly are overwritten as well.
            fttMasterViewModel.FieldTaskTuningValue.Value = fttMasterViewModel.FieldTaskTuningValue.Max;
            osDhMasterViewModel.BackgroundLightLevel.Value = osDhMasterViewModel.BackgroundLightLevel.Min;
            // Places the eco level a third of the way up its own range, e.g. Min 0 and Max 100
            // give 0 + 100 / 3 = 33 with integer division. With the background at its minimum and
            // the task value at its maximum, this normally restores background ≤ eco ≤ task.
            osDhMasterViewModel.EcoLevel.Value = (byte)(osDhMasterViewModel.EcoLevel.Min + ((osDhMasterViewModel.EcoLevel.Max - osDhMasterViewModel.EcoLevel.Min) / 3));
        }

        // Runs the same rules on the reset values so any conflict that remains after the reset is
        // still flagged.
        ValidateDaylight(masterViewModel);
    }
}
