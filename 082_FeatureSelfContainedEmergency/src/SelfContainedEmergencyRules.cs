/*
 * Enforces the self-contained emergency constraints on a SelfContainedEmergencyViewModelData in
 * two ways. ValidateViewModel goes through ValidateRules, which corrects each offending parameter
 * by writing the required value (or 0 for battery capacity) and setting its status to
 * ConfigurationNotPerformed. ApplyEmergencyRules goes through VerifyRules only when the model's
 * IsValid is true. VerifyRules leaves the values as they are and instead attaches a status message
 * and ConfigurationNotApplicable. Both paths check the same rules: region AU fixes the duration
 * test accept time, Fixed self-test mode fixes both test intervals, and the battery capacity must
 * be a key in the table for the chosen battery type.
 */
using FeatureGenerics.ViewModel;
using FeatureSelfContainedEmergency;
using System;

/// <summary>
/// Validators for the Self Contained Emergency feature
/// </summary>
internal static class SelfContainedEmergencyRules
{
    /// <summary>
    /// Throws ArgumentException on null or wrong-type input; a model whose IsValid is false is
    /// returned without any change.
    /// </summary>
    internal static void ApplyEmergencyRules(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        SelfContainedEmergencyViewModelData concreteViewModel = viewModel as SelfContainedEmergencyViewModelData;
        if (concreteViewModel == null)
        {
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(SelfContainedEmergencyViewModelData)));
        }
        else
        {
            if(concreteViewModel.IsValid)
            {
                VerifyRules(concreteViewModel);
            }
        }
    }

    /// <summary>
    /// Performs the same null and type checks as ApplyEmergencyRules, but applies the corrections
    /// whatever the value of IsValid.
    /// </summary>
    internal static void ValidateViewModel(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        SelfContainedEmergencyViewModelData concreteViewModel = viewModel as SelfContainedEmergencyViewModelData;
        if (concreteViewModel == null)
        {
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(SelfContainedEmergencyViewModelData)));
        }

        ValidateRules(concreteViewModel);
    }

    /// <summary>
    /// Validate for rules using ValidateViewModel to the view model.
    /// </summary>
    /// <param name="concreteViewModel"></param>
    private static void ValidateRules(SelfContainedEmergencyViewModelData concreteViewModel)
    {
        // Example: with region AU and an accept time that differs from
        // DurationTestAustraliaDefault, the value is overwritten with that default and its status
        // becomes ConfigurationNotPerformed.
        if (concreteViewModel.EmRegion.Value == (byte)SelfContainedEmergencyRegionEnum.AU
            && concreteViewModel.EmDurationTestAcceptTime.Value != concreteViewModel.DurationTestAustraliaDefault)
        {
            concreteViewModel.EmDurationTestAcceptTime.Value = concreteViewModel.DurationTestAustraliaDefault;
            concreteViewModel.EmDurationTestAcceptTime.Status = ParameterStatus.ConfigurationNotPerformed;
        }
        
        // In Fixed mode both intervals are forced to their fixed-mode values, each checked on its
        // own so that only a differing one has its status changed.
        if(concreteViewModel.EmSelfTestMode.Value == (byte)SelfContainedEmergencyModesEnum.Fixed)
        {
            if(concreteViewModel.EmFunctionTestInterval.Value != concreteViewModel.FunctionTestIntervalFixedMode)
            {
                concreteViewModel.EmFunctionTestInterval.Value = concreteViewModel.FunctionTestIntervalFixedMode;
                concreteViewModel.EmFunctionTestInterval.Status = ParameterStatus.ConfigurationNotPerformed;
            }
        }
        if ( concreteViewModel.EmSelfTestMode.Value == (byte)SelfContainedEmergencyModesEnum.Fixed && concreteViewModel.EmDurationTestInterval.Value != concreteViewModel.DurationTestIntervalFixedMode)
        {
            concreteViewModel.EmDurationTestInterval.Value = concreteViewModel.DurationTestIntervalFixedMode;
            concreteViewModel.EmDurationTestInterval.Status = ParameterStatus.ConfigurationNotPerformed;
        }

        // A capacity not listed for the selected battery type is reset to 0; whether 0 then counts
        // as valid depends on the contents of the defaults tables.
        if(!ValidateBatteryCapacity(concreteViewModel))
        {
            concreteViewModel.EmBatteryCapacity.Value = 0;
            concreteViewModel.EmBatteryCapacity.Status = ParameterStatus.ConfigurationNotPerformed;
        }


    }

    /// <summary>
    /// Verify for the model with ApplyEmergencyRules
    /// </summary>
    /// <param name="concreteViewModel"></param>
    private static void VerifyRules(SelfContainedEmergencyViewModelData concreteViewModel)
    {
        // The single guarded case breaks for every region other than AU, so the default branch
        // runs only for AU, which makes this switch the same as an if on region equal to AU.
        switch (concreteViewModel.EmRegion.Value)
        {
            case var _ when concreteViewModel.EmRegion.Value != (byte)SelfContainedEmergencyRegionEnum.AU:
                {
                    break;
                }
            default:
                // Flags the value instead of correcting it: it stays as entered and is marked with
                // Strings.qn and ConfigurationNotApplicable.
                if (concreteViewModel.EmDurationTestAcceptTime.Value != concreteViewModel.DurationTestAustraliaDefault)
                {
                    concreteViewModel.EmDurationTestAcceptTime.StatusMessage = Strings.qn;
                    concreteViewModel.EmDurationTestAcceptTime.Status = ParameterStatus.ConfigurationNotApplicable;
                }
                break;
        }

        if (concreteViewModel.EmSelfTestMode.Value == (byte)SelfContainedEmergencyModesEnum.Fixed)
        {
            if (concreteViewModel.EmFunctionTestInterval.Value != concreteViewModel.FunctionTestIntervalFixedMode)
            {
                concreteViewModel.EmFunctionTestInterval.StatusMessage = Strings.qp;
                concreteViewModel.EmFunctionTestInterval.Status = ParameterStatus.ConfigurationNotApplicable;
            }
        }

        // Mirrors the fixed-mode checks in ValidateRules, with Strings.qp for the function
        // interval and Strings.qo for the duration interval.
        if (concreteViewModel.EmSelfTestMode.Value == (byte)SelfContainedEmergencyModesEnum.Fixed && concreteViewModel.EmDurationTestInterval.Value != concreteViewModel.DurationTestIntervalFixedMode)
        {
            concreteViewModel.EmDurationTestInterval.StatusMessage = Strings.qo;
            concreteViewModel.EmDurationTestInterval.Status = ParameterStatus.ConfigurationNotApplicable;
        }

        // The capacity is left unchanged here and only marked with Strings.qm.
        if (!ValidateBatteryCapacity(concreteViewModel))
        {
            concreteViewModel.EmBatteryCapacity.StatusMessage = Strings.qm;
            concreteViewModel.EmBatteryCapacity.Status = ParameterStatus.ConfigurationNotApplicable;
        }

    }

    /// <summary>
    /// To Validate the Battery Capacity for all three types - NiMh, NMC, LFP
    /// </summary>
    /// <param name="concreteViewModel"></param>
    /// <returns></returns>
    private static bool ValidateBatteryCapacity(SelfContainedEmergencyViewModelData concreteViewModel) 
    {
        // A capacity is valid only when it is a key in the defaults dictionary that matches the
        // battery type.
        byte batteryType = concreteViewModel.EmBatteryType.Value;

        if (batteryType == (byte)SelfContainedEmergencyBatteryType.Nimh
            && SelfContainedEmergencyViewModelDefaults.BatteryCapacityForNimhDefaults.ContainsKey(concreteViewModel.EmBatteryCapacity.Value))
        {
            return true;
        }

        if (concreteViewModel.EmBatteryType.Value == (byte)SelfContainedEmergencyBatteryType.Nmc
            && SelfContainedEmergencyViewModelDefaults.BatteryCapacityForNmcDefaults.ContainsKey(concreteViewModel.EmBatteryCapacity.Value))
        {
            return true;
        }

        if (concreteViewModel.EmBatteryType.Value == (byte)SelfContainedEmergencyBatteryType.Lfp
            && SelfContainedEmergencyViewModelDefaults.BatteryCapacityForLfpDefaults.ContainsKey(concreteViewModel.EmBatteryCapacity.Value))
        {
            return true;
        }

        // Also reached for any battery type other than Nimh, Nmc or Lfp, so such a type always
        // fails the check.
        return false;
    }
}
