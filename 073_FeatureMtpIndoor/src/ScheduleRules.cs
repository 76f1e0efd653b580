/*
 * Checks and repairs the ordering and spacing of a schedule's start and stop dims.
 * ValidateSchedule only sets statuses and messages. CorrectSchedule edits a clone, moves one end
 * to restore the gap, and copies the result back into the model. Both take a general
 * FeatureViewModel and throw ArgumentException unless it is an MTPOutdoorViewModelData.
 */
using System;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureMtpIndoor.Outdoor;

internal static class ScheduleRules
{
    internal static void ValidateSchedule(FeatureViewModel viewModel)
    {
        MTPOutdoorViewModelData model = viewModel as MTPOutdoorViewModelData;
        if (model == null)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, ResourceLookup.sy(29230)));
        }
        // When the model is not valid, no status is written here and earlier statuses remain.
        if (model.IsValid)
        {
            int startValue = model.Schedule.TempStartDim.Value;
            int stopValue = model.Schedule.TempStopDim.Value;
            // Reversed order is tested first, so it gets its own message instead of the spacing
            // message.
            if (startValue > stopValue)
            {
                model.Schedule.TempStartDim.Status = (ParameterStatus)ConstantTable.tb(3);
                model.Schedule.TempStopDim.Status = (ParameterStatus)ConstantTable.tb(3);
                model.Schedule.TempStartDim.StatusMessage = FeatureMtpIndoor.Strings.ResourceText28;
                model.Schedule.TempStopDim.StatusMessage = model.Schedule.TempStartDim.StatusMessage;
                model.Schedule.Status = (ParameterStatus)ConstantTable.tb(3);
                model.Schedule.StatusMessage = model.Schedule.TempStopDim.StatusMessage;
            }
            else if (model.Schedule.TempStopDim.Value - model.Schedule.TempStartDim.Value < model.MinValueDistance)
            {
                // Example: start 10, stop 12 and MinValueDistance 5 give a gap of 2, which is
                // below 5, so both dims are flagged with a message that names 5.
                model.Schedule.TempStartDim.Status = (ParameterStatus)ConstantTable.tb(3);
                model.Schedule.TempStopDim.Status = (ParameterStatus)ConstantTable.tb(3);
                model.Schedule.TempStartDim.StatusMessage = string.Format(FeatureMtpIndoor.Strings.ResourceText29, model.MinValueDistance);
                model.Schedule.TempStopDim.StatusMessage = model.Schedule.TempStartDim.StatusMessage;
                model.Schedule.Status = (ParameterStatus)ConstantTable.tb(3);
                model.Schedule.StatusMessage = model.Schedule.TempStartDim.StatusMessage;
            }
            else
            {
                // Only the schedule-level status is reset here; the dims keep any status they were
                // given earlier.
                model.Schedule.Status = (ParameterStatus)ConstantTable.tb(0);
                model.Schedule.StatusMessage = string.Empty;
            }
        }
    }

    internal static void CorrectSchedule(FeatureViewModel viewModel)
    {
        MTPOutdoorViewModelData model = viewModel as MTPOutdoorViewModelData;
        if (model == null)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, ResourceLookup.sy(29238)));
        }
        // Changes are made on a clone and reach the model only through the single Copy at the end.
        MTPOutdoorViewModelData correctedModel = (MTPOutdoorViewModelData)model.Clone();
        correctedModel.SelectedResistance.Clip();
        correctedModel.InitSelectedResistance();
        correctedModel.Schedule.Clip();
        // The shortfall is how much the gap is short of MinValueDistance. Start 10, stop 12 and
        // distance 5 give 10 - 12 + 5 = 3.
        int shortfall = correctedModel.Schedule.TempStartDim.Value - correctedModel.Schedule.TempStopDim.Value + correctedModel.MinValueDistance;
        if (shortfall > ConstantTable.tb(2))
        {
            // If start cannot drop by the full shortfall without going under its Min, stop is
            // raised instead. With start 10 and Min 8, only 2 is available, so stop goes from 12
            // to 15; with Min 5, start goes from 10 to 7.
            if (correctedModel.Schedule.TempStartDim.Value - correctedModel.Schedule.TempStartDim.Min < shortfall)
            {
                correctedModel.Schedule.TempStopDim.Value = correctedModel.Schedule.TempStopDim.Value + shortfall;
            }
            else
            {
                correctedModel.Schedule.TempStartDim.Value = correctedModel.Schedule.TempStartDim.Value - shortfall;
            }
            correctedModel.Schedule.Clip();
            // The recursive call clones, clips and measures again, because the shifted value may
            // have been clipped short of the full shortfall. It runs only while the shortfall shrinks.
            if (correctedModel.Schedule.TempStartDim.Value - correctedModel.Schedule.TempStopDim.Value + correctedModel.MinValueDistance < shortfall)
            {
                CorrectSchedule(correctedModel);
            }
        }
        // The schedule status is cleared whether or not any shift was made.
        correctedModel.Schedule.Status = (ParameterStatus)ConstantTable.tb(0);
        correctedModel.Schedule.StatusMessage = string.Empty;
        model.Copy(correctedModel);
    }
}
