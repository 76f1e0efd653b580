/*
 * Rejects any view model that is not Zenmetix data, then marks its Mode parameter as an error when
 * the mode value is not a key in the defaults' Modes table.
 */
using System;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureZenmetix
{
    /// <summary> Validatator for ZenmetixModel </summary>
    public static class ZenmetixModelValidator
    {
        internal static void ValidateFeatureModel(FeatureViewModel viewModel)
        {
            // A wrong model type throws instead of setting an error status.
            if (!(viewModel is ZenmetixViewModelData parameters))
                throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(ZenmetixViewModelData)));

            // The mode lookup runs only when IsValid is already true, so other models are left
            // unchanged.
            if (parameters.IsValid)
            {
                if (!ZenmetixViewModelDefaults.Modes.ContainsKey(parameters.Mode.Value))
                {
                    parameters.Mode.Status = ParameterStatus.Error;
                    parameters.Mode.StatusMessage = Strings.GenericLabel;
                }
            }
        }

        internal static void Validate(FeatureViewModel viewModel)
        {
            ValidateFeatureModel(viewModel);
        }
    }
}
