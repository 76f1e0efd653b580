using System;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureMtpIndoor.Outdoor;

internal static class ScheduleRules
{
    internal static void ValidateSchedule(FeatureViewModel viewModel)
    {
        MTPOutdoorViewModelData mTPOutdoorViewModelData = viewModel as MTPOutdoorViewModelData;
        if (mTPOutdoorViewModelData == null)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, ResourceLookup.sy(29230)));
        }
        // A model that is already invalid keeps its existing status, and no schedule message is
        // set.
        if (mTPOutdoorViewModelData.IsValid)
        {
            int value = mTPOutdoorViewModelData.Schedule.TempStartDim.Value;
            int value2 = mTPOutdoorViewModelData.Schedule.TempStopDim.Value;
            if (value > value2)
            {
                ((Parameter)mTPOutdoorViewModelData.Schedule.TempStartDim).Status = (ParameterStatus)ConstantTable.tb(3);
                ((Parameter)mTPOutdoorViewModelData.Schedule.TempStopDim).Status = (ParameterStatus)ConstantTable.tb(3);
                ((Parameter)mTPOutdoorViewModelData.Schedule.TempStartDim).StatusMessage = FeatureMtpIndoor.Strings.ResourceText28;
                ((Parameter)mTPOutdoorViewModelData.Schedule.TempStopDim).StatusMessage = ((Parameter)mTPOutdoorViewModelData.Schedule.TempStartDim).StatusMessage;
                mTPOutdoorViewModelData.Schedule.Status = (ParameterStatus)ConstantTable.tb(3);
                mTPOutdoorViewModelData.Schedule.StatusMessage = ((Parameter)mTPOutdoorViewModelData.Schedule.TempStopDim).StatusMessage;
            }
            else if (mTPOutdoorViewModelData.Schedule.TempStopDim.Value - mTPOutdoorViewModelData.Schedule.TempStartDim.Value < mTPOutdoorViewModelData.MinValueDistance)
            {
                ((Parameter)mTPOutdoorViewModelData.Schedule.TempStartDim).Status = (ParameterStatus)ConstantTable.tb(3);
                ((Parameter)mTPOutdoorViewModelData.Schedule.TempStopDim).Status = (ParameterStatus)ConstantTable.tb(3);
                ((Parameter)mTPOutdoorViewModelData.Schedule.TempStartDim).StatusMessage = string.Format(FeatureMtpIndoor.Strings.ResourceText29, mTPOutdoorViewModelData.MinValueDistance);
                ((Parameter)mTPOutdoorViewModelData.Schedule.TempStopDim).StatusMessage = ((Parameter)mTPOutdoorViewModelData.Schedule.TempStartDim).StatusMessage;
                mTPOutdoorViewModelData.Schedule.Status = (ParameterStatus)ConstantTable.tb(3);
                mTPOutdoorViewModelData.Schedule.StatusMessage = ((Parameter)mTPOutdoorViewModelData.Schedule.TempStartDim).StatusMessage;
            }
            else
            {
                // Only a schedule that passes both checks clears the status. Parameter-level
                // statuses set by an earlier failure are left as they were.
                mTPOutdoorViewModelData.Schedule.Status = (ParameterStatus)ConstantTable.tb(0);
                mTPOutdoorViewModelData.Schedule.StatusMessage = string.Empty;
            }
        }
    }

    internal static void CorrectSchedule(FeatureViewModel viewModel)
    {
        MTPOutdoorViewModelData mTPOutdoorViewModelData = viewModel as MTPOutdoorViewModelData;
        if (mTPOutdoorViewModelData == null)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, ResourceLookup.sy(29238)));
        }
        // Corrections are made on a clone and copied back in one step, so the live model is never
        // seen half corrected.
        MTPOutdoorViewModelData mTPOutdoorViewModelData2 = (MTPOutdoorViewModelData)mTPOutdoorViewModelData.Clone();
        ((Parameter)mTPOutdoorViewModelData2.SelectedResistance).Clip();
        mTPOutdoorViewModelData2.InitSelectedResistance();
        mTPOutdoorViewModelData2.Schedule.Clip();
        // Shortfall of the gap between start and stop. For example, start 10, stop 12 and minimum
        // distance 5 give 3, so stop must rise by 3 or start must fall by 3.
        int num = mTPOutdoorViewModelData2.Schedule.TempStartDim.Value - mTPOutdoorViewModelData2.Schedule.TempStopDim.Value + mTPOutdoorViewModelData2.MinValueDistance;
        if (num > ConstantTable.tb(2))
        {
            // If start has too little room above its minimum to absorb the shortfall, stop is
            // raised instead of start being lowered.
            if (mTPOutdoorViewModelData2.Schedule.TempStartDim.Value - mTPOutdoorViewModelData2.Schedule.TempStartDim.Min < num)
            {
                mTPOutdoorViewModelData2.Schedule.TempStopDim.Value = mTPOutdoorViewModelData2.Schedule.TempStopDim.Value + num;
            }
            else
            {
                mTPOutdoorViewModelData2.Schedule.TempStartDim.Value = mTPOutdoorViewModelData2.Schedule.TempStartDim.Value - num;
            }
            mTPOutdoorViewModelData2.Schedule.Clip();
            // The recursive call clones, clips and measures again, because the shifted value may
            // have been clipped short of the full shortfall. It runs only while the shortfall shrinks.
            if (mTPOutdoorViewModelData2.Schedule.TempStartDim.Value - mTPOutdoorViewModelData2.Schedule.TempStopDim.Value + mTPOutdoorViewModelData2.MinValueDistance < num)
            {
                CorrectSchedule(mTPOutdoorViewModelData2);
            }
        }
        mTPOutdoorViewModelData2.Schedule.Status = (ParameterStatus)ConstantTable.tb(0);
        mTPOutdoorViewModelData2.Schedule.StatusMessage = string.Empty;
        // Copy on the view model suspends its change handlers, so this write-back does not start
        // another validate and correct pass.
        mTPOutdoorViewModelData.Copy(mTPOutdoorViewModelData2);
    }
}
