/*
 * Checks a factory link view model and marks invalid fields with an error status and message.
 * Validate passes the model to ValidateModel, which throws ArgumentException for any other model
 * type. It calls UpdateStatus only when the model is already valid. UpdateStatus first checks the
 * characters of both fields, then checks the luminaire and version pair against the model's
 * Luminaires list.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Linq;

namespace FeatureEcoFactoryLink
{
    /// <summary>
    /// The validator.
    /// </summary>
    internal static class FactoryLinkValidator
    {
        /// <summary>
        /// The validate.
        /// </summary>
        /// <param name="viewModel">
        /// The view model.
        /// </param>
        /// <exception cref="ArgumentException">
        /// View model is not of type <see cref="FactoryLinkViewModelData"/>
        /// </exception>
        internal static void ValidateModel(FeatureViewModel viewModel)
        {
            var concreteViewModel = viewModel as FactoryLinkViewModelData;

            if (concreteViewModel == null)
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, typeof(FactoryLinkViewModelData)));
            }

            // Status is only added here, never cleared, so earlier errors on a field stay as they
            // are.
            if (concreteViewModel.IsValid)
            {
                UpdateStatus(concreteViewModel);
            }
        }

        internal static void Validate(FeatureViewModel viewModel)
        {
            ValidateModel(viewModel);
        }

        private static bool HasForbiddenCharacter(string inputStr)
        {
            // A character below 48 ('0') or above 126 ('~') counts as forbidden, so a space (32)
            // or '.' (46) fails. Null gives false.
            return inputStr?.Any(c => c < 48 || c > 126) == true;
        }

        private static void UpdateStatus(FactoryLinkViewModelData concreteViewModel)             
        {
            if (HasForbiddenCharacter(concreteViewModel.Luminaire.Value))
            {
                concreteViewModel.Luminaire.Status = ParameterStatus.Error;
                concreteViewModel.Luminaire.StatusMessage = FeatureGenerics.FeatureGenericStrings.Validator_InvalidInputCharacter;
            }

            if (HasForbiddenCharacter(concreteViewModel.LuminaireVersion.Value))
            {
                concreteViewModel.LuminaireVersion.Status = ParameterStatus.Error;
                concreteViewModel.LuminaireVersion.StatusMessage = FeatureGenerics.FeatureGenericStrings.Validator_InvalidInputCharacter;
            }

            // A pair found in Luminaires returns early, but any character errors set above still
            // stand.
            if (concreteViewModel.Luminaires != null && concreteViewModel.Luminaires.Any(x=>x.Item1 == concreteViewModel.Luminaire.Value && x.Item2 == concreteViewModel.LuminaireVersion.Value))
                return;
            
            // If there is no match, only the Luminaire field gets the error. For example, when
            // Luminaires is null and both values are empty, no error is set.
            if (concreteViewModel.Luminaires != null || !string.IsNullOrEmpty(concreteViewModel.Luminaire.Value) || !string.IsNullOrEmpty(concreteViewModel.LuminaireVersion.Value))
            {
                concreteViewModel.Luminaire.Status = ParameterStatus.Error;
                concreteViewModel.Luminaire.StatusMessage = Strings.DefaultMessage;
            }
        }
    }
}
