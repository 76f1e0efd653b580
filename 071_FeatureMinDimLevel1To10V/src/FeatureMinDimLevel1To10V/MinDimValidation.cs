/*
 * Validates a min-dim view model. Null input and any type other than
 * MinDimLevel1To10VViewModelData throw. A bad curve or fade time does not throw; it marks the
 * parameter with an error status and message. The checks run in a fixed order: curve selection
 * first, because it sets LightLevel.Min before LightLevel.Validate runs.
 */
using System;
using FeatureGenerics.ViewModel;

namespace FeatureMinDimLevel1To10V
{
    internal static class MinDimValidation
    {
        /// <summary>
        /// These are CurveSelection values that the curve checks compare against.
        /// </summary>
        private const byte ONE_TO_NINE_VOLT_LINEAR_INDEX = 2;
        private const byte ONE_TO_NINE_VOLT_REVERSED_LINEAR = 4;

        internal static void ValidateViewModel(FeatureViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
            }

            if (viewModel is MinDimLevel1To10VViewModelData model)
            {
                ValidateCurveSelection(model);

                model.LightLevel.Validate();

                ValidateDimToOff(model);

                model.MinDimCurrentLevel.Validate();

                model.EnableMinDimCurrentLevel.Validate();
            }
            else
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(MinDimLevel1To10VViewModelData)));
            }
        }

        internal static void ValidateViewModelInput(FeatureViewModel viewModel)
        {
            ValidateViewModel(viewModel);
        }

        private static void ValidateCurveSelection(MinDimLevel1To10VViewModelData model)
        {
            if (!model.HasCurveSelection)
            {
                return;
            }

            Parameter<int> modelLightLevel = model.LightLevel;
            // Reversed linear (value 4) takes the default minimum. Every other curve, for example
            // value 2, restores OriginalMinDimLevel, so switching back resets the bound.
            modelLightLevel.Min = (model.CurveSelection.Value == ONE_TO_NINE_VOLT_REVERSED_LINEAR) ? MinDimLevel1To10VViewModelDefaults.DefaultDimCurveMinDimLevel : model.OriginalMinDimLevel;

            // This flags a missing curve table, a value not among its keys, or a value above 2
            // when the feature version is older than the one that added curve selection. For
            // example, value 4 on an older version errors even if it is a key.
            if (model.AvailableCurves == null || (model.AvailableCurves.ContainsKey(model.CurveSelection.Value) == false) ||
                (((model.FeatureVersion < MinDimLevel1To10VViewModelData.FEATURE_VERSION_ADDED_CURVE_SELECTION) && (model.CurveSelection.Value > ONE_TO_NINE_VOLT_LINEAR_INDEX))))
            {
                model.CurveSelection.Status = ParameterStatus.Error;
                model.CurveSelection.StatusMessage = Strings.DimOffEnabledLabel;
            }
        }

        private static void ValidateDimToOff(MinDimLevel1To10VViewModelData model)
        {
            if (!model.HasDimToOff)
            {
                return;
            }

            // Fade times are checked only while dim-to-off is enabled.
            if (!model.EnabledDimToOff.Value)
            {
                return;
            }

            // Each fade time must be a key of FadeTimeDefaults. The two checks are independent, so
            // both fade times can be flagged at once.
            if (!MinDimLevel1To10VViewModelDefaults.FadeTimeDefaults.ContainsKey(model.FadeOnTime.Value))
            {
                model.FadeOnTime.Status = ParameterStatus.Error;
                model.FadeOnTime.StatusMessage = Strings.MinimumLevelLabel;
            }

            if (!MinDimLevel1To10VViewModelDefaults.FadeTimeDefaults.ContainsKey(model.FadeOffTime.Value))
            {
                model.FadeOffTime.Status = ParameterStatus.Error;
                model.FadeOffTime.StatusMessage = Strings.MinimumLevelLabel;
            }
        }
    }
}
