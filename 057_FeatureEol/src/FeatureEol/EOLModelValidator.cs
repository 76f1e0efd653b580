/*
 * Static helpers for EOL view models. One flags values that are not a multiple of StepSize as
 * suggestions, and the other rounds an invalid off-step value down to a multiple. Both throw
 * ArgumentException for other model types.
 */
using FeatureGenerics.ViewModel;
using System;

namespace FeatureEol
{
    public static class EOLModelValidator
    {
        internal static void ValidateEolValue(FeatureViewModel viewModel)
        {
            // The as cast yields null for a null argument or a non-EOL model, and both cases lead
            // to the exception.
            EOLViewModelData model = viewModel as EOLViewModelData;

            if (model == null)
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, ResourceStringLoader.GetString(20195)));
            }

            // A value is flagged whenever it is off-step;
            // a StepSize of zero would throw on the remainder.
            if (model.EOLValue.Value % model.StepSize != 0)
            {
                // Only the off-step case sets a status; an on-step value keeps whatever status it
                // already had.
                model.EOLValue.Status = ParameterStatus.Suggestion;
                model.EOLValue.StatusMessage = string.Format(Strings.ValueShouldBeMultipleOfX, model.StepSize);
            }
        }

        internal static void CloneNormalizedEol(FeatureViewModel viewModel)
        {
            EOLViewModelData model = viewModel as EOLViewModelData;

            if (model == null)
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, ResourceStringLoader.GetString(20180)));
            }

            // Example: Value 37 with StepSize 5 gives 37 / 5 = 7, and 7 * 5 = 35. Integer division
            // truncates toward zero, so -37 becomes -35.
            if (!model.IsValid && model.EOLValue.Value % model.StepSize != 0)
            {
                // The rounded value is set on a clone, then copied back into the original model
                // through Copy.
                EOLViewModelData normalized = (EOLViewModelData)model.Clone();
                normalized.EOLValue.Value = model.EOLValue.Value / model.StepSize * model.StepSize;
                model.Copy(normalized);
            }
        }
    }
}
