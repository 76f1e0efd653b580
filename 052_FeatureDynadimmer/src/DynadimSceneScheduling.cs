/*
 * Checks and tidies the list of timed dimming scenes in a DynadimmerViewModelData; both public
 * methods throw ArgumentException for any other view model type. NormalizeSchedule changes the
 * data: it trims extra scenes, remaps each scene time onto a two-day timeline, clips values, sorts
 * by time and pins the first scene to StartHour. ValidateSchedule changes no times; it only sets
 * Invalid status and messages for out-of-order scenes, too many scenes, an empty schedule or a
 * first scene not at StartHour.
 */
using DeviceLayerInterface;
using FeatureDynadimmer;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

internal static class DynadimSceneScheduling
{
    internal static void ValidateSchedule(FeatureViewModel viewModel)
    {
        var concreteViewModel = viewModel as DynadimmerViewModelData;
        if (concreteViewModel == null)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, "DynadimmerViewModelData"));

        // Scenes must not go back in time, starting from StartHour on the reference day; a scene
        // earlier than the one before it is flagged, and the comparison still moves on from that
        // scene's own time.
        var previousTime = new DateTime(2016, 1, 1, concreteViewModel.StartHour, 0, 0);
        foreach (var scene in concreteViewModel.Schedule.Parameters)
        {
            if (previousTime > scene.Time.Value)
            {
                scene.Time.Status = ParameterStatus.Invalid;
                scene.Time.StatusMessage = Strings.LocalizedString15;
            }
            previousTime = scene.Time.Value;
        }

        if (concreteViewModel.NumberOfScenes > concreteViewModel.MaxNumberOfScenes)
        {
            (concreteViewModel.Schedule).Status = ParameterStatus.Invalid;
            (concreteViewModel.Schedule).StatusMessage = Strings.LocalizedString13;
        }
        else
        {
            // An empty schedule is reported through ModifyDynadimScenePresentation, whose message
            // depends on CopiedFlag.
            if (concreteViewModel.Schedule.Parameters.Count == 0)
            {
                DynadimSceneScheduling.ModifyDynadimScenePresentation(concreteViewModel);
            }
            else if (concreteViewModel.Schedule.Parameters.Count > concreteViewModel.MaxNumberOfScenes)
            {
                (concreteViewModel.Schedule).Status = ParameterStatus.Invalid;
                (concreteViewModel.Schedule).StatusMessage = Strings.LocalizedString16;
            }
            else
            {
                // With FillStartOfGraph set, the first scene need not sit exactly at StartHour:00.
                if (concreteViewModel.FillStartOfGraph)
                    return;

                // The first scene is wrapped, flagged and copied back, and its message is also
                // lifted to the schedule as a whole.
                var tempSnew = new DynadimScene(concreteViewModel.Schedule.Parameters[0], DynadimTwBased.Outdoor);
                DateTime tempDate = tempSnew.Time.Value;
                if (tempDate.Hour != concreteViewModel.StartHour || tempDate.Minute != 0)
                {
                    tempSnew.Time.Status = ParameterStatus.Invalid;
                    tempSnew.Time.StatusMessage = Strings.LocalizedString14;
                    concreteViewModel.Schedule.Parameters[0].Copy(tempSnew);
                    concreteViewModel.Schedule.Status = ParameterStatus.Invalid;
                    concreteViewModel.Schedule.StatusMessage = tempSnew.Time.StatusMessage;
                }
            }
        }
    }
    internal static void NormalizeSchedule(FeatureViewModel viewModel)
    {
        DateTime tempDate;
        var concreteViewModel = viewModel as DynadimmerViewModelData;
        if (concreteViewModel == null)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, "DynadimmerViewModelData"));

        // Scenes are dropped from the end until the count is at most MaxNumberOfScenes.
        while (concreteViewModel.Schedule.Parameters.Count > concreteViewModel.MaxNumberOfScenes)
            concreteViewModel.Schedule.Parameters.Remove(concreteViewModel.Schedule.Parameters.Last());

        ModifyDynadimmerParameters(concreteViewModel);

        concreteViewModel.MidnightOffset.Clip();
        concreteViewModel.MinDimLevel.Clip();
        concreteViewModel.TimeBased.Clip();
        concreteViewModel.Schedule.Clip();

        // Sorting relies on the day part that ModifyDynadimmerParameters set, so early-morning
        // scenes moved to the second day sort after evening scenes.
        concreteViewModel.Schedule.Parameters = new ParameterList<DynadimScene>(concreteViewModel.Schedule.Parameters.OrderBy(x => x.Time.Value).ToList());

        if (concreteViewModel.Schedule.Parameters.Count == 0)
        {
            (concreteViewModel.Schedule).Status = ParameterStatus.Invalid;
            (concreteViewModel.Schedule).StatusMessage = Strings.LocalizedString17;
        }
        else
        {
            if (concreteViewModel.FillStartOfGraph)
                return;

            var tempScene = concreteViewModel.Schedule.Parameters[0];
            tempDate = tempScene.Time.Value;
            if (tempDate.Hour != concreteViewModel.StartHour || tempDate.Minute != 0)
            {
                // The first scene after sorting is forced to StartHour:00 and then validated
                // again.
                tempScene.Time.Value = new DateTime(2016, 1, 1, concreteViewModel.StartHour, 0, 0);
                tempScene.Validate();
            }
        }
    }
    private static void ModifyDynadimScenePresentation(DynadimmerViewModelData concreteViewModel)
    {
        concreteViewModel.Schedule.Status = ParameterStatus.Invalid;
        if (concreteViewModel.CopiedFlag)
            concreteViewModel.Schedule.StatusMessage = Strings.LocalizedString12;
        else
            concreteViewModel.Schedule.StatusMessage = Strings.LocalizedString17;
    }
    private static void ModifyDynadimmerParameters(DynadimmerViewModelData model)
    {
        // Edits are made on a clone, which is copied back into the model's schedule at the end.
        var tempSchedule = (ContainerParameter<DynadimScene>)model.Schedule.Clone();
        DateTime tempTime;
        foreach (var dsScene in tempSchedule.Parameters)
        {
            // In time-based mode only the day is reset to the first day, keeping hour and minute,
            // and the later remapping is skipped.
            if (model.TimeBased.Value)
            {
                tempTime = dsScene.Time.Value;
                if (tempTime.Day != 1)
                    dsScene.Time.Value = new DateTime(2016, 1, 1, tempTime.Hour, tempTime.Minute, 0);
                continue;
            }

            tempTime = dsScene.Time.Value;
            // Hours in the gap from EndHour-1 up to StartHour snap to the nearer edge, and a tie
            // goes to EndHour-1. Example: EndHour 7, StartHour 18, hour 10 gives 8 against 4, so
            // the time becomes 06:00 on the second day; hour 15 gives 3 against 9, so it becomes
            // 18:00 on the first day.
            if (tempTime.Hour >= model.EndHour - 1 && tempTime.Hour < model.StartHour)
            {
                int day = tempTime.Hour;
                if (model.StartHour - day < day - (model.EndHour - 1))
                {
                    dsScene.Time.Value = new DateTime(2016, 1, 1, model.StartHour, 0, 0);
                }
                else
                {
                    day = model.EndHour - 1;
                    dsScene.Time.Value = new DateTime(2016, 1, 2, day, 0, 0);
                }
            }

            tempTime = dsScene.Time.Value;
            // An hour at or past EndHour-1 is put on the first day unless the value equals
            // Time.Max. Otherwise hours above ConstantTable.vc(8) go on the first day and the rest
            // go on the second day.
            if (tempTime.Hour >= model.EndHour - 1 && dsScene.Time.Value != dsScene.Time.Max)
            {
                dsScene.Time.Value = new DateTime(2016, 1, 1, tempTime.Hour, tempTime.Minute, 0);
            }
            else if (tempTime.Hour > ConstantTable.vc(8))
            {
                dsScene.Time.Value = new DateTime(2016, 1, 1, tempTime.Hour, tempTime.Minute, 0);
            }
            else
            {
                dsScene.Time.Value = new DateTime(2016, 1, 2, tempTime.Hour, tempTime.Minute, 0);
            }
        }

        model.Schedule.Copy(tempSchedule);
    }
}
