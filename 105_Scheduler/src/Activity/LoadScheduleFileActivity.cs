/*
 * Loads up to two schedule files, whose locations come from the activity content, into a
 * dictionary keyed by file type, then ends the activity as a success or a failure. ResetActivity
 * has to run before RunActivity, because it creates the ScheduleExecutor whose command dictionary
 * LoadScheduleFile hands to the file handler. The single-shot file is tried first, and a failed
 * load stops the run at once, so the regular file is never tried. With neither location set, the
 * run succeeds with an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using ActivitiesInterface;
using FileHandler;
using Traceability;

namespace Scheduler.Activity
{
    public class LoadScheduleFileActivity : ActivitiesInterface.Activity
    {
        private readonly ILoadScheduleFileActivityContent _activityContent;
        /// <summary>
        /// Replaced on every reset and built with a NullTraceabilityController; here it only
        /// supplies the command dictionary used for parsing.
        /// </summary>
        private ScheduleExecutor _scheduleExecutor;

        public LoadScheduleFileActivity(ILoadScheduleFileActivityContent activityContent, bool waitForUserInput) :
            base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        /// <summary>
        ///     Gets the name of the activity.
        /// </summary>
        public override string Name => SchedulerResources.LocalizedText18;

        /// <summary>
        ///     Resets the Activity data.
        /// </summary>
        protected override void ResetActivity()
        {
            _activityContent.SetCurrentStep(nameof(LoadScheduleFileActivityStep.Initializing));
            _scheduleExecutor = new ScheduleExecutor(
                _activityContent.CommunicationManager,
                _activityContent.DevLayer,
                new NullTraceabilityController());
        }

        /// <summary>
        ///     Loads the configured schedule files.
        /// </summary>
        protected override void RunActivity()
        {
            // Replaced on every run so earlier results never linger, but entries added before a
            // failure stay: if the single-shot file loads and the regular one fails, the
            // dictionary holds one entry.
            _activityContent.Schedules = new Dictionary<ScheduleFileTypes, Schedule>();
            var singleShotScheduler = !string.IsNullOrEmpty(_activityContent.SingleShotSchedulerFileLocation);

            if (singleShotScheduler)
            {
                var singleShootSchedule = LoadScheduleFile(
                    _activityContent.SingleShotSchedulerFileLocation,
                    ScheduleFileTypes.SingleShotScheduleFile);
                // Null means LoadScheduleFile caught an error and has already set the failure
                // step, message and exit code.
                if (singleShootSchedule is not null)
                {
                    _activityContent.Schedules.Add(ScheduleFileTypes.SingleShotScheduleFile, singleShootSchedule);
                }
                else
                {
                    FinishActivity(false);
                    return;
                }
            }

            if (!string.IsNullOrEmpty(_activityContent.SchedulerFileLocation))
            {
                var schedule = LoadScheduleFile(_activityContent.SchedulerFileLocation, ScheduleFileTypes.Schedule);
                if (schedule is not null)
                {
                    _activityContent.Schedules.Add(ScheduleFileTypes.Schedule, schedule);
                }
                else
                {
                    FinishActivity(false);
                    return;
                }
            }

            FinishActivity(true);
        }

        private Dictionary<int, string> Commands()
        {
            return _scheduleExecutor.CommandsDictionary();
        }
        
        /// <summary>
        /// Catches only CryptographicException and InvalidOperationException, logging them and
        /// returning null; any other exception from loading reaches the caller.
        /// </summary>
        private Schedule LoadScheduleFile(string location, ScheduleFileTypes typeSchedule)
        {
            Schedule schedule = null;
            try
            {
                var fileHandler = new ScheduleFileHandler(new NonStaticFileAccessor());
                // A null map from the executor becomes an empty one, so Load never receives null.
                var commandsLibrary = Commands() ?? new Dictionary<int, string>();
                schedule = fileHandler.Load(location, false, commandsLibrary);
            }
            catch (CryptographicException ex)
            {
                InvokeLoggableEvent(string.Format(SchedulerResources.LocalizedText17, ex.Message), LoggableEventArgs.Levels.Error);
                PrepareForLoadScheduleFileFail(typeSchedule);
            }
            catch (InvalidOperationException ex)
            {
                InvokeLoggableEvent(string.Format(SchedulerResources.LocalizedText17, ex.Message), LoggableEventArgs.Levels.Error);
                PrepareForLoadScheduleFileFail(typeSchedule);
            }

            return schedule;
        }

        private void PrepareForLoadScheduleFileFail(ScheduleFileTypes typeSchedule)
        {
            // Any type other than Schedule maps to the single-shot step, which names the failing
            // step in the GUI message.
            var step = typeSchedule == ScheduleFileTypes.Schedule
                ? LoadScheduleFileActivityStep.LoadingScheduleFile
                : LoadScheduleFileActivityStep.LoadingSingleShotScheduleFile;

            _activityContent.StepAndGuiMessage = new Tuple<string, string>(
                step.ToString(),
                Languages.Languages.PrefixWithErrorNumber(
                    Languages.Resources.ComponentStrings.Scheduler_Activity_LoadScheduleActivity_InvalidSchedulerFile));
            // Stored on the content for the caller; it is set only on these caught failures.
            _activityContent.LastExitCode = ExitCode.SchedulerCannotExecute;
        }

        /// <summary>
        /// RunActivity calls this once on each path, raising Done with a SuccessPurpose on success
        /// and otherwise deferring to the base FinishAsUnsuccessful.
        /// </summary>
        private void FinishActivity(bool success)
        {
            if (success)
            {
                InvokeDone(new SuccessPurpose());
            }
            else
            {
                FinishAsUnsuccessful();
            }
        }
    }
}
