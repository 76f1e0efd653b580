/*
 * Checks that a feature view model is the multi-config-mode data type. Each method casts with
 * `as`, so a null or any other type throws ArgumentException. Otherwise it only reads IsValid and
 * discards the result.
 */
using FeatureGenerics.ViewModel;
using System;

namespace FeatureMultiConfigMode
{
    public static class MultiConfigModeModelValidator
    {
        public static void ValidateModel(FeatureViewModel viewModel)
        {
            var model = viewModel as MultiConfigModeViewModelData;

            if (model == null)
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, $"{nameof(MultiConfigModeViewModel)}"));
            }

            _ = model.IsValid;
        }

        /// <summary>
        /// CorrectModel runs the same type check and IsValid read as ValidateModel and makes no
        /// assignment to the model here.
        /// </summary>
        public static void CorrectModel(FeatureViewModel viewModel)
        {
            var model = viewModel as MultiConfigModeViewModelData;

            if (model == null)
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, $"{nameof(MultiConfigModeViewModel)}"));
            }

            _ = model.IsValid;
        }
    }
}
