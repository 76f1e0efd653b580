/*
 * Checks the loaded schedules before they run and fails the activity if any schedule holds a
 * begin-for item whose MaxCount is zero, which the code treats as an infinite loop. RunActivity
 * walks the content's Schedules map and calls CheckInfiniteLoop on each schedule. On the first
 * hit, ReportInfiniteLoop writes the exit code, step name and GUI message to the shared content,
 * and the activity then finishes unsuccessfully.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActivitiesInterface;
using Languages.Resources;


namespace Scheduler.Activity
{
    public class CheckSchedulerActivity : ActivitiesInterface.Activity
    {
        private readonly ICheckScheduleFileActivityContent _activityContent;
        public CheckSchedulerActivity(ICheckScheduleFileActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get { return SchedulerResources.LocalizedText02; }
        }

        protected override void ResetActivity()
        {
            // Resets the reported step to CheckSchedule, so a rerun starts from the same step that
            // RunActivity sets first.
            _activityContent.SetCurrentStep(Enum.GetName(typeof(CheckScheduleFileActivityStep), CheckScheduleFileActivityStep.CheckSchedule));
        }
        
        protected override void RunActivity()
        {
            _activityContent.SetCurrentStep(Enum.GetName(typeof(CheckScheduleFileActivityStep), CheckScheduleFileActivityStep.CheckSchedule));
            // A null or empty Schedules map has nothing to check and falls through to a successful
            // finish.
            if(_activityContent.Schedules != null && _activityContent.Schedules.Any())
            {
                foreach(var typeSchedule in _activityContent.Schedules)
                {
                    // Stops at the first failing schedule, so later schedules are not checked and
                    // only one error is reported.
                    if(CheckInfiniteLoop(typeSchedule.Value))
                    {
                        // ReportInfiniteLoop records the exit code and
                        // message; the key decides whether the HFT or ETT step gets reported.
                        ReportInfiniteLoop(typeSchedule);
                        FinishActivity(false);
                        return;
                    }
                }
            }
            FinishActivity(true);
        }

        private void ReportInfiniteLoop(KeyValuePair<ScheduleFileTypes, Schedule> typeSchedule)
        {
            // Only the Hft key maps to CheckHftFile; every other key is reported as CheckEttFile.
            var stepInfiniteLoop = typeSchedule.Key == ScheduleFileTypes.Hft
                                       ? CheckScheduleFileActivityStep.CheckHftFile
                                       : CheckScheduleFileActivityStep.CheckEttFile;
            _activityContent.LastExitCode = ExitCode.CheckScheduleCheckInfiniteLoopScriptException;
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(CheckScheduleFileActivityStep), stepInfiniteLoop), Languages.Languages.PrefixWithErrorNumber(ComponentStrings.Scheduler_Activity_CheckSchedulerFileActivity_InfiniteLoop));
            InvokeLoggableEvent(Languages.Languages.PrefixWithErrorNumber(ComponentStrings.Scheduler_Activity_CheckSchedulerFileActivity_InfiniteLoop), LoggableEventArgs.Levels.Error);
        }

        private void FinishActivity(bool success)
        {
            if(success)
            {
                InvokeDone(new SuccessPurpose());
                return;
            }
            FinishAsUnsuccessful();
        }

        private bool CheckInfiniteLoop(Schedule schedule)
        {
            // True when any item is a BeginForItem with MaxCount 0; a schedule whose only loop has
            // MaxCount 3 passes.
            return schedule.ScheduleItems.Any(x => (x as BeginForItem) != null && ((BeginForItem)x).MaxCount == 0);
        }
    }
}
