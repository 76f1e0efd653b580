/*
 * Checks and repairs the two Dali207 parameter values, and only when the model already reports
 * itself valid. ValidateModel marks an out-of-range parameter with Error status and an empty
 * message, while CorrectModel rewrites it to an accepted value and marks it Configured. Both throw
 * ArgumentException for any view model that is not a Dali207ViewModelData.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;
using System;

namespace FeatureDali207
{
    public static class Dali207ModelValidator
    {
        public static void ValidateModel(FeatureViewModel viewModel)
        {
            if (!(viewModel is Dali207ViewModelData model)) throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(Dali207ViewModel)));
            if (model.IsValid)
            {
                // A FastFadeTime up to 28 passes, and so does 29; 30 through 255 are flagged.
                if (model.FastFadeTime.Value > 28 && model.FastFadeTime.Value != 29)
                {
                    model.FastFadeTime.Status = ParameterStatus.Error;
                    model.FastFadeTime.StatusMessage = string.Empty;
                }
                // DimmingCurve accepts 0 or any value from 3 up, so only 1 and 2 reach the Error
                // marking below.
                if (model.DimmingCurve.Value >= 3)
                {
                    return;
                }
                if (model.DimmingCurve.Value == 0)
                {
                    return;
                }
                model.DimmingCurve.Status = ParameterStatus.Error;
                model.DimmingCurve.StatusMessage = string.Empty;
            }
        }

        public static void CorrectModel(FeatureViewModel viewModel)
        {
            if (!(viewModel is Dali207ViewModelData model)) throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(Dali207ViewModel)));
            if (model.IsValid)
            {
                if (model.FastFadeTime.Value > 28 && model.FastFadeTime.Value != 29)
                {
                    // An out-of-range value is clamped to 28, so 40 becomes 28, while 29 is left
                    // as it is.
                    model.FastFadeTime.Value = 28;
                    model.FastFadeTime.Status = ParameterStatus.Configured;
                    model.FastFadeTime.StatusMessage = string.Empty;
                }
                if (model.DimmingCurve.Value >= 3)
                {
                    return;
                }
                if (model.DimmingCurve.Value == 0)
                {
                    return;
                }
                // Only 1 or 2 get here, and either is replaced by 3.
                model.DimmingCurve.Value = 3;
                model.DimmingCurve.Status = ParameterStatus.Configured;
                model.DimmingCurve.StatusMessage = string.Empty;
            }
        }
    }
}
