/*
 * Guards public entry points by throwing ArgumentException when a view model is null or is not a
 * DtlLockViewModelData, using the shared generic message strings.
 */
using FeatureDtlLock;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System;
using Utility;

// validates inputs for public APIs
internal static class DtlLockValidators
{
    internal static void ValidateViewModel(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        // The type check comes after the null check, so a null model always gets the null message
        // rather than the wrong-type one.
        if ((viewModel is DtlLockViewModelData) == false)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(DtlLockViewModelData)));
        }
    }

    internal static void ValidateViewModelForSave(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        if ((viewModel is DtlLockViewModelData) == false)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(DtlLockViewModelData)));
        }
    }
}
