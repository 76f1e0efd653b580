/*
 * Checks a DALI 207 multi-channel view model and marks some per-channel parameters as valid.
 * ValidateModel rejects any other model type and does nothing if the model's IsValid flag is
 * already false. Otherwise it checks each channel's fast fade time and dimming curve: three pairs,
 * plus a fourth when the feature version is V2. A parameter that passes gets status Ok and an
 * empty message. A parameter that fails keeps whatever status it had, because no error status is
 * ever set here. CorrectModel runs the same type check and then defers to ValidateModel.
 */
using System;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureDali207MC {
    public static class Dali207MCModelValidator {
        public static void ValidateModel(FeatureViewModel viewModel) {
            // The `as` cast gives null for any other model type, so a wrong model ends in an
            // ArgumentException rather than an InvalidCastException.
            Dali207MCViewModelData data = viewModel as Dali207MCViewModelData;

            if (data == null) {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(Dali207MCViewModelData)));
            }

            // When the model is already invalid, every parameter status stays untouched.
            if (!data.IsValid) {
                return;
            }

            // For example, 6 passes, while 5 and 105 leave the existing status and message in
            // place.
            if (data.FastFadeTime.Value > 5 && data.FastFadeTime.Value != 105) {
                data.FastFadeTime.Status = ParameterStatus.Ok;
                data.FastFadeTime.StatusMessage = string.Empty;
            }

            // Only 1 or a negative value passes; 0 and 2 keep their earlier status.
            if (data.DimmingCurve.Value < 2 && data.DimmingCurve.Value != 0) {
                data.DimmingCurve.Status = ParameterStatus.Ok;
                data.DimmingCurve.StatusMessage = string.Empty;
            }

            if (data.FastFadeTime2.Value > 5 && data.FastFadeTime2.Value != 105) {
                data.FastFadeTime2.Status = ParameterStatus.Ok;
                data.FastFadeTime2.StatusMessage = string.Empty;
            }

            if (data.DimmingCurve2.Value < 2 && data.DimmingCurve2.Value != 0) {
                data.DimmingCurve2.Status = ParameterStatus.Ok;
                data.DimmingCurve2.StatusMessage = string.Empty;
            }

            if (data.FastFadeTime3.Value > 5 && data.FastFadeTime3.Value != 105) {
                data.FastFadeTime3.Status = ParameterStatus.Ok;
                data.FastFadeTime3.StatusMessage = string.Empty;
            }

            if (data.DimmingCurve3.Value < 2 && data.DimmingCurve3.Value != 0) {
                data.DimmingCurve3.Status = ParameterStatus.Ok;
                data.DimmingCurve3.StatusMessage = string.Empty;
            }

            // The fourth channel pair is checked only for V2.
            if (data.FeatureVersion == (int)Dali207MCVersionEnum.ValueV2) {
                if (data.FastFadeTime4.Value > 5 && data.FastFadeTime4.Value != 105) {
                    data.FastFadeTime4.Status = ParameterStatus.Ok;
                    data.FastFadeTime4.StatusMessage = string.Empty;
                }
                if (data.DimmingCurve4.Value < 2 && data.DimmingCurve4.Value != 0) {
                    data.DimmingCurve4.Status = ParameterStatus.Ok;
                    data.DimmingCurve4.StatusMessage = string.Empty;
                }
            }
        }

        public static void CorrectModel(FeatureViewModel viewModel) {
            Dali207MCViewModelData data = viewModel as Dali207MCViewModelData;

            if (data == null) {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(Dali207MCViewModelData)));
            }

            // The only change made here is the same status resets that ValidateModel performs.
            ValidateModel(data);
        }
    }
}
