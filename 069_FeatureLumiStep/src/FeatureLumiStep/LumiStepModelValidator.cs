using System;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureLumiStep
{
    /// <summary>
    /// Provides methods to validate the <see cref="LumiStepViewModel"/> of the Feature LumiStep.
    /// </summary>
    public static class LumiStepModelValidator
    {
        #region Internal Methods

        /// <summary>
        /// Checks if the provided <see cref="FeatureViewModel"/> is applicable for LumiStep.
        /// </summary>
        /// <exception cref="ArgumentException"> Is thrown if the provided <see cref="FeatureViewModel"/> is not applicable for LumiStep.</exception>
        internal static void ValidateDimPeriod(FeatureViewModel viewModel)
        {
            // Any model other than LumiStep data is rejected outright with an exception rather
            // than being flagged.
            var lumiStepViewModel = viewModel as LumiStepViewModelData;
            if (lumiStepViewModel == null)
            {
                throw new ArgumentException(
                    string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, StringTable.ok(20954)));
            }

            // The period is looked up only when the model is valid so far, so an earlier parameter
            // error is not overwritten.
            if (lumiStepViewModel.IsValid
                && !LumiStepViewModelDefaults.Configurations.ContainsKey(lumiStepViewModel.DimPeriod.Value))
            {
                // A period with no entry in the defaults table cannot be turned into scenes, so it
                // is flagged instead of thrown.
                lumiStepViewModel.DimPeriod.Status = ParameterStatus.OutOfRange;
                lumiStepViewModel.DimPeriod.StatusMessage = Strings.DefaultDisplayName;
            }
        }

        /// <summary>
        /// Validates the provided <see cref="FeatureViewModel"/>.
        /// </summary>
        /// <exception cref="ArgumentException"> Is thrown if the provided <see cref="FeatureViewModel"/> is not applicable for LumiStep.</exception>
        internal static void ValidateModel(FeatureViewModel viewModel)
        {
            // The dim period is currently the only checked parameter.
            ValidateDimPeriod(viewModel);
        }

        #endregion
    }
}
