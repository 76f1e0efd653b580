/*
 * Checks a ComBox view model's Switching value against the known switching options and marks that
 * parameter as a critical error when the value is not one of them.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;

namespace FeatureComBox
{
    /// <summary>
    /// This validator validates ComBox feature parameters
    /// </summary>
    public static class ComBoxModelValidator
    {
        // Internal methods
        internal static void ValidateModel(FeatureViewModel viewModel)
        {
            // Any other model type throws ArgumentException.
            var model = viewModel switch
            {
                ComBoxViewModelData x => x,
                _                     => throw new ArgumentException(
                    string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(ComBoxViewModelData)))
            };

            // Skips models that are already invalid, so Switching is flagged only when the rest of
            // the model passes.
            if (!model.IsValid || ComBoxViewModelDefaults.SwitchingOptions.ContainsKey(model.Switching.Value))
            {
                return;
            }

            // Switching is not valid
            model.Switching.Status = ParameterStatus.CriticalError;
            model.Switching.StatusMessage = Strings.LabelTextQs;
        }

        #region VALIDATE_ALL

        internal static void Validate(FeatureViewModel viewModel)
        {
            ValidateModel(viewModel);
        }

        #endregion
    }
}
