using System;
using FeatureCctMultiChannel;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System.Reflection;

/// <summary>
///     This class contains the methods to validate the properties of the CctMultiChannel feature.
///     This class is required to avoid any circular dependency with local project.
/// </summary>
internal static class CctRangeValidator
{
    #region Methods

    /// <summary>
    /// This method validates the Cct Min Max values, then the CCT Value, then the CCT Curves.
    /// If the CCT Value is outside the Min Max range, then the CCT Curves are also marked invalid.
    /// </summary>
    /// <param name="viewModel">View model received from the driver layer.</param>
    internal static void ValidateCctRange(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        var concreteViewModel = viewModel as CctMultiChannelViewModelData;
        if (concreteViewModel == null)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, CctMultiChannelVersionInfo.AssemblyName));
        }

        // Range, value, share and order checks run only while the model is still valid; a model
        // already marked invalid gets none of these messages.
        if (concreteViewModel.IsValid)
        {
            var minCctValue = concreteViewModel.MinCctValue.Value;
            var maxCctValue = concreteViewModel.MaxCctValue.Value;

            // Both ends are flagged, so the user sees the conflict on either field. Equal values
            // pass.
            if (minCctValue > maxCctValue)
            {
                concreteViewModel.MinCctValue.StatusMessage = Strings.ResourceTextEleven;
                concreteViewModel.MaxCctValue.StatusMessage = Strings.ResourceTextTen;
                concreteViewModel.MinCctValue.Status = ParameterStatus.Invalid;
                concreteViewModel.MaxCctValue.Status = ParameterStatus.Invalid;
            }

            // A value outside the range puts its message on the curves group and marks the value
            // itself invalid.
            if (concreteViewModel.CctValue.Value < concreteViewModel.MinCctValue.Value ||
                concreteViewModel.CctValue.Value > concreteViewModel.MaxCctValue.Value)
            {
                concreteViewModel.CctCurves.StatusMessage = Strings.ResourceTextNine;
                concreteViewModel.CctValue.Status = ParameterStatus.Invalid;
            }

            // The share and bound checks run before the order check, so one curve value can be
            // flagged twice and end with the order message.
            ValidateProperties(concreteViewModel);
            ValidateCurveOrder(concreteViewModel);
        }
    }

    /// <summary>
    /// This method validates the Cct Min Max values then validates CCT Value. If either of them is invalid, then the value is reseted to the closest valid value.
    /// Afterwards the whole view model is validated again.
    /// </summary>
    /// <param name="viewModel">View model received from the driver layer.</param>
    internal static void ClampCctToRange(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        var concreteViewModel = viewModel as CctMultiChannelViewModelData;
        if (concreteViewModel == null)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, CctMultiChannelVersionInfo.AssemblyName));
        }

        // An inverted range is repaired by lowering the minimum to its own lower bound, not by
        // swapping. Example: min 6500, max 3000, lower bound 2700 gives a range of 2700 to 3000.
        if (concreteViewModel.MinCctValue.Value > concreteViewModel.MaxCctValue.Value)
        {
            concreteViewModel.MinCctValue.Value = concreteViewModel.MinCctValue.Min;
            concreteViewModel.MinCctValue.Status = ParameterStatus.Invalid;
            concreteViewModel.MaxCctValue.Status = ParameterStatus.Invalid;
        }

        // The value is clamped against the range as it stands after any repair above. Example:
        // value 2000 in 2700 to 3000 becomes 2700.
        if (concreteViewModel.CctValue.Value < concreteViewModel.MinCctValue.Value)
        {
            concreteViewModel.CctValue.Value = concreteViewModel.MinCctValue.Value;
            concreteViewModel.CctValue.Status = ParameterStatus.Invalid;
        }

        if (concreteViewModel.CctValue.Value > concreteViewModel.MaxCctValue.Value)
        {
            concreteViewModel.CctValue.Value = concreteViewModel.MaxCctValue.Value;
            concreteViewModel.CctValue.Status = ParameterStatus.Invalid;
        }

        // Full validation runs again, so the clamped values also pass through the curve checks.
        // Statuses set to invalid here are not reset by it.
        ValidateCctRange(concreteViewModel);
    }

    /// <summary>
    ///     This method validates the active CCT Curves values and marks Invalid if the percentages exceed 100 or the curve value is outside the Min Max bound.
    /// </summary>
    /// <param name="concreteViewModel">
    /// This is the concrete view model for CctMultiChannel Feature.
    /// </param>
    private static void ValidateProperties(CctMultiChannelViewModelData concreteViewModel)
    {
        var cctCurves = concreteViewModel.CctCurves.Parameters;

        // Only the first NumberOfActiveCurves entries are checked; the list must hold at least
        // that many.
        for (int i = 0; i < concreteViewModel.NumberOfActiveCurves.Value; i++)
        {
            var parameterGroup = cctCurves[i];

            // A sum of exactly 100 passes, while 60 and 50 (110) flag both shares.
            if (parameterGroup.ColdPercentageParameter.Value + parameterGroup.WarmPercentageParameter.Value > 100)
            {
                parameterGroup.WarmPercentageParameter.StatusMessage = Strings.ResourceTextSixteen;
                parameterGroup.WarmPercentageParameter.Status = ParameterStatus.Invalid;
                parameterGroup.ColdPercentageParameter.StatusMessage = Strings.ResourceTextSixteen;
                parameterGroup.ColdPercentageParameter.Status = ParameterStatus.Invalid;
            }

            // An else-if gives a curve only one bound message; a curve value equal to either bound
            // passes.
            if (parameterGroup.CctCurveValueParameter.Value < concreteViewModel.MinCctValue.Value)
            {
                parameterGroup.CctCurveValueParameter.StatusMessage = Strings.ResourceTextEight;
                parameterGroup.CctCurveValueParameter.Status = ParameterStatus.Invalid;
            }
            else if (parameterGroup.CctCurveValueParameter.Value > concreteViewModel.MaxCctValue.Value)
            {
                parameterGroup.CctCurveValueParameter.StatusMessage = Strings.ResourceTextSeven;
                parameterGroup.CctCurveValueParameter.Status = ParameterStatus.Invalid;
            }
        }
    }

    /// <summary>
    /// CCT values in the CCT curve are used to sort the curves in ascending order of CCT.
    /// This method validates that the sort is performed correctly.
    /// </summary>
    /// <param name="concreteViewModel">
    /// This is the concrete view model for CctMultiChannel Feature.
    /// </param>
    private static void ValidateCurveOrder(CctMultiChannelViewModelData concreteViewModel)
    {
        // Zero or fewer active curves means there is no order to check.
        if (concreteViewModel.NumberOfActiveCurves.Value < 1)
        {
            return;
        }

        var cctCurves = concreteViewModel.CctCurves.Parameters;
        // Starting at 0 means a first curve value of 0 or less is flagged as out of order.
        int maxCurveValue = 0;

        for (int i = 0; i < concreteViewModel.NumberOfActiveCurves.Value; i++)
        {
            // The test uses <=, so duplicates are flagged as well. Example: 3000, 3000, 2500 flags
            // the second and third curves.
            if (cctCurves[i].CctCurveValueParameter.Value <= maxCurveValue)
            {
                cctCurves[i].CctCurveValueParameter.StatusMessage = Strings.ResourceTextThree;
                cctCurves[i].CctCurveValueParameter.Status = ParameterStatus.Invalid;
            }

            // A running maximum is kept, so every value after a high one is compared against it,
            // not only against its neighbour.
            maxCurveValue = Math.Max(cctCurves[i].CctCurveValueParameter.Value, maxCurveValue);
        }
    }

    #endregion
} // Class ends
