using System;
using FeatureAoc;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

/// <summary>
/// Validator for AOC view model.
/// </summary>
internal static class AocRules
{
    #region Fileds

    /// <summary>
    /// Pulse period every board setting is expected to hold; any other period only raises a status,
    /// it is not corrected here.
    /// </summary>
    private const int FIXED_PWM_PERIOD = 4000;

    #endregion

    #region Methods
    /// <summary>
    /// Validates view model and sets appropriate statuses
    /// </summary>
    /// <param name="viewModel">View model to validate</param>
    internal static void ValidateViewModel(FeatureViewModel viewModel)
    {
        // The public overloads only check type, so a null model and a model of the wrong type both
        // fail with ArgumentException.
        if (viewModel is null)
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);

        var aocViewModel = viewModel as AocViewModelData;
        if (aocViewModel == null)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(viewModel)));

        ValidateViewModel(aocViewModel);
    }

    /// <summary>
    /// Adjusts view model
    /// </summary>
    /// <param name="viewModel">View model to adjust</param>
    internal static void ProcessViewModel(FeatureViewModel viewModel)
    {
        if (viewModel is null)
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);

        var aocViewModel = viewModel as AocViewModelData;
        if (aocViewModel == null)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(viewModel)));

        ProcessViewModel(aocViewModel);
    }

    /// <summary>
    /// Validates view model and sets appropriate statuses
    /// </summary>
    /// <param name="viewModel">View model to validate</param>
    private static void ValidateViewModel(AocViewModelData viewModel)
    {
        //no special validation needed
        if (viewModel.FeatureVersion == 0)
            return;

        // The three checks below write the same status and message, so one mismatch or several
        // give an identical result.
        bool featureEnabled = viewModel.FeatureEnabled;
        bool pwmEnabled = viewModel.PwmEnabled;
        if (featureEnabled != pwmEnabled)
        {
            viewModel.AocValue.Status = ParameterStatus.AdditionalInfo;
            viewModel.AocValue.StatusMessage = Strings.LocalizedTextSecond;
        }

        // Processing never rewrites the period, so a wrong period keeps raising this status after
        // adjustment.
        if (viewModel.PwmPeriod != FIXED_PWM_PERIOD)
        {
            viewModel.AocValue.Status = ParameterStatus.AdditionalInfo;
            viewModel.AocValue.StatusMessage = Strings.LocalizedTextSecond;
        }

        // The expected width is derived from the model itself, so it must be compared after the
        // other fields are set.
        if (viewModel.PwmWidth != AocUtility.CalculatePwmWidthValue(viewModel))
        {
            viewModel.AocValue.Status = ParameterStatus.AdditionalInfo;
            viewModel.AocValue.StatusMessage = Strings.LocalizedTextSecond;
        }
    }

    /// <summary>
    /// Adjusts view model fields based on the requirements
    /// </summary>
    /// <param name="viewModel">View model to adjust</param>
    private static void ProcessViewModel(AocViewModelData viewModel)
    {
        //no special validation needed
        if (viewModel.FeatureVersion == 0)
            return;

        // Width is recalculated first; the feature flag then follows the pulse-width flag, and the
        // status is cleared last.
        viewModel.PwmWidth = AocUtility.CalculatePwmWidthValue(viewModel);
        viewModel.FeatureEnabled = viewModel.PwmEnabled;
        viewModel.AocValue.Status = ParameterStatus.NoError;
        viewModel.AocValue.StatusMessage = String.Empty;
    }
    #endregion
}
