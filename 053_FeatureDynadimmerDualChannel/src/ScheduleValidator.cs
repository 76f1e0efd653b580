/*
 * Checks and normalizes the two scene schedules, Schedule and ScheduleTwo, of a dual-channel
 * dimmer view model. ValidateSchedules only reads scene times and list counts and writes warnings
 * into Status and StatusMessage. SortSchedules changes the model: it trims each list to
 * MaxNumberOfScenes, rewrites scene dates through ValidateModel, clips the parameters, sorts the
 * scenes by time and, when FillStartOfGraph is false, moves the first scene to StartHour. Both
 * public methods apply the same steps to each schedule, and both throw ArgumentException for any
 * other view model type. Scene times share Common.Year and Common.Month, and their day part (1 or
 * Common.Day) takes part in every DateTime comparison and sort.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FeatureDynadimmerDualChannel;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

/// <summary>
/// Provides methods to validate the view model for the DynaDimmer Dual Channel feature.
/// </summary>
internal static class ScheduleValidator
{
    #region Internal Static Methods

    /// <summary>
    /// Returns nothing, and all results land in status fields. The order check on every scene of
    /// both lists runs before any early return, so those scene warnings are set even when a later
    /// container check ends the method.
    /// </summary>
    internal static void ValidateSchedules(FeatureViewModel viewModel)
    {
        DateTime currentTime;
        if (viewModel is DynadimmerDualChannelViewModelData concreteViewModel)
        {
            // The baseline is StartHour on day 1, so a first scene on day 1 with an hour below
            // StartHour is flagged at once.
            DateTime previousTime = new DateTime(Common.Year, Common.Month, 1, concreteViewModel.StartHour, Common.Second, Common.Second);
            foreach (DynadimmerDualChannelScene scene in concreteViewModel.Schedule.Parameters)
            {
                // Each scene is compared only with the one before it, so the list 18:00, 17:00,
                // 19:00 flags only 17:00. Equal times pass because the test is strict.
                if (previousTime > scene.Time.Value)
                {
                    scene.Time.Status = ParameterStatus.Warning;
                    scene.Time.StatusMessage = Strings.ResourceString14;
                }

                // The baseline moves to this scene even when it was flagged, so the next scene is
                // compared with the flagged one.
                previousTime = scene.Time.Value;
            }

            // The baseline is reset so the second list's check doesn't depend on where the first
            // list ended.
            previousTime = new DateTime(Common.Year, Common.Month, 1, concreteViewModel.StartHour, Common.Second, Common.Second);
            foreach (DynadimmerDualChannelScene sceneTwo in concreteViewModel.ScheduleTwo.Parameters)
            {
                if (previousTime > sceneTwo.Time.Value)
                {
                    sceneTwo.Time.Status = ParameterStatus.Warning;
                    sceneTwo.Time.StatusMessage = Strings.ResourceString14;
                }

                previousTime = sceneTwo.Time.Value;
            }

            // An overall scene count above the limit marks both containers and returns, so the
            // empty-list and per-list checks below are skipped.
            if (concreteViewModel.NumberOfScenes > concreteViewModel.MaxNumberOfScenes)
            {
                concreteViewModel.Schedule.Status = ParameterStatus.Warning;
                concreteViewModel.Schedule.StatusMessage = Strings.ResourceString12;
                concreteViewModel.ScheduleTwo.Status = ParameterStatus.Warning;
                concreteViewModel.ScheduleTwo.StatusMessage = Strings.ResourceString12;
                return;
            }

            // Because each check returns, only the first failing check is reported; an empty
            // Schedule hides any count or start problem in ScheduleTwo.
            if (concreteViewModel.Schedule.Parameters.Count == 0)
            {
                SetEmptyScheduleStatus(concreteViewModel);
                return;
            }

            if (concreteViewModel.ScheduleTwo.Parameters.Count == 0)
            {
                SetEmptyScheduleTwoStatus(concreteViewModel);
                return;
            }

            // Here an over-long list is only flagged; SortSchedules is the method that trims it.
            if (concreteViewModel.Schedule.Parameters.Count > concreteViewModel.MaxNumberOfScenes)
            {
                concreteViewModel.Schedule.Status = ParameterStatus.Warning;
                concreteViewModel.Schedule.StatusMessage = Strings.ResourceString15;
                return;
            }

            if (concreteViewModel.ScheduleTwo.Parameters.Count > concreteViewModel.MaxNumberOfScenes)
            {
                concreteViewModel.ScheduleTwo.Status = ParameterStatus.Warning;
                concreteViewModel.ScheduleTwo.StatusMessage = Strings.ResourceString15;
                return;
            }

            // When FillStartOfGraph is false, each list's first scene must start exactly at
            // StartHour and minute 0. With StartHour 18, a first scene at 18:30 is flagged for its
            // minute. The day and seconds are not checked.
            if (concreteViewModel.FillStartOfGraph == false)
            {
                // The check works on a new scene built from the first entry, then writes the
                // result back with Copy and mirrors the scene's warning onto the schedule
                // container.
                DynadimmerDualChannelScene firstScene = new DynadimmerDualChannelScene(concreteViewModel.Schedule.Parameters[0]);

                currentTime = firstScene.Time.Value;
                if (currentTime.Hour != concreteViewModel.StartHour || currentTime.Minute != 0)
                {
                    firstScene.Time.Status = ParameterStatus.Warning;
                    firstScene.Time.StatusMessage = Strings.ResourceString13;
                    concreteViewModel.Schedule.Parameters[0].Copy(firstScene);
                    concreteViewModel.Schedule.Status = firstScene.Time.Status;
                    concreteViewModel.Schedule.StatusMessage = firstScene.Time.StatusMessage;
                }
                // The second list is checked on its own, with no return between the two, so both
                // first scenes can be flagged in one call.
                DynadimmerDualChannelScene firstSceneoftime = new DynadimmerDualChannelScene(concreteViewModel.ScheduleTwo.Parameters[0]);

                currentTime = firstSceneoftime.Time.Value;
                if (currentTime.Hour != concreteViewModel.StartHour || currentTime.Minute != 0)
                {
                    firstSceneoftime.Time.Status = ParameterStatus.Warning;
                    firstSceneoftime.Time.StatusMessage = Strings.ResourceString13;
                    concreteViewModel.ScheduleTwo.Parameters[0].Copy(firstSceneoftime);
                    concreteViewModel.ScheduleTwo.Status = firstSceneoftime.Time.Status;
                    concreteViewModel.ScheduleTwo.StatusMessage = firstSceneoftime.Time.StatusMessage;
                }

            }
        }
        else
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(DynadimmerDualChannelViewModelData)));
        }
    }

    /// <summary>
    /// The steps run in a fixed order: trim, normalize dates, clip, sort, then fix the first scene.
    /// Dates are normalized before sorting so that the rewritten day parts decide the order.
    /// </summary>
    internal static void SortSchedules(FeatureViewModel viewModel)
    {
        if (viewModel is DynadimmerDualChannelViewModelData model)
        {
            // Scenes are removed from the end of the unsorted list, so which scenes survive
            // depends on their order before sorting, not on their times.
            while (model.Schedule.Parameters.Count > model.MaxNumberOfScenes)
            {
                DynadimmerDualChannelScene lastScene = model.Schedule.Parameters.Last();
                model.Schedule.Parameters.Remove(lastScene);
            }

            while (model.ScheduleTwo.Parameters.Count > model.MaxNumberOfScenes)
            {
                DynadimmerDualChannelScene lastSceneTwo = model.ScheduleTwo.Parameters.Last();
                model.ScheduleTwo.Parameters.Remove(lastSceneTwo);
            }

            ValidateModel(model);

            // Clipping runs after ValidateModel, so it acts on the rewritten times.
            model.MidnightOffset.Clip();
            model.MinDimLevel.Clip();
            model.TimeBased.Clip();
            model.Schedule.Clip();
            model.ScheduleTwo.Clip();

            // LINQ orderby is a stable sort, so scenes with equal times keep their relative order.
            IEnumerable<DynadimmerDualChannelScene> orderedList = from scene in model.Schedule.Parameters
                                                                  orderby scene.Time.Value
                                                                  select scene;


            // Parameters is replaced with a new ParameterList rather than reordered in place.
            model.Schedule.Parameters = new ParameterList<DynadimmerDualChannelScene>(orderedList.ToList());

            // An empty list gets a warning and skips the start-hour fix, since there is no first
            // scene. The method still goes on to ScheduleTwo.
            if(model.Schedule.Parameters.Count==0)
            {
                model.Schedule.Status = ParameterStatus.Warning;
                model.Schedule.StatusMessage = Strings.ResourceString16;
            }
                
            else if (model.FillStartOfGraph == false)
            {
                var firstScene = model.Schedule.Parameters[0];
                var firstKeyFrame = firstScene.Time.Value;
                if (firstKeyFrame.Hour != model.StartHour || firstKeyFrame.Minute != 0)
                {
                    // The first scene is moved to StartHour on day 1 and revalidated through the
                    // scene's own Validate.
                    firstScene.Time.Value = new DateTime(Common.Year, Common.Month, 1, model.StartHour, Common.Second, Common.Second);
                    firstScene.Validate();
                }

            }

            IEnumerable<DynadimmerDualChannelScene> orderedListTwo = from scene in model.ScheduleTwo.Parameters
                                                                     orderby scene.Time.Value
                                                                     select scene;

            model.ScheduleTwo.Parameters = new ParameterList<DynadimmerDualChannelScene>(orderedListTwo.ToList());
            // For the second list, an empty result ends the method after the warning.
            if (model.ScheduleTwo.Parameters.Count == 0)
            {
                model.ScheduleTwo.Status = ParameterStatus.Warning;
                model.ScheduleTwo.StatusMessage = Strings.ResourceString16;
                return;
            }
            if (model.FillStartOfGraph == false)
            {
                // The same start-hour fix is applied to ScheduleTwo's first scene after its sort.
                var firstSceneOftime = model.ScheduleTwo.Parameters[0];
                var firstFrame = firstSceneOftime.Time.Value;
                if (firstFrame.Hour != model.StartHour || firstFrame.Minute != 0)
                {
                    firstSceneOftime.Time.Value = new DateTime(Common.Year, Common.Month, 1, model.StartHour, Common.Second, Common.Second);
                    firstSceneOftime.Validate();
                }

            }
        }
        else
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(DynadimmerDualChannelViewModelData)));
        }
    }

    #endregion Internal Static Methods

    #region Private Static Methods

    /// <summary>
    /// Both branches set a warning; UseInternalRange picks only which message is shown.
    /// </summary>
    private static void SetEmptyScheduleStatus(DynadimmerDualChannelViewModelData concreteViewModel)
    {
        if (concreteViewModel.UseInternalRange)
        {
            concreteViewModel.Schedule.Status = ParameterStatus.Warning;
            concreteViewModel.Schedule.StatusMessage = Strings.ResourceString11;
        }
        else
        {
            concreteViewModel.Schedule.Status = ParameterStatus.Warning;
            concreteViewModel.Schedule.StatusMessage = Strings.ResourceString16;
        }
    }

    /// <summary>
    /// ScheduleTwo gets a warning with ResourceString12 whatever the value of UseExtendedRange.
    /// This is the same message the scene-count overflow check uses.
    /// </summary>
    private static void SetEmptyScheduleTwoStatus(DynadimmerDualChannelViewModelData concreteViewModel)
    {
        if (concreteViewModel.UseExtendedRange)
        {
            concreteViewModel.ScheduleTwo.Status = ParameterStatus.Warning;
            concreteViewModel.ScheduleTwo.StatusMessage = Strings.ResourceString12;
        }
        else
        {
            concreteViewModel.ScheduleTwo.Status = ParameterStatus.Warning;
            concreteViewModel.ScheduleTwo.StatusMessage = Strings.ResourceString12;
        }
    }

    /// <summary>
    /// Rewrites each scene's date part on a cloned container and writes the clone back with Copy,
    /// so each live schedule is updated by one Copy.
    /// </summary>
    private static void ValidateModel(DynadimmerDualChannelViewModelData model)
    {
        ContainerParameter<DynadimmerDualChannelScene> invalidModelSchedule = ((ContainerParameter<DynadimmerDualChannelScene>)model.Schedule.Clone());

        foreach (DynadimmerDualChannelScene scene in invalidModelSchedule.Parameters)
        {
            // In time-based mode, any scene not on day 1 is moved to day 1, keeping its hour and
            // minute; its seconds become Common.Second.
            if (model.TimeBased.Value)
            {
                DateTime currentDate = scene.Time.Value;
                if(currentDate.Day!=1)
                {
                    scene.Time.Value = new DateTime(Common.Year, Common.Month, 1, currentDate.Hour, currentDate.Minute, Common.Second);
                }
                
            }
            else
            {
                DateTime currentDate = scene.Time.Value;


                // Outside time-based mode, an hour from EndHour - Common.OneHourInMinutes up to
                // but not including StartHour is snapped to the nearer edge. If that lower bound
                // were 6 and StartHour 18, hour 13 gives 18-13=5 < 13-6=7 and snaps to StartHour
                // on day 1. Hour 12 gives 6 < 6, which is false, so a tie snaps to the lower bound
                // on Common.Day.
                if (currentDate.Hour >= (model.EndHour - Common.OneHourInMinutes) && currentDate.Hour < model.StartHour)
                {
                    int midnightOffset = currentDate.Hour;
                    if (model.StartHour - midnightOffset < midnightOffset - (model.EndHour - Common.OneHourInMinutes))
                    {
                        midnightOffset = model.StartHour;
                        scene.Time.Value = new DateTime(Common.Year, Common.Month, 1, midnightOffset, Common.Second, Common.Second);
                    }
                    else
                    {
                        midnightOffset = model.EndHour - Common.OneHourInMinutes;
                        scene.Time.Value = new DateTime(Common.Year, Common.Month, Common.Day, midnightOffset, Common.Second, Common.Second);
                    }

                }
                // The value is read again after any snapping. An hour below Common.Hour0 or at or
                // above the lower bound goes to day 1, unless the value equals Time.Max. All other
                // values go to Common.Day; minutes are kept and seconds become Common.Second.
                currentDate = scene.Time.Value;
                if ((currentDate.Hour < Common.Hour0 || currentDate.Hour >= (model.EndHour - Common.OneHourInMinutes)) && scene.Time.Value != scene.Time.Max)
                {
                    scene.Time.Value = new DateTime(Common.Year, Common.Month, 1, currentDate.Hour, currentDate.Minute, Common.Second);
                }
                else
                {
                    scene.Time.Value = new DateTime(Common.Year, Common.Month, Common.Day, currentDate.Hour, currentDate.Minute, Common.Second);
                }
            }
        }
           // The normalized clone is copied back into the live Schedule before ScheduleTwo is
           // handled.
           model.Schedule.Copy(invalidModelSchedule);

        // ScheduleTwo goes through the same rules, using the same TimeBased, StartHour and EndHour
        // values as Schedule.
        ContainerParameter<DynadimmerDualChannelScene> invalidModelScheduleTwo = ((ContainerParameter<DynadimmerDualChannelScene>)model.ScheduleTwo.Clone());

        foreach (DynadimmerDualChannelScene sceneTwo in invalidModelScheduleTwo.Parameters)
        {
            if (model.TimeBased.Value)
            {
                DateTime currentDate = sceneTwo.Time.Value;
                if (currentDate.Day != 1)
                {
                    sceneTwo.Time.Value = new DateTime(Common.Year, Common.Month, 1, currentDate.Hour, currentDate.Minute, Common.Second);
                }

            }
            else
            {
                DateTime currentDate = sceneTwo.Time.Value;


                if (currentDate.Hour >= (model.EndHour - Common.OneHourInMinutes) && currentDate.Hour < model.StartHour)
                {
                    int midnightOffset = currentDate.Hour;
                    if (model.StartHour - midnightOffset < midnightOffset - (model.EndHour - Common.OneHourInMinutes))
                    {
                        midnightOffset = model.StartHour;
                        sceneTwo.Time.Value = new DateTime(Common.Year, Common.Month, 1, midnightOffset, Common.Second, Common.Second);
                    }
                    else
                    {
                        midnightOffset = model.EndHour - Common.OneHourInMinutes;
                        sceneTwo.Time.Value = new DateTime(Common.Year, Common.Month, Common.Day, midnightOffset, Common.Second, Common.Second);
                    }

                }
                currentDate = sceneTwo.Time.Value;
                if ((currentDate.Hour < Common.Hour0 || currentDate.Hour >= (model.EndHour - Common.OneHourInMinutes)) && sceneTwo.Time.Value != sceneTwo.Time.Max)
                {
                    sceneTwo.Time.Value = new DateTime(Common.Year, Common.Month, 1, currentDate.Hour, currentDate.Minute, Common.Second);
                }
                else
                {
                    sceneTwo.Time.Value = new DateTime(Common.Year, Common.Month, Common.Day, currentDate.Hour, currentDate.Minute, Common.Second);
                }
            }
        }
        
        // Until this Copy, the live ScheduleTwo still holds its old dates; only the clone has been
        // changed.
        model.ScheduleTwo.Copy(invalidModelScheduleTwo);
    }
 
    #endregion Private Static Methods
}
