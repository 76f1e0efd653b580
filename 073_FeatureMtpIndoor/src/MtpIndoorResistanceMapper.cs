/*
 * Turns the NTC temperature thresholds into resistance limits on a schedule, and builds the
 * resistance parameters from the view model's current selection. BuildResistanceFromModel produces
 * the MtpIndoorResistance whose beta, NTC resistance and series resistor ApplyResistanceToSchedule
 * then feeds into Calculation.TemperatureToResistance for each threshold.
 */
using System;
using System.Linq;
using FeatureMtpIndoor;
using Utility;

internal static class MtpIndoorResistanceMapper
{
    #region Resistance Mapping
    internal static void ApplyResistanceToSchedule(MTPIndoorSchedule schedule, MtpIndoorResistance resistance)
    {
        // The TurnOnStart resistance is computed once and used as the Min of all three ranges, so
        // RStartDim, RStopDim and RTurnOff share one lower limit.
        int turnOnStart = Calculation.TemperatureToResistance((int)MtpIndoorRange.NtcTemp.TurnOnStart, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);

        schedule.RStartDim.Min = turnOnStart;
        schedule.RStartDim.Max = Calculation.TemperatureToResistance((int)MtpIndoorRange.NtcTemp.TurnOffStart, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
        schedule.RStopDim.Max = Calculation.TemperatureToResistance((int)MtpIndoorRange.NtcTemp.TurnOffStop, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
        schedule.RStopDim.Min = turnOnStart;
        schedule.RTurnOff.Max = Calculation.TemperatureToResistance((int)MtpIndoorRange.NtcTemp.TurnOffSwitch, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
        schedule.RTurnOff.Min = turnOnStart;
    }

    internal static MtpIndoorResistance BuildResistanceFromModel(MTPIndoorViewModelData model)
    {
        var resistances = model.AvailableResistances;
        var optionName = model.SelectedOptionName;
        int selectedIndex = model.SelectedResistanceIndex.Value;
        // An index past the end of the list falls through to the else branch, which takes beta and
        // resistance from the model's own fields with the default series resistor.
        if (selectedIndex < resistances.Count)
        {
            var selectedResistance = resistances[selectedIndex];

            // For the Custom option, beta and NTC resistance come from the model's entered values
            // and the series resistor from the range constant; any other option uses the stored
            // list entry.
            int beta = selectedResistance.Name == MTPIndoorViewModelData.NtcOptions.Custom ? model.BetaValue.Value : selectedResistance.BetaValue;
            int ntc = selectedResistance.Name == MTPIndoorViewModelData.NtcOptions.Custom ? model.ResistanceValue.Value : selectedResistance.ResistanceValue;
            int series = selectedResistance.Name == MTPIndoorViewModelData.NtcOptions.Custom ? (int)MtpIndoorRange.Resistance.SeriesResistorOhms : selectedResistance.SeriesResistor;

            // The enabled flag is the IsEnabled.True value converted to bool, and both branches
            // set it the same way.
            return (new MtpIndoorResistance(optionName, beta, ntc, series, Convert.ToBoolean((int)MtpIndoorRange.IsEnabled.True)));
        }
        else
            return (new MtpIndoorResistance(optionName, model.BetaValue.Value, model.ResistanceValue.Value, (int)MtpIndoorRange.Resistance.SeriesResistorOhms, Convert.ToBoolean((int)MtpIndoorRange.IsEnabled.True)));
    }

    #endregion Resistance Mapping
}
