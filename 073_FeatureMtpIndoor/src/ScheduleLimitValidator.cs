/*
 * Validates and corrects the start-dim, stop-dim and turn-off resistances in an MTP indoor
 * schedule by converting them to temperatures with a resistance model built from the same view
 * model. CheckViewModel only marks parameters through Status and StatusMessage and never changes
 * their values. ProcessViewModel first applies that resistance model to the schedule, then
 * rewrites the values and finally calls Validate. Both entry points pick one of two paths: the LED
 * light engine path when HasLedLightEngines is set and LightEnginesEnabled is true, and the
 * temperature-based path otherwise.
 */
using System;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureMtpIndoor;

internal static class ScheduleLimitValidator
{
    private const int DEFAULT_LLE_START_DIM = 2263;
    private const int DEFAULT_LLE_STOP_DIM = 1757;
    private const int _minValuesDeltaturnoff = 5;

    /// <summary>
    /// Throws ArgumentException for any model that is not MTPIndoorViewModelData, and does nothing
    /// when the model reports IsValid as false.
    /// </summary>
    internal static void CheckViewModel(FeatureViewModel viewModel)
    {
        if (!(viewModel is MTPIndoorViewModelData data))
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, "MTPIndoorViewModel"));

        if (data.IsValid)
        {
            if (data.HasLedLightEngines && data.LightEnginesEnabled.Value)
                TemperatureImprovement(data);
            else
                TemperatureLEDLightEngineAdjustment(data);
        }
    }

    internal static void ProcessViewModel(FeatureViewModel viewModel)
    {
        if (!(viewModel is MTPIndoorViewModelData data))
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, "MTPIndoorViewModel"));

        if (data.IsValid)
        {
            // The resistance model is applied to the schedule before any reset, so the conversions
            // in the reset helpers read the schedule after that mapping has been applied.
            MtpIndoorResistanceMapper.ApplyResistanceToSchedule(data.Schedule, MtpIndoorResistanceMapper.BuildResistanceFromModel(data));
            if (data.HasLedLightEngines && data.LightEnginesEnabled.Value)
                TemperatureReset(data);
            else
                TemperatureLEDLightEngineReset(data);
            // Runs after the corrections so that validation sees the rewritten values.
            data.Validate();
        }
    }

    private static void TemperatureImprovement(MTPIndoorViewModelData model)
    {
        // Step 1
        if (!model.Startstopdimhasvalue)
        {
            // Start and stop are flagged only when no start/stop value is present and the current
            // value differs from its default, so a default value raises no flag.
            if (model.Schedule.RStartDim.Value != DEFAULT_LLE_START_DIM)
            {
                model.Schedule.RStartDim.Status = ParameterStatus.Mandatory;
                model.Schedule.RStartDim.StatusMessage = Strings.ResourceText20;
            }
            if (model.Schedule.RStopDim.Value != DEFAULT_LLE_STOP_DIM)
            {
                model.Schedule.RStopDim.Status = ParameterStatus.Mandatory;
                model.Schedule.RStopDim.StatusMessage = Strings.ResourceText21;
            }
        }
        if (model.HasTurnOffPoint.Value)
        {
            model.Schedule.RTurnOff.Clip();
        }
    }

    private static void TemperatureLEDLightEngineAdjustment(MTPIndoorViewModelData model)
    {
        int minValueDistance = model.MinValueDistance.Value;
        int T_turnoff;
        int T_start;
        int T_stop;
        MtpIndoorResistance resistance = MtpIndoorResistanceMapper.BuildResistanceFromModel(model);
        // These conversions return int, so the comparisons below work in whole degrees. The reset
        // path uses the double conversions instead.
        T_start = Utility.Calculation.ResistanceToTemperature(model.Schedule.RStartDim.Value, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
        T_stop = Utility.Calculation.ResistanceToTemperature(model.Schedule.RStopDim.Value, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
        T_turnoff = Utility.Calculation.ResistanceToTemperature(model.Schedule.RTurnOff.Value, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);

        //Step 2.C Compare start and stop temperatures
        if ((T_start > T_stop))
        {
            // A start temperature above the stop temperature flags both parameters with a single
            // shared message.
            model.Schedule.RStartDim.Status = ParameterStatus.Mandatory;
            model.Schedule.RStopDim.Status = ParameterStatus.Mandatory;
            model.Schedule.RStartDim.StatusMessage = Strings.xg;
            model.Schedule.RStopDim.StatusMessage = model.Schedule.RStartDim.StatusMessage;
        }
        else if (T_stop - T_start < minValueDistance)
        {
            // Example: T_start 40, T_stop 42 and MinValueDistance 5 give 2 < 5, so both parameters
            // are flagged, and the message embeds the number 5.
            model.Schedule.RStartDim.Status = ParameterStatus.Mandatory;
            model.Schedule.RStopDim.Status = ParameterStatus.Mandatory;
            model.Schedule.RStartDim.StatusMessage = Strings.xj + minValueDistance + Strings.de_dot;
            model.Schedule.RStopDim.StatusMessage = model.Schedule.RStartDim.StatusMessage;
        }
        //Step 2.D Compare the turn off and stop temperatures
        if (model.HasTurnOffPoint.Value)
        {
            //Step 2.D.1
            if ((T_stop > T_turnoff))
            {
                // The same message string is assigned to both parameters in this branch. Any
                // message set on RStopDim by the start/stop checks above is overwritten here.
                model.Schedule.RStopDim.Status = ParameterStatus.Mandatory;
                model.Schedule.RTurnOff.Status = ParameterStatus.Mandatory;
                model.Schedule.RTurnOff.StatusMessage = model.Schedule.RStopDim.StatusMessage = Strings.xf;
            }
            //Step 2.D.2
            else if (((T_turnoff - T_stop) < _minValuesDeltaturnoff))
            {
                // This test uses the fixed gap of 5 in _minValuesDeltaturnoff rather than
                // MinValueDistance.
                model.Schedule.RStopDim.Status = ParameterStatus.Mandatory;
                model.Schedule.RTurnOff.Status = ParameterStatus.Mandatory;
                model.Schedule.RStopDim.StatusMessage = Strings.xn + minValueDistance + Strings.de_dot;
                model.Schedule.RTurnOff.StatusMessage = model.Schedule.RStopDim.StatusMessage;
            }
        }
        //Step 2.F Set default state warning for turn off points that are not yet set
        else
            model.Schedule.RTurnOff.Status = ParameterStatus.Warning;
    }

    private static void TemperatureReset(MTPIndoorViewModelData tempModel)
    {
        if (!tempModel.Startstopdimhasvalue)
        {
            // When no start/stop value is present, both dim values are set straight to the class
            // defaults, with no temperature conversion.
            tempModel.Schedule.RStartDim.Value = DEFAULT_LLE_START_DIM;
            tempModel.Schedule.RStopDim.Value = DEFAULT_LLE_STOP_DIM;
        }
        //Step 3.F
        if (tempModel.HasTurnOffPoint.Value)
            tempModel.Schedule.RTurnOff.Clip();
    }

    private static void TemperatureLEDLightEngineReset(MTPIndoorViewModelData tempModel)
    {
        double T_start;
        double T_stop;
        MtpIndoorResistance resistance = MtpIndoorResistanceMapper.BuildResistanceFromModel(tempModel);
        T_start = Utility.Calculation.ResistanceToTemperatureDouble(tempModel.Schedule.RStartDim.Value, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
        T_stop = Utility.Calculation.ResistanceToTemperatureDouble(tempModel.Schedule.RStopDim.Value, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);

        // If either converted temperature is below EPSILON, the method returns before any
        // adjustment, and the turn-off handling at the end is skipped as well.
        if (T_start < Constants.EPSILON || T_stop < Constants.EPSILON)
            return;

        // Step 3.D.1 Check for if start temperature is below minimum 35 C, adjust start DIM to LIM default value
        if (T_start < Constants.S35_DEG)
        {
            T_start = Constants.S35_DEG;
            // Each clamp writes the new temperature back as a resistance and also updates the
            // local T_start or T_stop, so the later shortfall calculation uses the clamped values.
            tempModel.Schedule.RStartDim.Value = Utility.Calculation.TemperatureToResistance(T_start, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
        }
        //Step 3.D.2 Check for if start temperature is above maximum configurable limit of 50 C, adjust start DIM below the max configurable limit
        if (T_start > Constants.S50_DEG)
        {
            // Above S50_DEG, the start is placed MinValueDistance below TLED_LiM_MTP_MAX rather
            // than at S50_DEG itself, which leaves room for the stop temperature above it.
            T_start = Constants.TLED_LiM_MTP_MAX - tempModel.MinValueDistance.Value;
            tempModel.Schedule.RStartDim.Value = Utility.Calculation.TemperatureToResistance(T_start, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
        }
        //Step 3.D.3 Check for if stop temperature is above maximum configurable limit of 50 C, adjust stop DIM to MAX LIM default value
        if (T_stop > Constants.S50_DEG)
        {
            T_stop = Constants.S50_DEG;
            tempModel.Schedule.RStopDim.Value = Utility.Calculation.TemperatureToResistance(T_stop, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
        }
        // Adjust minimum differential at maximum ranges
        double minValueDistanceLED = T_start - T_stop + tempModel.MinValueDistance.Value;
        // The result is the shortfall in the start-to-stop gap. Example: T_start 40, T_stop 43 and
        // MinValueDistance 5 give 40 - 43 + 5 = 2. Math.Round uses banker's rounding, so a
        // shortfall of 0.4 or 0.5 becomes 0 and triggers no adjustment.
        minValueDistanceLED = Math.Round(minValueDistanceLED);
        //Step 3.E.1
        if (minValueDistanceLED > Constants.EPSILON)
        {
            //Adjust Start DIM to fulfill minimum first before stop DIM adjustment
            if (!tempModel.Startstopdimhasvalue)
            {
                // The shortfall is taken from the start by lowering it, but only if the start
                // keeps at least the shortfall above S35_DEG. Otherwise the stop is raised by the
                // shortfall. In the example above, the start becomes 38, or else the stop becomes
                // 45.
                if ((T_start - Constants.S35_DEG) >= minValueDistanceLED)
                    tempModel.Schedule.RStartDim.Value = Utility.Calculation.TemperatureToResistance(T_start - minValueDistanceLED, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
                else
                    tempModel.Schedule.RStopDim.Value = Utility.Calculation.TemperatureToResistance(T_stop + minValueDistanceLED, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
            }
        }

        //Step 3.F
        if (tempModel.HasTurnOffPoint.Value)
            TemperatureLEDLightEngineAdjustment(tempModel, resistance);  //Step 4
        else
            tempModel.Schedule.RTurnOff.Clip();
    }

    /// <summary>
    /// Turn off point is relayed to meet additional validation and default minimum value requirements under some scenarios
    /// </summary>
    private static void TemperatureLEDLightEngineAdjustment(MTPIndoorViewModelData tempModel, MtpIndoorResistance resistance)
    {
        double T_min_start_stop;
        double T_turnoff;
        // The stop temperature is re-read from the schedule because the previous step may have
        // just rewritten RStopDim.
        double T_stop = Utility.Calculation.ResistanceToTemperatureDouble(tempModel.Schedule.RStopDim.Value, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
        T_turnoff = Utility.Calculation.ResistanceToTemperatureDouble(tempModel.Schedule.RTurnOff.Value, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
        // This is the shortfall against a minimum turn-off gap of 5. Example: T_stop 45 and
        // T_turnoff 47 give 45 - 47 + 5 = 3.
        T_min_start_stop = T_stop - T_turnoff + _minValuesDeltaturnoff;

        if (T_min_start_stop > Constants.EPSILON)
        {
            // The turn-off is raised by the shortfall only when that keeps it at or below S50_DEG.
            // Otherwise the stop is lowered by the shortfall. In the example, this gives either a
            // turn-off of 50 or a stop of 42.
            if ((Constants.S50_DEG - T_turnoff) >= T_min_start_stop)
                tempModel.Schedule.RTurnOff.Value = Utility.Calculation.TemperatureToResistance(T_turnoff + T_min_start_stop, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
            else
                tempModel.Schedule.RStopDim.Value = Utility.Calculation.TemperatureToResistance(T_stop - T_min_start_stop, resistance.BetaValue, resistance.ResistanceValue, resistance.SeriesResistor);
        }
    }
}
