using FeatureGenerics.ViewModel;
using System;
using System.Linq;
using System.Text;
using FeatureSrBridgeZtvOutput;

internal static class CurveViewModelValidator
{
    /// <summary>
    /// Selection value that means the user-defined points are in use; only then is the point order
    /// checked.
    /// </summary>
    private const byte USER_SPECIFIED_CURVE = byte.MaxValue;

    /// <summary>
    /// Problems are reported by marking parameters Invalid with a message, not by throwing; only a
    /// null or wrongly typed view model throws.
    /// </summary>
    internal static void ValidateViewModel(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new System.ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        SrBridgeZtvOutputViewModelData concreteViewModel = viewModel as SrBridgeZtvOutputViewModelData;
        if (concreteViewModel == null)
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, ErrorMessages.lu(6364)));
        }

        // Check ZtvCurveSelection is populated with valid selection
        if (!SrBridgeZtvOutputViewModelDefaults.ZtvCurves.ContainsKey(concreteViewModel.ZtvCurveSelection.Value))
        {
            concreteViewModel.ZtvCurveSelection.Status = ParameterStatus.Invalid;
            concreteViewModel.ZtvCurveSelection.StatusMessage = Strings.ResourceText06;
        }

        // Check that at least one ZTV Curve has been specified for this selection 
        if (concreteViewModel.UserSpecifiedCurves.Parameters.Count.Equals(0))
        {
            concreteViewModel.UserSpecifiedCurves.Status = ParameterStatus.Invalid;
            concreteViewModel.UserSpecifiedCurves.StatusMessage = Strings.ResourceText07;
        }

        // Check that no more then the maximum allowed number ZTV Curves have been specified
        if (concreteViewModel.UserSpecifiedCurves.Parameters.Count > concreteViewModel.MaxNumberOfUserSpecifiedCurves)
        {
            concreteViewModel.UserSpecifiedCurves.Status = ParameterStatus.Invalid;
            concreteViewModel.UserSpecifiedCurves.StatusMessage = Strings.ResourceText09;
        }

        // Check that curves are not the same
        if (concreteViewModel.ZtvCurveSelection.Value.Equals(USER_SPECIFIED_CURVE))
        {
            CheckValidCurveOrder(concreteViewModel);
        }
    }
    
    internal static void ValidateModel(FeatureViewModel viewModel)
    {
        CurveViewModelValidator.ValidateViewModel(viewModel);
    }

    /// <summary>
    /// Points must rise strictly in both dim level and output voltage; every problem found is
    /// appended into one message, numbered from 1.
    /// </summary>
    private static void CheckValidCurveOrder(SrBridgeZtvOutputViewModelData concreteViewModel)
    {
        // Starting at zero means a first point with dim level 0 is reported as equal to its
        // predecessor, while a first voltage of 0 is allowed by the index check below.
        byte previousCurve = 0;
        byte previousOutputVoltage = 0;
       
        StringBuilder statusMesssage = new StringBuilder();
        uint index = 0;

        foreach (UserSpecifiedCurve curve in concreteViewModel.UserSpecifiedCurves.Parameters)
        {
            // Depending on whether the start point or end point of the curves has been specified
            // The dim level of the current curve must be greater than the last one. 
            if (curve.DimLevel.Value < previousCurve)
            {
                statusMesssage.Append(string.Format(Strings.ResourceText02, index + 1));
            }
            else if (curve.DimLevel.Value == previousCurve)
            {
                statusMesssage.Append(string.Format(Strings.ResourceText03, index + 1));
            }

            if (curve.OutputVoltage.Value < previousOutputVoltage)
            {
                statusMesssage.Append(string.Format(Strings.ResourceText04, index + 1));
            }
            else if (curve.OutputVoltage.Value == previousOutputVoltage)
            {
                // A first point at 0 V is accepted; later points must be above the previous
                // voltage.
                if (index != 0)
                {
                    statusMesssage.Append(string.Format(Strings.ResourceText05, index + 1));
                }
            }

            previousCurve = curve.DimLevel.Value;
            previousOutputVoltage = curve.OutputVoltage.Value;

            // Unsigned and only used for messages, so the count cannot go negative.
            index++;
        }

        // Some error has been detected
        if (statusMesssage.Length > 0)
        {
            concreteViewModel.UserSpecifiedCurves.StatusMessage = statusMesssage.ToString();
            concreteViewModel.UserSpecifiedCurves.Status = ParameterStatus.Invalid;
        }
    }
}
