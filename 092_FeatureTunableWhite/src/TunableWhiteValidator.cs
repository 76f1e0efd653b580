/*
 * Checks a tunable white view model and marks fields that break its rules by setting their Status
 * to Incoherent with a formatted StatusMessage. Validate (or ValidateModelType, which forwards to
 * it) rejects a null or wrongly typed model by throwing, then runs three checks on the same model.
 * ValidateVerticalValues tests the physical TC limits against each other and against calibration
 * bounds chosen by configuration method and flex type. ValidateLightOutputOverTC and
 * ValidateTcRanges test the light-output option and the working TC range. No code here resets a
 * Status, so a field flagged earlier stays flagged.
 */
using System;

using FeatureGenerics;
using FeatureGenerics.ViewModel;

using FeatureTunableWhite;

using Utility;

/// <summary>
/// Class that contains tunable white specific validations
/// </summary>
internal static class TunableWhiteValidator
{
    /// <summary>
    /// Read once when the class is first used. The Flex and ConfigurationMethod pairs hold the low
    /// and high limits for the Custom flex type and the dark-point variant.
    /// </summary>
    static readonly int FlexLowTC = CalibrationConstants.GetValue(105);
    static readonly int FlexHighTC = CalibrationConstants.GetValue(106);
    static readonly int FlexLowDarkPointMax = CalibrationConstants.GetValue(107);
    static readonly int FlexHighDarkPointMax = CalibrationConstants.GetValue(108);
    static readonly int ConfigurationMethodLowTC = CalibrationConstants.GetValue(109);
    /// <summary>
    /// Reads the same calibration index as FlexHighTC, so both high TC limits always hold the same
    /// value.
    /// </summary>
    static readonly int ConfigurationMethodHighTC = CalibrationConstants.GetValue(106);
    static readonly int ConfigurationMethodLowDarkPointMax = CalibrationConstants.GetValue(6);
    static readonly int ConfigurationMethodHighDarkPointMax = CalibrationConstants.GetValue(9);

