using System;
using FeatureGenerics.ViewModel;

namespace FeatureFcc
{
    /// <summary>
    /// Validation and correction delegates of the FCC view model.
    /// </summary>
    internal static class ViewModelValidators
    {
        internal static void ValidateFccModel(FeatureViewModel viewModel)
        {
            FccViewModelData model = viewModel as FccViewModelData;

            if (model == null)
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(FccViewModelData)));
            }

            foreach (Parameter parameter in model.Parameters.Values)
            {
                parameter.Validate();
            }
        }

        internal static void CorrectFccModel(FeatureViewModel viewModel)
        {
            FccViewModelData model = viewModel as FccViewModelData;

            if (model == null)
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(FccViewModelData)));
            }

            foreach (Parameter parameter in model.Parameters.Values)
            {
                parameter.Clip();
            }
        }
    }
}
