/*
 * Copies tunable-white device readings from an IPropertiesTunableWhite source onto a feature view
 * model, choosing the model type by feature version. BindFeatureModel is the entry point: it
 * checks the model and dispatches to one of two parallel overload sets, one for
 * TunableWhiteViewModelData (Version4) and one for TunableWhiteWithoutDALI209ViewModelData (every
 * other version). Each set runs in order: CCT limits, per-channel values (which begin with the
 * colour-point and rating values), then the light-output-over-Tc option list. A model field is
 * written only when its device value is non-null, so fields whose device value is null keep
 * whatever they held before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureTunableWhite;
using Utility;

static class TunableWhitePropertyBinder
{
    /// <summary>
    /// Throws ArgumentException for a null model, and InvalidCastException when the model's runtime
    /// type does not match its FeatureVersion. For example, a Version4 model that is not
    /// TunableWhiteViewModelData fails here rather than being half-filled.
    /// </summary>
    internal static void BindFeatureModel(IDeviceProperties properties, FeatureViewModel model)
    {
        if (model == null)
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);

        switch (model.FeatureVersion)
        {
            case (int) FeatureVersions.Version4:
                if (model is TunableWhiteViewModelData modelV4)
                {
                    // The as cast yields null when properties does not implement
                    // IPropertiesTunableWhite; CurrentStatusDataUpdate then returns at once and
                    // the model is left unchanged, with no error raised.
                    CurrentStatusDataUpdate(properties as IPropertiesTunableWhite, modelV4);
                }
                else
                {
                    throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
                }
                break;

            default:
                // Any version other than Version4, including unknown ones, must be the model type
                // without DALI209.
                if (model is TunableWhiteWithoutDALI209ViewModelData modelV1)
                {
                    CurrentStatusDataUpdate(properties as IPropertiesTunableWhite, modelV1);
                }
                else
                {
                    throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
                }
                break;
        }
    }

    /// <summary>
    /// Order matters only for the option list: UpdateOverTemperatureOptions runs last and may mark
    /// LightOutputOverTc as Error after its value has already been copied.
    /// </summary>
    private static void CurrentStatusDataUpdate(IPropertiesTunableWhite properties, TunableWhiteViewModelData model)
    {
        if (properties == null)
            return;

        UpdateFixedProperties(properties, model);
        UpdateFeatureVersion4CurrentStatusDataValues(properties, model);
        UpdateOverTemperatureOptions(properties, model);
    }

    private static void CurrentStatusDataUpdate(IPropertiesTunableWhite properties, TunableWhiteWithoutDALI209ViewModelData model)
    {
        if (properties == null)
            return;

        UpdateFixedProperties(properties, model);
        UpdateFeatureVersion4CurrentStatusDataValues(properties, model);
        UpdateOverTemperatureOptions(properties, model);
    }

    /// <summary>
    /// Copies the minimum and maximum CCT limits as plain values; a null limit leaves the previous
    /// model value in place.
    /// </summary>
    private static void UpdateFixedProperties(IPropertiesTunableWhite properties, TunableWhiteViewModelData model)
    {
        var minCct = properties.CctMinimumAoc;
        if (minCct != null)
            model.CctMinimumAoc = minCct.Value;

        var maxCct = properties.CctMaximumAoc;
        if (maxCct != null)
            model.CctMaximumAoc = maxCct.Value;
    }

    private static void UpdateFixedProperties(IPropertiesTunableWhite properties, TunableWhiteWithoutDALI209ViewModelData model)
    {
        var minCct = properties.CctMinimumAoc;
        if (minCct != null)
            model.CctMinimumAoc = minCct.Value;

        var maxCct = properties.CctMaximumAoc;
        if (maxCct != null)
            model.CctMaximumAoc = maxCct.Value;
    }

    /// <summary>
    /// Copies the channel colour points and ratings first, then the single-value settings. Unlike
    /// the other overload, this one also copies PowerOnTc and SystemFailureTc.
    /// </summary>
    private static void UpdateFeatureVersion4CurrentStatusDataValues(IPropertiesTunableWhite properties, TunableWhiteViewModelData model)
    {
        UpdateOverTemperatureSpectralPowerOptions(properties, model);
        byte? lightOutputOverTc = properties.LightOutputOverTc;
        if (lightOutputOverTc != null)
            model.LightOutputOverTc.Value = lightOutputOverTc.Value;

        // The property is checked for null and then read a second time for the cast, so the cast
        // never sees a null.
        if (properties.PowerOnTc != null)
            model.PowerOnTc.Value = (ushort) properties.PowerOnTc;

        if (properties.CoolAoc != null)
            model.CoolAOC.Value = (ushort) properties.CoolAoc;

        if (properties.WarmAoc != null)
            model.WarmAOC.Value = (ushort) properties.WarmAoc;

        if (properties.SystemFailureTc != null)
            model.SystemFailureTc.Value = (ushort) properties.SystemFailureTc;

        if (properties.FlexTuneProperties != null)
            model.FlexTuneProperties.Value = properties.FlexTuneProperties.Value;
    }

    /// <summary>
    /// Same copy as the Version4 overload except that PowerOnTc and SystemFailureTc are not
    /// touched, so those model fields keep their earlier values.
    /// </summary>
    private static void UpdateFeatureVersion4CurrentStatusDataValues(IPropertiesTunableWhite properties, TunableWhiteWithoutDALI209ViewModelData model)
    {
        UpdateOverTemperatureSpectralPowerOptions(properties, model);
        byte? lightOutputOverTc = properties.LightOutputOverTc;
        if (lightOutputOverTc != null)
            model.LightOutputOverTc.Value = lightOutputOverTc.Value;

        if (properties.CoolAoc != null)
            model.CoolAOC.Value = (ushort) properties.CoolAoc;

        if (properties.WarmAoc != null)
            model.WarmAOC.Value = (ushort) properties.WarmAoc;

        if (properties.FlexTuneProperties != null)
            model.FlexTuneProperties.Value = properties.FlexTuneProperties.Value;
    }

    /// <summary>
    /// Copies the cool and warm channel values field by field. Each field is written only when its
    /// device value is present, so a partial reading updates just the fields it carries.
    /// </summary>
    private static void UpdateOverTemperatureSpectralPowerOptions(IPropertiesTunableWhite properties, TunableWhiteViewModelData model)
    {
        ushort? coolX = properties.CoolX;
        if (coolX != null)
            model.CoolX.Value = coolX.Value;

        ushort? coolY = properties.CoolY;
        if (coolY != null)
            model.CoolY.Value = coolY.Value;

        int? coolestTcPhysical = properties.TcPhysicalCoolest;
        if (coolestTcPhysical != null)
        {
            model.TcPhysicalCoolest.Value = coolestTcPhysical.Value;
            // TcCoolest mirrors the physical value as a ushort; values from 0 to 65535 carry over
            // unchanged.
            model.TcCoolest.Value = (ushort) coolestTcPhysical.Value;
        }

        int? coolRatedLm = properties.CoolRatedLm;
        if (coolRatedLm != null)
            model.CoolRatedLm.Value = coolRatedLm.Value;

        int? coolRatedCurrent = properties.CoolRatedCurrent;
        if (coolRatedCurrent != null)
            model.CoolRatedCurrent.Value = coolRatedCurrent.Value;

        ushort? warmX = properties.WarmX;
        if (warmX != null)
            model.WarmX.Value = warmX.Value;

        ushort? warmY = properties.WarmY;
        if (warmY != null)
            model.WarmY.Value = warmY.Value;

        int? warmestTcPhysical = properties.TcPhysicalWarmest;
        if (warmestTcPhysical != null)
        {
            model.TcPhysicalWarmest.Value = warmestTcPhysical.Value;
            // Same mirroring as TcCoolest, for the warm end.
            model.TcWarmest.Value = (ushort) warmestTcPhysical.Value;
        }

        int? warmRatedLm = properties.WarmRatedLm;
        if (warmRatedLm != null)
            model.WarmRatedLm.Value = warmRatedLm.Value;

        int? warmRatedCurrent = properties.WarmRatedCurrent;
        if (warmRatedCurrent != null)
            model.WarmRatedCurrent.Value = warmRatedCurrent.Value;
    }

    /// <summary>
    /// Differs from the Version4 overload only in that it sets TcPhysicalCoolest and
    /// TcPhysicalWarmest without also filling TcCoolest or TcWarmest.
    /// </summary>
    private static void UpdateOverTemperatureSpectralPowerOptions(IPropertiesTunableWhite properties, TunableWhiteWithoutDALI209ViewModelData model)
    {
        ushort? coolX = properties.CoolX;
        if (coolX != null)
            model.CoolX.Value = coolX.Value;

        ushort? coolY = properties.CoolY;
        if (coolY != null)
            model.CoolY.Value = coolY.Value;

        int? coolestTcPhysical = properties.TcPhysicalCoolest;
        if (coolestTcPhysical != null)
            model.TcPhysicalCoolest.Value = coolestTcPhysical.Value;

        int? coolRatedLm = properties.CoolRatedLm;
        if (coolRatedLm != null)
            model.CoolRatedLm.Value = coolRatedLm.Value;

        int? coolRatedCurrent = properties.CoolRatedCurrent;
        if (coolRatedCurrent != null)
            model.CoolRatedCurrent.Value = coolRatedCurrent.Value;

        ushort? warmX = properties.WarmX;
        if (warmX != null)
            model.WarmX.Value = warmX.Value;

        ushort? warmY = properties.WarmY;
        if (warmY != null)
            model.WarmY.Value = warmY.Value;

        int? warmestTcPhysical = properties.TcPhysicalWarmest;
        if (warmestTcPhysical != null)
            model.TcPhysicalWarmest.Value = warmestTcPhysical.Value;

        int? warmRatedLm = properties.WarmRatedLm;
        if (warmRatedLm != null)
            model.WarmRatedLm.Value = warmRatedLm.Value;

        int? warmRatedCurrent = properties.WarmRatedCurrent;
        if (warmRatedCurrent != null)
            model.WarmRatedCurrent.Value = warmRatedCurrent.Value;
    }

    /// <summary>
    /// Builds the selectable light-output-over-Tc list from the device's option byte. There are
    /// three failure outcomes: no byte, an empty filtered list, or a first key that does not fit in
    /// a byte. Each one sets LightOutputOverTc to Error. On success this method does not change the
    /// status.
    /// </summary>
    private static void UpdateOverTemperatureOptions(IPropertiesTunableWhite properties, TunableWhiteViewModelData model)
    {
        byte? lightOutputOverTcSettings = properties.CctLightOutputControlOptions;
        if (lightOutputOverTcSettings == null)
        {
            // With no option byte, the full default list is offered, the stored option byte
            // becomes 0, and the parameter is flagged with LocalizedText16.
            model.LightOutputOverTcList = TunableWhiteDefaults.LightOutputOverTcList;
            model.CctLightOutputControlOptions = 0;
            model.LightOutputOverTc.Status = ParameterStatus.Error;
            model.LightOutputOverTc.StatusMessage = Strings.LocalizedText16;
            return;
        }

        model.CctLightOutputControlOptions = lightOutputOverTcSettings.Value;
        // The stored byte is filtered rather than the raw nullable, so the list always matches
        // CctLightOutputControlOptions.
        model.LightOutputOverTcList = CurrentStatusDataUpdateCommon(model.CctLightOutputControlOptions);
        if (!model.LightOutputOverTcList.Any())
        {
            model.LightOutputOverTc.Status = ParameterStatus.Error;
            model.LightOutputOverTc.StatusMessage = Strings.LocalizedText16;
            return;
        }

        // Keys are ints, and byte.TryParse of their text succeeds only for 0 to 255. For example,
        // a first key of 300 or -1 fails and yields LocalizedText13. Only the first entry is
        // checked.
        if (!byte.TryParse(model.LightOutputOverTcList.First().Key.ToString(), out _))
        {
            model.LightOutputOverTc.Status = ParameterStatus.Error;
            model.LightOutputOverTc.StatusMessage = Strings.LocalizedText13;
        }
    }

    /// <summary>
    /// Mirrors the Version4 overload line for line. A change to the option-list rules must be made
    /// in both.
    /// </summary>
    private static void UpdateOverTemperatureOptions(IPropertiesTunableWhite properties, TunableWhiteWithoutDALI209ViewModelData model)
    {
        byte? lightOutputOverTcSettings = properties.CctLightOutputControlOptions;
        if (lightOutputOverTcSettings == null)
        {
            model.LightOutputOverTcList = TunableWhiteDefaults.LightOutputOverTcList;
            model.CctLightOutputControlOptions = 0;
            model.LightOutputOverTc.Status = ParameterStatus.Error;
            model.LightOutputOverTc.StatusMessage = Strings.LocalizedText16;
            return;
        }

        model.CctLightOutputControlOptions = lightOutputOverTcSettings.Value;
        model.LightOutputOverTcList = CurrentStatusDataUpdateCommon(model.CctLightOutputControlOptions);
        if (!model.LightOutputOverTcList.Any())
        {
            model.LightOutputOverTc.Status = ParameterStatus.Error;
            model.LightOutputOverTc.StatusMessage = Strings.LocalizedText16;
            return;
        }

        if (!byte.TryParse(model.LightOutputOverTcList.First().Key.ToString(), out _))
        {
            model.LightOutputOverTc.Status = ParameterStatus.Error;
            model.LightOutputOverTc.StatusMessage = Strings.LocalizedText13;
        }
    }

    /// <summary>
    /// Keeps each default entry for which Calculation.IsBitSet reports true for its key against
    /// availableOptions. The result is a new dictionary, so the default list itself is not
    /// modified.
    /// </summary>
    private static Dictionary<int, string> CurrentStatusDataUpdateCommon(byte availableOptions)
    {
        var dictionary = TunableWhiteDefaults.LightOutputOverTcList.Where(o => Calculation.IsBitSet(o.Key, availableOptions))
            .ToDictionary(o => o.Key, o => o.Value);
        return dictionary;
    }
}
