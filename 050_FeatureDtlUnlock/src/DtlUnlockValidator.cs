using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;
using FeatureDtlUnlock;

/// <summary>
/// Static class containing static functions for valid setup settings of the DTL Unlock feature
/// </summary>
internal static class DtlUnlockValidator
{
    #region Constants

    /// <summary>
    /// Minimum valid value of LockStatus parameter
    /// </summary>
    const int LOCK_STATUS_MIN = 0x00;

    /// <summary>
    /// Maximum valid value of LockStatus parameter
    /// </summary>
    const int LOCK_STATUS_MAX = 0x01;

    /// <summary>
    /// Value of unlock command parameter when the unlock command is disabled
    /// </summary>
    const int UNLOCK_COMMAND_DISABLED = 0x00;

    /// <summary>
    /// Value of unlock command parameter when the unlock command is enabled
    /// </summary>
    const int UNLOCK_COMMAND_ENABLED = 0x01;

    #endregion

    /// <summary>
    /// Validates a view model before a feature write request
    /// The fields in the view model will receive the proper validation status.
    /// </summary>
    internal static void ValidateViewModel(FeatureViewModel viewModel)
    {
        if (viewModel == null)
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);

        var model = viewModel as DtlUnlockViewModelData;
        // Only the type is checked before a write; no field receives a status here.
        if (model == null)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, Strings.FeatureName));

    }

    /// <summary>
    /// Validates a view model after a read
    /// </summary>
    internal static void ValidateModelValues(FeatureViewModel viewModel)
    {
        if (viewModel == null)
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);

        if (!(viewModel is DtlUnlockViewModelData model))
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, Strings.FeatureName));

        // Validate IsValid state
        var value = model.IsValid;

        // Unlock command set while the lock status is not unlocked
        if (value && model.UnlockCommandValue.Value == UNLOCK_COMMAND_ENABLED && model.LockStatusValue.Value != LOCK_STATUS_MIN)
        {
            model.UnlockCommandValue.Status = FeatureGenerics.ViewModel.ParameterStatus.Warning;
            model.UnlockCommandValue.StatusMessage =   string.Format(Strings.ResourceText, Strings.UnlockCommandName);  
        }

        // Lock status out of range
        if (value && model.LockStatusValue.Value != LOCK_STATUS_MIN && model.LockStatusValue.Value != LOCK_STATUS_MAX)
        {
            model.LockStatusValue.StatusMessage =  string.Format(Strings.ResourceText, Strings.LockStatusName);
            model.LockStatusValue.Status = FeatureGenerics.ViewModel.ParameterStatus.Warning;
        }

        // DTL Unlock feature was read - Lock Status and Unlock Command variables are shared with Lock Features
        model.IsUnlockStatusAvailable = true;

    }
}