    /// <summary>
    /// Throws on bad input but reports rule breaks only through the model's field statuses. Callers
    /// must read Status and StatusMessage afterwards to see whether anything failed.
    /// </summary>
    internal static void Validate(FeatureViewModel viewModel)
    {
        if(viewModel == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        // The as cast gives null for any other FeatureViewModel subtype, so the next check catches
        // a wrong type apart from the null case above.
        TunableWhiteViewModelData tunableWhiteViewModelData =
            viewModel as TunableWhiteViewModelData;

        if(tunableWhiteViewModelData == null)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided,
                ErrorMessages.GetString(12868)));
        }

        // The three checks write separate sets of fields, so their order does not change the
        // result.
        ValidateVerticalValues(tunableWhiteViewModelData);
        ValidateLightOutputOverTC(tunableWhiteViewModelData);
        ValidateTcRanges(tunableWhiteViewModelData);
    }

    /// <summary>
    /// Makes the same null and type checks as Validate but uses a different error text. Validate
    /// then repeats them before validating.
    /// </summary>
    internal static void ValidateModelType(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        TunableWhiteViewModelData tunableWhiteViewModelData =
            viewModel as TunableWhiteViewModelData;

        if (tunableWhiteViewModelData == null)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided,
                ErrorMessages.GetString(13230)));
        }

        Validate(tunableWhiteViewModelData);
    }

    static void ValidateVerticalValues(TunableWhiteViewModelData viewModel)
    {
        // Equal coolest and warmest values pass the check below. Only a strictly smaller coolest
        // is flagged.
        int physicalCoolest = viewModel.TcPhysicalCoolest.Value;
        int physicalWarmest = viewModel.TcPhysicalWarmest.Value;

        //If coolest is below warmest
        if (physicalCoolest < physicalWarmest)
        {
            // For example, coolest 2700 and warmest 6500 flag both fields with the same message.
            viewModel.TcPhysicalWarmest.StatusMessage = Strings.LocalizedText30;
            viewModel.TcPhysicalCoolest.StatusMessage = Strings.LocalizedText30;
            viewModel.TcPhysicalWarmest.Status = ParameterStatus.Incoherent;
            viewModel.TcPhysicalCoolest.Status = ParameterStatus.Incoherent;
        }

        // Only the FlexValue and No methods get bound checks. Any other configuration method
        // leaves the physical TC limits checked only against each other. In both branches, Custom
        // flex uses the TC limits and any other flex type uses the dark-point limits.
        if (viewModel.ConfigurationMethod.Value == (byte)EnumConfigurationMethod.FlexValue)
        {
            //Flex Tune Properties check
            if (viewModel.FlexTuneProperties.Value == (byte)NetworkConfigManager.EnumConfigMethodFlexType.Custom)
            {
                //Check TC Physical Warmest against FlexLowTC
                if (viewModel.TcPhysicalWarmest.Value < FlexLowTC)
                {
                    // When the coolest-below-warmest check has already fired, this replaces that
                    // message, so the field shows the last rule it broke.
                    viewModel.TcPhysicalWarmest.StatusMessage =
                        String.Format(Strings.LocalizedText24, FlexLowTC);
                    viewModel.TcPhysicalWarmest.Status = ParameterStatus.Incoherent;
                }

                //Check TC Physical Coolest against FlexHighTC
                if (viewModel.TcPhysicalCoolest.Value > FlexHighTC)
                {
                    viewModel.TcPhysicalCoolest.StatusMessage =
                        String.Format(Strings.LocalizedText23, FlexHighTC);
                    viewModel.TcPhysicalCoolest.Status = ParameterStatus.Incoherent;
                }
            }
            else
            {
                //Check TC Physical Warmest against DarkPointMax
                if (viewModel.TcPhysicalWarmest.Value < FlexLowDarkPointMax)
                {
                    viewModel.TcPhysicalWarmest.StatusMessage =
                        String.Format(Strings.LocalizedText24, FlexLowDarkPointMax);
                    viewModel.TcPhysicalWarmest.Status = ParameterStatus.Incoherent;
                }

                //Check TC Physical Coolest against DarkPointMax
                if (viewModel.TcPhysicalCoolest.Value > FlexHighDarkPointMax)
                {
                    viewModel.TcPhysicalCoolest.StatusMessage =
                        String.Format(Strings.LocalizedText23, FlexHighDarkPointMax);
                    viewModel.TcPhysicalCoolest.Status = ParameterStatus.Incoherent;
                }
            }
        }

        //If Configuration Method 'Off'
        if (viewModel.ConfigurationMethod.Value == (byte)EnumConfigurationMethod.No)
        {
            // In this branch the TC values are tested, but failures are shown on the warm and cool
            // chromaticity fields (WarmX/WarmY, CoolX/CoolY), not on the TC fields.
            if (viewModel.FlexTuneProperties.Value == (byte)NetworkConfigManager.EnumConfigMethodFlexType.Custom)
            {
                //Check TC Warmest against ConfigurationMethodLowTC
                if (viewModel.TcPhysicalWarmest.Value < ConfigurationMethodLowTC)
                {
                    // The warm X and Y coordinates get the same message and status together.
                    viewModel.WarmX.StatusMessage =
                         string.Format(Strings.LocalizedText02, ConfigurationMethodLowTC);
                    viewModel.WarmY.StatusMessage =
                        string.Format(Strings.LocalizedText02, ConfigurationMethodLowTC);
                    viewModel.WarmX.Status = ParameterStatus.Incoherent;
                    viewModel.WarmY.Status = ParameterStatus.Incoherent;
                }

                //Check TC Physical Coolest against ConfigurationMethodHighTC
                if (viewModel.TcPhysicalCoolest.Value > ConfigurationMethodHighTC)
                {
                    // The cool X and Y coordinates are flagged as a pair, in the same way as the
                    // warm pair above.
                    viewModel.CoolX.StatusMessage =
                        string.Format(Strings.LocalizedText01, ConfigurationMethodHighTC);
                    viewModel.CoolY.StatusMessage =
                        string.Format(Strings.LocalizedText01, ConfigurationMethodHighTC);
                    viewModel.CoolX.Status = ParameterStatus.Incoherent;
                    viewModel.CoolY.Status = ParameterStatus.Incoherent;
                }
            }
            else
            {
                //Check TC Warmest against ConfigurationMethodLowDarkPointMax
                if (viewModel.TcPhysicalWarmest.Value < ConfigurationMethodLowDarkPointMax)
                {
                    viewModel.WarmX.StatusMessage =
                        string.Format(Strings.LocalizedText02, ConfigurationMethodLowDarkPointMax);
                    viewModel.WarmY.StatusMessage =
                        string.Format(Strings.LocalizedText02, ConfigurationMethodLowDarkPointMax);
                    viewModel.WarmX.Status = ParameterStatus.Incoherent;
                    viewModel.WarmY.Status = ParameterStatus.Incoherent;
                }

                //Check TC Physical Coolest against ConfigurationMethodHighDarkPointMax
                if (viewModel.TcPhysicalCoolest.Value > ConfigurationMethodHighDarkPointMax)
                {
                    viewModel.CoolX.StatusMessage =
                        string.Format(Strings.LocalizedText01, ConfigurationMethodHighDarkPointMax);
                    viewModel.CoolY.StatusMessage =
                        string.Format(Strings.LocalizedText01, ConfigurationMethodHighDarkPointMax);
                    viewModel.CoolX.Status = ParameterStatus.Incoherent;
                    viewModel.CoolY.Status = ParameterStatus.Incoherent;
                }
            }
        }
    }

    /// <summary>
    /// Treats TcWarmest as the low end and TcCoolest as the high end of the working range.
    /// PowerOnTc and SystemFailureTc must each lie within that range, bounds included.
    /// </summary>
    static void ValidateTcRanges(TunableWhiteViewModelData viewModel)
    {
        // For example, warmest 6500 and coolest 2700 flag both fields. Each message quotes the
        // other field's value as its limit.
        if (viewModel.TcWarmest.Value > viewModel.TcCoolest.Value)
        {
            viewModel.TcCoolest.Status = ParameterStatus.Incoherent;
            viewModel.TcWarmest.Status = ParameterStatus.Incoherent;
            viewModel.TcWarmest.StatusMessage = string.Format(Strings.LocalizedText23, viewModel.TcCoolest.Value);
            viewModel.TcCoolest.StatusMessage = string.Format(Strings.LocalizedText24, viewModel.TcWarmest.Value);
        }

        // With range 2700 to 6500, a PowerOnTc of 2000 gets a message quoting 2700. Both checks
        // can fire only when the range is inverted. Then the second message replaces the first.
        if (viewModel.PowerOnTc.Value < viewModel.TcWarmest.Value)
        {
            viewModel.PowerOnTc.StatusMessage = string.Format(Strings.LocalizedText24, viewModel.TcWarmest.Value);
            viewModel.PowerOnTc.Status = ParameterStatus.Incoherent;
        }
        if (viewModel.PowerOnTc.Value > viewModel.TcCoolest.Value)
        {
            viewModel.PowerOnTc.StatusMessage = string.Format(Strings.LocalizedText23, viewModel.TcCoolest.Value);
            viewModel.PowerOnTc.Status = ParameterStatus.Incoherent;
        }

        // Uses the same inclusive range test as PowerOnTc, and the same rule that the later
        // message wins.
        if (viewModel.SystemFailureTc.Value < viewModel.TcWarmest.Value)
        {
            viewModel.SystemFailureTc.StatusMessage = string.Format(Strings.LocalizedText24, viewModel.TcWarmest.Value);
            viewModel.SystemFailureTc.Status = ParameterStatus.Incoherent;
        }
        if (viewModel.SystemFailureTc.Value > viewModel.TcCoolest.Value)
        {
            viewModel.SystemFailureTc.StatusMessage = string.Format(Strings.LocalizedText23, viewModel.TcCoolest.Value);
            viewModel.SystemFailureTc.Status = ParameterStatus.Incoherent;
        }
    }

    /// <summary>
    /// Checks that the chosen light-output mode is allowed by the model's
    /// CctLightOutputControlOptions.
    /// </summary>
    static void ValidateLightOutputOverTC(TunableWhiteViewModelData viewModel)
    {
        // The option value and the options field go to Calculation.IsBitSet. The model is flagged
        // whenever that call returns false.
        if(!Calculation.IsBitSet(viewModel.LightOutputOverTc.Value, viewModel.CctLightOutputControlOptions))
        {
            viewModel.LightOutputOverTc.Status = ParameterStatus.Incoherent;

            // The option value is used directly as an index into LightOutputOverTcList, so it must
            // lie within that list's range or the lookup throws.
            viewModel.LightOutputOverTc.StatusMessage = String.Format(Strings.LocalizedText26,
                TunableWhiteDefaults.LightOutputOverTcList[viewModel.LightOutputOverTc.Value]);
        }
    }
}
