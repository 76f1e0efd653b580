/*
 * Copies device-reported MTP indoor settings onto an MTPIndoorViewModelData view model. The public
 * entry point validates the model, then runs two helpers in order: first it rebuilds the list of
 * selectable NTC resistances, then it writes feature flags, thresholds, NTC choice and schedule
 * values. Each device property that comes back null is skipped, so the model keeps whatever value
 * it already had for that setting.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureMtpIndoor;
using System;
using System.Collections.Generic;

internal static class MtpIndoorMapper
{
    /// <summary>
    /// Applies the properties from the device to the given view model.
    /// </summary>
    internal static void ApplyDeviceProperties(IDeviceProperties properties, FeatureViewModel model)
    {
        // check for null
        if (model == null)
        {
            // A null model is rejected before the type check, so the InvalidCastException branch
            // below can safely read model.FeatureId.
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        if (!(model is MTPIndoorViewModelData mtpViewModel))
        {
            throw new InvalidCastException(string.Format(
                FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        // Properties that are null or not IPropertiesMtpIndoor become null here; both helpers then
        // return early, but ApplyMtpIndoorProperties still sets its version-based flags first. The
        // resistance list is replaced before the selected index and NTC values are written.
        ReadAvailableResistances(properties as IPropertiesMtpIndoor, mtpViewModel);
        ApplyMtpIndoorProperties(properties as IPropertiesMtpIndoor, mtpViewModel);
    }

    /// <summary>
    /// Applies the mtp properties from the device to the mtp view model.
    /// </summary>
    private static void ApplyMtpIndoorProperties(IPropertiesMtpIndoor properties, MTPIndoorViewModelData model)
    {
        // These flags depend only on FeatureVersion and table values, not on the device, so they
        // are set even when properties is null. Each deeper version threshold overwrites the
        // earlier result.
        model.HasEnabled = ConstantTable.tb(2) != 0;

        if (model.FeatureVersion > ConstantTable.tb(3))
        {
            model.HasEnabled = ConstantTable.tb(0) != 0;

            if (model.FeatureVersion > ConstantTable.tb(4))
            {
                // This version-derived value is overwritten below whenever the device reports
                // HasLedLightEngines.
                model.HasLedLightEngines = ConstantTable.tb(0) != 0;
            }
        }

        if (properties == null)
        {
            return;
        }

        // A null property means the device did not report it, and the matching model value is left
        // unchanged.
        if (properties.ShutdownTemperatureMtpConfigurable != null)
        {
            model.HasTurnOffPoint.Value = (bool)properties.ShutdownTemperatureMtpConfigurable;
        }

        if (properties.DimStartStopDelta != null)
        {
            model.MinValueDistance.Value = (int)properties.DimStartStopDelta;
        }

        if (properties.HasLedLightEngines != null)
        {
            // Device data overrides the version-derived flag set above.
            model.HasLedLightEngines = (bool)properties.HasLedLightEngines;

            // LightEnginesEnabled starts from the capability flag. It is overwritten further down
            // if the device also reports LightEnginesEnabled, so that later block takes
            // precedence.
            model.LightEnginesEnabled.Value = model.HasLedLightEngines;
        }

        if (properties.MinimumDimLevel != null)
        {
            // This sets the lower bound of the dim level, not its value; the value itself is
            // written from Dimlevel at the end.
            model.Schedule.DimLevel.Min = (int)properties.MinimumDimLevel;
        }

        if (properties.MtpEnabled != null)
        {
            model.FeatureEnabled = (bool)properties.MtpEnabled;
        }

        if (properties.LightEnginesEnabled != null)
        {
            model.LightEnginesEnabled.Value = (bool)properties.LightEnginesEnabled;
        }

        if (properties.NtcSelectedIndex != null)
        {
            model.SelectedResistanceIndex.Value = (int)properties.NtcSelectedIndex;
        }

        if (properties.Beta != null)
        {
            model.BetaValue.Value = (int)properties.Beta;
        }

        if (properties.Resistance != null)
        {
            model.ResistanceValue.Value = (int)properties.Resistance;
        }

        if (properties.Startdim != null)
        {
            model.Startstopdimhasvalue = (bool)properties.Startstopdimhasvalue;
            // Start and stop dim are handled in separate blocks, so one can be updated without the
            // other. Both blocks set Startstopdimhasvalue.
            model.Schedule.RStartDim.Value = (int)properties.Startdim;
        }

        if (properties.Stopdim != null)
        {
            model.Startstopdimhasvalue = (bool)properties.Startstopdimhasvalue;
            model.Schedule.RStopDim.Value = (int)properties.Stopdim;
        }

        if (properties.Shutdown != null)
        {
            model.Schedule.RTurnOff.Value = (int)properties.Shutdown;
        }

        if (properties.Dimlevel != null)
        {
            model.Schedule.DimLevel.Value = (int)properties.Dimlevel;
        }
    }

    /// <summary>
    /// Reads the available indoor NTCs from the properties.
    /// </summary>
    private static void ReadAvailableResistances(IPropertiesMtpIndoor properties, MTPIndoorViewModelData model)
    {
        // With no MTP indoor properties, the model's existing AvailableResistances list is kept
        // unchanged.
        if (properties == null)
        {
            return;
        }

        // Entries are added in Ntc1 to Ntc4 order. This maps them to Option1, Option4, Option5 and
        // Option2, so list order does not follow option numbering.
        var indoorResistances = new List<MtpIndoorResistance>();

        // Only NTCs that are reported and marked selectable are added; null and false both leave
        // an NTC out.
        if (properties.Ntc1Selectable != null)
        {
            if ((bool)properties.Ntc1Selectable)
            {
                indoorResistances.Add(new MtpIndoorResistance(
                    MTPIndoorViewModelData.NtcOptions.Option1,
                    ConstantTable.tb(25),
                    ConstantTable.tb(26),
                    ConstantTable.tb(2),
                    ConstantTable.tb(0) != 0));
            }
        }

        if (properties.Ntc2Selectable != null)
        {
            if ((bool)properties.Ntc2Selectable)
            {
                indoorResistances.Add(new MtpIndoorResistance(
                    MTPIndoorViewModelData.NtcOptions.Option4,
                    ConstantTable.tb(27),
                    ConstantTable.tb(24),
                    ConstantTable.tb(28),
                    ConstantTable.tb(0) != 0));
            }
        }

        if (properties.Ntc3Selectable != null)
        {
            if ((bool)properties.Ntc3Selectable)
            {
                indoorResistances.Add(new MtpIndoorResistance(
                    MTPIndoorViewModelData.NtcOptions.Option5,
                    ConstantTable.tb(23),
                    ConstantTable.tb(24),
                    ConstantTable.tb(2),
                    ConstantTable.tb(0) != 0));
            }
        }

        if (properties.Ntc4Selectable != null)
        {
            if ((bool)properties.Ntc4Selectable)
            {
                indoorResistances.Add(new MtpIndoorResistance(
                    MTPIndoorViewModelData.NtcOptions.Option2,
                    ConstantTable.tb(29),
                    ConstantTable.tb(30),
                    ConstantTable.tb(2),
                    ConstantTable.tb(0) != 0));
            }
        }

        // The list always replaces the model's list, even when it is empty because no NTC was
        // selectable.
        model.AvailableResistances = indoorResistances;
    }
}
