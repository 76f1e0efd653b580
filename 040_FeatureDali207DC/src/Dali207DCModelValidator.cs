/*
 * Checks the four channel values of a Dali207DC model and marks matching ones with a warning
 * status. CorrectModel repeats the type check and runs the same validation.
 */
using System;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureDali207DC
{
    public static class Dali207DCModelValidator
    {
        public static void ValidateModel(FeatureViewModel viewModel)
        {
            // A null or differently typed model fails the pattern match and throws
            // ArgumentException.
            if (!(viewModel is Dali207DCViewModelData model))
            {
                throw new ArgumentException(
                    string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided,
                        nameof(Dali207DCViewModelData)));
            }

            // Models that are already invalid get no warnings added.
            if (!model.IsValid)
            {
                return;
            }

            // Example: a fade time of 5 passes both tests and is flagged, while 4 or 3 are not;
            // channel 2 follows the same rule below.
            if (model.FastFadeTime.Value > 3 && model.FastFadeTime.Value != 4)
            {
                model.FastFadeTime.Status = ParameterStatus.Warning;
                model.FastFadeTime.StatusMessage = "";
            }

            if (model.DimmingCurve.Value < 0 && model.DimmingCurve.Value != 0)
            {
                model.DimmingCurve.Status = ParameterStatus.Warning;
                model.DimmingCurve.StatusMessage = "";
            }

            if (model.FastFadeTime2.Value > 3 && model.FastFadeTime2.Value != 4)
            {
                model.FastFadeTime2.Status = ParameterStatus.Warning;
                model.FastFadeTime2.StatusMessage = "";
            }

            if (model.DimmingCurve2.Value < 0 && model.DimmingCurve2.Value != 0)
            {
                model.DimmingCurve2.Status = ParameterStatus.Warning;
                model.DimmingCurve2.StatusMessage = "";
            }
        }

        public static void CorrectModel(FeatureViewModel viewModel)
        {
            if (!(viewModel is Dali207DCViewModelData model))
            {
                throw new ArgumentException(
                    string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided,
                        nameof(Dali207DCViewModelData)));
            }

            // No value is changed here; the model only receives the status flags ValidateModel
            // sets.
            ValidateModel(model);
        }
    }
}
