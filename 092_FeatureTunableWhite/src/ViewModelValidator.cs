/*
 * Checks a Tunable White view model's colour-temperature (Tc) limits and light-output option.
 * Failures are written back onto the affected parameters as Status and StatusMessage instead of
 * being thrown. Both entry points reject a null or wrongly typed model with ArgumentException,
 * then run ValidateCctRange followed by ValidateLightOutputOverTc on the same instance. No check
 * here ever clears a status, so a flag set earlier stays on the parameter.
 */
using FeatureTunableWhite;

internal static class ViewModelValidator
{
    /// <summary>
    /// Runs the type guard and then both rule checks; only null or a model that is not
    /// TunableWhiteWithoutDALI209ViewModelData makes it throw.
    /// </summary>
    internal static void ValidateViewModel(FeatureGenerics.ViewModel.FeatureViewModel viewModel)
    {
        if (viewModel is null)
        {
            throw new System.ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        // The pattern match both rejects other FeatureViewModel subclasses and yields the typed
        // reference that the rule checks need.
        if (viewModel is not TunableWhiteWithoutDALI209ViewModelData tunableWhiteViewModelData)
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(TunableWhiteWithoutDALI209ViewModelData)));
        }

        // Tc range checks run before the light-output check; the two touch different parameters,
        // so their results do not overwrite each other.
        ValidateCctRange(tunableWhiteViewModelData);

        ValidateLightOutputOverTc(tunableWhiteViewModelData);
    }  
    /// <summary>
    /// Performs the same guards and then hands the already cast instance to ValidateViewModel,
    /// which repeats the guards before validating.
    /// </summary>
    internal static void ValidateModelData(FeatureGenerics.ViewModel.FeatureViewModel viewModel)
    {
        if (viewModel is null) 
        {
            throw new System.ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        if (viewModel is not TunableWhiteWithoutDALI209ViewModelData tunableWhiteViewModelData)
        {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(TunableWhiteWithoutDALI209ViewModelData)));
        }

        ValidateViewModel(tunableWhiteViewModelData);
    }
    /// <summary>
    /// Flags Tc problems in three independent if blocks, so several can fire in one call. A later
    /// block overwrites the StatusMessage an earlier one wrote on the same parameter. For example,
    /// an inverted range followed by a too-low warmest value leaves the warmest parameter showing
    /// the limit message, not LocalizedText30.
    /// </summary>
    private static void ValidateCctRange(TunableWhiteWithoutDALI209ViewModelData viewModel)
    {
        int tcCoolest = viewModel.TcPhysicalCoolest.Value;
        int tcWarmest = viewModel.TcPhysicalWarmest.Value;

        // Coolest below warmest means an inverted range, so both ends get the same message and
        // status.
        if (tcCoolest < tcWarmest)
        {
            viewModel.TcPhysicalWarmest.StatusMessage = Strings.LocalizedText30;
            viewModel.TcPhysicalCoolest.StatusMessage = Strings.LocalizedText30;
            viewModel.TcPhysicalWarmest.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);    
            viewModel.TcPhysicalCoolest.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
        }
        // When ConfigurationMethod matches constant 4, the Tc parameters themselves are flagged.
        // FlexTuneProperties chooses the bound pair: constants 105/106 when it matches constant 4,
        // otherwise 107/108.
        if (viewModel.ConfigurationMethod.Value == CalibrationConstants.GetConstant(4))
        {
            if (viewModel.FlexTuneProperties.Value == CalibrationConstants.GetConstant(4))
            {
                // Each bound is also formatted into the message, so the text shows the limit that
                // was crossed.
                if (viewModel.TcPhysicalWarmest.Value < CalibrationConstants.GetConstant(105))
                {
                    viewModel.TcPhysicalWarmest.StatusMessage = string.Format(Strings.LocalizedText24, CalibrationConstants.GetConstant(105));
                    viewModel.TcPhysicalWarmest.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                }
                if (viewModel.TcPhysicalCoolest.Value > CalibrationConstants.GetConstant(106))
                {
                    viewModel.TcPhysicalCoolest.StatusMessage = string.Format(Strings.LocalizedText23, CalibrationConstants.GetConstant(106));
                    viewModel.TcPhysicalCoolest.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                }
            }
            else
            {
                if (viewModel.TcPhysicalWarmest.Value < CalibrationConstants.GetConstant(107))
                {
                    viewModel.TcPhysicalWarmest.StatusMessage = string.Format(Strings.LocalizedText24, CalibrationConstants.GetConstant(107));
                    viewModel.TcPhysicalWarmest.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                }
                if (viewModel.TcPhysicalCoolest.Value > CalibrationConstants.GetConstant(108))
                {
                    viewModel.TcPhysicalCoolest.StatusMessage = string.Format(Strings.LocalizedText23, CalibrationConstants.GetConstant(108));
                    viewModel.TcPhysicalCoolest.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                }
            }
        }
        // When ConfigurationMethod is 0, the Tc values are still compared, but the errors go onto
        // the WarmX/WarmY and CoolX/CoolY parameters instead.
        if (viewModel.ConfigurationMethod.Value == 0)
        {
            // FlexTuneProperties is tested separately for the warm side (constant 109, else 6) and
            // the cool side.
            if (viewModel.FlexTuneProperties.Value == CalibrationConstants.GetConstant(4))
            {
                if (viewModel.TcPhysicalWarmest.Value < CalibrationConstants.GetConstant(109))
                {
                    viewModel.WarmX.StatusMessage = string.Format(Strings.LocalizedText02, CalibrationConstants.GetConstant(109));
                    viewModel.WarmX.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                    viewModel.WarmY.StatusMessage = string.Format(Strings.LocalizedText02, CalibrationConstants.GetConstant(109));
                    viewModel.WarmY.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                }
            }
            else
            {
                if (viewModel.TcPhysicalWarmest.Value < CalibrationConstants.GetConstant(6))
                {
                    viewModel.WarmX.StatusMessage = string.Format(Strings.LocalizedText02, CalibrationConstants.GetConstant(6));
                    viewModel.WarmX.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                    viewModel.WarmY.StatusMessage = string.Format(Strings.LocalizedText02, CalibrationConstants.GetConstant(6));
                    viewModel.WarmY.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                }
            }
            if (viewModel.FlexTuneProperties.Value == CalibrationConstants.GetConstant(4))
            {
                // Constant 106 is the same coolest bound used for the flex case in the
                // ConfigurationMethod branch above.
                if (viewModel.TcPhysicalCoolest.Value > CalibrationConstants.GetConstant(106))
                {
                    viewModel.CoolX.StatusMessage = string.Format(Strings.LocalizedText01, CalibrationConstants.GetConstant(106));
                    viewModel.CoolX.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                    viewModel.CoolY.StatusMessage = string.Format(Strings.LocalizedText01, CalibrationConstants.GetConstant(106));
                    viewModel.CoolY.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                }
            }
            else
            {
                if (viewModel.TcPhysicalCoolest.Value > CalibrationConstants.GetConstant(9))
                {
                    viewModel.CoolX.StatusMessage = string.Format(Strings.LocalizedText01, CalibrationConstants.GetConstant(9));
                    viewModel.CoolX.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                    viewModel.CoolY.StatusMessage = string.Format(Strings.LocalizedText01, CalibrationConstants.GetConstant(9));
                    viewModel.CoolY.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                }
            }
        }
    }

    /// <summary>
    /// Flags LightOutputOverTc when Utility.Calculation.IsBitSet returns false for its current
    /// value against CctLightOutputControlOptions; when it returns true, nothing changes.
    /// </summary>
    private static void ValidateLightOutputOverTc(TunableWhiteWithoutDALI209ViewModelData viewModel)
    {     
        bool isBitSet = Utility.Calculation.IsBitSet(viewModel.LightOutputOverTc.Value, viewModel.CctLightOutputControlOptions);

        switch (isBitSet)
        {
            case true:
                break;
            case false:
                viewModel.LightOutputOverTc.Status = (FeatureGenerics.ViewModel.ParameterStatus)CalibrationConstants.GetConstant(3);
                // The parameter's value is also used as an index into
                // TunableWhiteDefaults.LightOutputOverTcList to name the rejected option, so it
                // must lie within that list's range.
                viewModel.LightOutputOverTc.StatusMessage = string.Format(Strings.LocalizedText26, TunableWhiteDefaults.LightOutputOverTcList[viewModel.LightOutputOverTc.Value]);
                break;
        }
    }
}
