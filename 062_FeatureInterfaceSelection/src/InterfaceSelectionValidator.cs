/*
 * Checks the selected interface against the device capability flags on the model and marks it with
 * a warning message when it does not fit. The checks run in a fixed order, so when several of them
 * match, the last one sets the message. The code only ever sets Warning; it never clears a status
 * or changes the selected value.
 */
using System;
using FeatureGenerics.ViewModel;
using FeatureInterfaceSelection;
using Utility;

internal static class InterfaceSelectionValidator
{
    internal static void ValidateModel(FeatureViewModel viewModel)
    {
        // The `as` cast yields null for any other model type, and that case is reported through an
        // ArgumentException.
        var featureViewModel = viewModel as InterfaceSelectionViewModelData;

        if (featureViewModel == null)
        {
            throw new ArgumentException(String.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(InterfaceSelectionViewModelData)));
        }

        // DaliSwitch is flagged only when the model reports no 1-10V capability.
        if (!featureViewModel.Has1To10V)
        {
            if(featureViewModel.SelectedInterface.Value == (int)InterfacesRosemont.DaliSwitch)
            {
                featureViewModel.SelectedInterface.Status = ParameterStatus.Warning;
                featureViewModel.SelectedInterface.StatusMessage = Strings.PromptText;
            }
        }

        // AmpDim is flagged only when the model lacks AmpDim capability.
        if(!featureViewModel.HasAmpDim && featureViewModel.SelectedInterface.Value == (int)InterfacesRosemont.AmpDim)
        {
            featureViewModel.SelectedInterface.Status = ParameterStatus.Warning;
            featureViewModel.SelectedInterface.StatusMessage = Strings.HintText;
        }

        // LineSwitch is flagged only when the model lacks line switch capability.
        if (!featureViewModel.HasLineSwitch)
        {
            if (featureViewModel.SelectedInterface.Value == (int)InterfacesRosemont.LineSwitch)
            {
                featureViewModel.SelectedInterface.Status = ParameterStatus.Warning;
                featureViewModel.SelectedInterface.StatusMessage = Strings.WarningText;
            }
        }

        // Any value above LineSwitch is flagged whatever the capability flags say, and this check
        // overrides any earlier message.
        if (featureViewModel.SelectedInterface.Value > (int)InterfacesRosemont.LineSwitch)
        {
            featureViewModel.SelectedInterface.Status = ParameterStatus.Warning;
            featureViewModel.SelectedInterface.StatusMessage = Strings.TitleText;
        }
    }

    /// <summary>
    /// Forwards to ValidateModel.
    /// </summary>
    internal static void Validate(FeatureViewModel viewModel)
    {
        ValidateModel(viewModel);
    }
}
