/*
 * Checks and recalculates the PWM width of adaptive-lighting view models. Both internal entry
 * points take any FeatureViewModel and throw ArgumentException for null or for anything that is
 * not AloViewModelData. Valid models go to private overloads, which act only on feature version
 * V3. The check marks AloValue as an error, and the recalculation overwrites PwmWidth and clears
 * that status.
 */
using System;
using FeatureAlo;
using FeatureGenerics.ViewModel;

internal static class PwmWidthValidator
{
    /// <summary>
    /// Determines validation rules to be applied for given <paramref name="viewModel"/>
    /// </summary>
    /// <param name="viewModel">View model</param>
    /// <exception cref="ArgumentException">Thrown when null or unknown view model is provided</exception>
    internal static void CheckPwmWidthStatus(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        // The cast gives null for any other model type, so such models reach the exception below.
        AloViewModelData adaptiveLightingModel = viewModel as AloViewModelData;
        if (adaptiveLightingModel != null)
        {
            // The argument's static type is AloViewModelData, so this calls the private overload
            // rather than recursing.
            CheckPwmWidthStatus(adaptiveLightingModel);
            return;
        }
        
        throw new ArgumentException(
            string.Format(
                FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided,
                nameof(AloViewModelData)));
    }

    /// <summary>
    /// Recalculates the PWM width for given <paramref name="viewModel"/>
    /// </summary>
    /// <param name="viewModel">View model</param>
    /// <exception cref="ArgumentException">Thrown when null or unknown view model is provided</exception>
    internal static void RecalculatePwmWidth(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        AloViewModelData adaptiveLightingModel = viewModel as AloViewModelData;
        if (adaptiveLightingModel != null)
        {
            RecalculatePwmWidth(adaptiveLightingModel);
            return;
        }
        
        throw new ArgumentException(
            string.Format(
                FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided,
                nameof(AloViewModelData)));
    }

    private static void CheckPwmWidthStatus(AloViewModelData viewModel)
    {
        // Models of any other version are left unchanged, including their status.
        if (viewModel.FeatureVersion != (int) FeatureVersion.V3)
        {
            return;
        }

        int pwmPeriod = viewModel.PwmPeriod;
        const int fixedPwmPeriod = 4000;
        // For example, a period of 5000 marks the value as an error even when the width is
        // correct.
        if (pwmPeriod != fixedPwmPeriod)
        {
            viewModel.AloValue.Status = ParameterStatus.Error;
            viewModel.AloValue.StatusMessage = Strings.AloDescription;
        }

        // Either mismatch alone sets the same error. Neither check resets the status when values
        // agree, so an earlier error stays.
        if (viewModel.PwmWidth != AloUtility.CalculatePwmWidthValue(viewModel))
        {
            viewModel.AloValue.Status = ParameterStatus.Error;
            viewModel.AloValue.StatusMessage = Strings.AloDescription;
        }
    }

    private static void RecalculatePwmWidth(AloViewModelData viewModel)
    {
        if (viewModel.FeatureVersion != (int) FeatureVersion.V3)
        {
            return;
        }

        // The status is cleared without checking the period, so an error from a mismatched period
        // is also removed.
        viewModel.PwmWidth = AloUtility.CalculatePwmWidthValue(viewModel);
        viewModel.AloValue.Status = ParameterStatus.None;
        viewModel.AloValue.StatusMessage = string.Empty;
    }
}
