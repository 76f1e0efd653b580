/*
 * Runs each schedule through its own ScheduleExecutor, one after another, starting at the root of
 * the network layout for the current communication type. ResetActivity builds one executor per
 * schedule key. RunActivity starts the executors in dictionary order and, after each start, waits
 * on a pulse that the state-changed handler signals once every executor is Idle. Item-executed
 * events log Query command results when schedule output is enabled. A start that throws sets the
 * error exit code and step and ends the run at once, and FinishActivity unhooks both handlers from
 * every executor before it reports success or failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActivitiesInterface;
using CommLayerInterface;
using Languages.Resources;
using NetworkLayout;
using Traceability;
using Utility;
using ScheduleStates = Scheduler.ScheduleExecutorState;


namespace Scheduler.Activity
{
    public class ExecuteScheduleActivity : ActivitiesInterface.Activity
    {
        private const string COMMAND_TYPE_NAME = "Query";
        private readonly IExecuteScheduleActivityContent _activityContent;
        /// <summary>
        /// The executor most recently started by RunActivity; IsExecutingProcedure reads its
        /// command ids to filter the logged output.
        /// </summary>
        private ScheduleExecutor _runningExecutor;
        private Dictionary<ScheduleFileTypes, ScheduleExecutor> _schedulersExecutor;
        private readonly WaitPulse _waitPulse = new WaitPulse();
        /// <summary>
        /// Set by the catch block in RunScheduler, so RunActivity returns without making a second
        /// FinishActivity call.
        /// </summary>
        private bool _scheduleFailed;
        public ExecuteScheduleActivity(IExecuteScheduleActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get { return SchedulerResources.LocalizedText14; }
        }

        private bool StopCondition
        {
            get
            {
                // Checks all executors, not just the running one, so the pulse fires only when
                // none of them reports a state other than Idle.
                return _schedulersExecutor == null || _schedulersExecutor.All(x => x.Value.State == ScheduleStates.Idle);
            }
        }
        
        protected override void HandleTermination()
        {
            foreach(var scheduleExecutor in _schedulersExecutor.Values)
            {
                scheduleExecutor.Stop();
            }
        }

        protected override void ResetActivity()
        {
            _activityContent.SetCurrentStep(Enum.GetName(typeof(SchedulerActivityStep), SchedulerActivityStep.RunSchedulerFile));
            // Rebuilt on every reset, so executors from an earlier run are replaced and the
            // failure flag is cleared.
            _schedulersExecutor = new Dictionary<ScheduleFileTypes, ScheduleExecutor>();
            _scheduleFailed = false;
            foreach(var typeSchedule in _activityContent.Schedules)
            {
                // Each executor gets a NullTraceabilityController and shares the content's
                // communication manager and DevLayer.
                var scheduleExecutor = new ScheduleExecutor(_activityContent.CommunicationManager, _activityContent.DevLayer, new NullTraceabilityController())
                                           {
                                               Schedule = typeSchedule.Value
                                           };

                _schedulersExecutor.Add(typeSchedule.Key, scheduleExecutor);
            }

        }
        
        protected override void RunActivity()
        {
            if(_activityContent.Schedules != null)
            {
                foreach(var typeSchedule in _schedulersExecutor)
                {
                    _runningExecutor = typeSchedule.Value;
                    RunScheduler(typeSchedule.Value);
                    if(_scheduleFailed)
                    {
                        return;
                    }
                    // Waits for the pulse from Scheduler_OnScheduleStateChanged before the loop
                    // starts the next executor.
                    _waitPulse.Wait();
                }
                
            }
            FinishActivity(true);
        }

        private void RunScheduler(ScheduleExecutor schedule)
        {
            // Handlers are attached before Start, so events raised during Start reach them;
            // FinishActivity detaches them from all executors.
            schedule.ScheduleStateChanged += Scheduler_OnScheduleStateChanged;
            schedule.ScheduleItemExecuted += Scheduler_OnScheduleItemExecuted;
            try
            {
                var scheduleExecutor = schedule;
                // The executor starts from the root node of the layout for whichever communication
                // type is current.
                var home = _activityContent.CommunicationManager.GetNetworkLayout(_activityContent.CommunicationManager.CurrentCommType).Root;
                scheduleExecutor.Start(home);
                _activityContent.SetCurrentStep(Enum.GetName(typeof(SchedulerActivityStep), SchedulerActivityStep.RunSchedulerFile));
            }

            catch(Exception ex)
            {
                InvokeLoggableEvent(string.Format(SchedulerResources.LocalizedText13, ex.Message), LoggableEventArgs.Levels.Error);
                _activityContent.LastExitCode = ExitCode.ScheduleExecutionExceptionException;
                // The GUI message always names an invalid scheduler file, whatever the exception
                // was; the exception text goes only to the log.
                _activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(SchedulerActivityStep), SchedulerActivityStep.ScheduleExecutionError), Languages.Languages.PrefixWithErrorNumber(ComponentStrings.Scheduler_Activity_ExecuteScheduleActivity_InvalidSchedulerFile));
                // A failure in one schedule unhooks every executor and finishes as unsuccessful,
                // and the loop in RunActivity stops without waiting on the pulse.
                _scheduleFailed = true;
                FinishActivity(false);
            }

        }

        private string GetCommResultName(Result result)
        {
            switch(result)
            {
                case Result.Success:
                    return SchedulerResources.LocalizedText26;
                case Result.CommError:
                    return SchedulerResources.LocalizedText22;
                case Result.Cancelled:
                    return SchedulerResources.LocalizedText20;
                case Result.Timeout:
                    return SchedulerResources.LocalizedText27;
                case Result.ErrorUndefined:
                    return SchedulerResources.LocalizedText23;
                case Result.ClosedChannel:
                    return SchedulerResources.LocalizedText21;
                case Result.QueryError:
                    return SchedulerResources.LocalizedText25;
                case Result.ProcessingError:
                    return SchedulerResources.LocalizedText24;
                default:
                    // Results with no case here fall back to the name of the enum member.
                    return result.ToString();
            }
        }

        private void Scheduler_OnScheduleStateChanged(object sender, EventArgs eventArgs)
        {
            if(StopCondition)
            {
                // Releases RunActivity so it can go on to the next executor; RunActivity ends the
                // activity after the last one.
                _waitPulse.Pulse();
            }

        }

        private bool IsExecutingScheduler(int cmdId)
        {
            return IsExecutingProcedure(cmdId);
        }

        private bool IsExecutingProcedure(int cmdId)
        {
            // Only Query-type command ids of the running executor count, so items of other types
            // produce no output.
            var cmdIdList = _runningExecutor.GetCommandIds(COMMAND_TYPE_NAME);
            return cmdIdList.Contains(cmdId);
        }
        
        private void Scheduler_OnScheduleItemExecuted(object sender, ScheduleItemExecutedEventArgs e)
        {
            if(_activityContent.ScheduleOutputEnabled)
            {
                if(IsExecutingScheduler(e.CmdId))
                {
                    var result = e.Result;
                    string output;
                    if(result == Result.Success)
                    {
                        // A successful item with null Data logs an empty string in the data slot.
                        var outputData = e.Data == null
                                             ? string.Empty
                                             : Conversion.ParseByteArrayToHexString(e.Data);
                        // The success format takes three arguments: the command name, the
                        // localized result name and the hex data. The failure format below takes
                        // only the first two.
                        output = string.Format(SchedulerResources.LocalizedText31, e.CmdName, GetCommResultName(e.Result), outputData);
                    }
                    else
                    {
                        output = string.Format(SchedulerResources.LocalizedText30, e.CmdName, GetCommResultName(e.Result));
                    }
                    InvokeLoggableEvent(output, LoggableEventArgs.Levels.Info, LoggableEventArgs.Type.PlainText);
                }

            }
        }

        private void FinishActivity(bool success)
        {
            // Detaches from every executor, including ones never started, so later events from
            // these executors no longer reach this activity.
            foreach(var scheduler in _schedulersExecutor)
            {
                scheduler.Value.ScheduleStateChanged -= Scheduler_OnScheduleStateChanged;
                scheduler.Value.ScheduleItemExecuted -= Scheduler_OnScheduleItemExecuted;
            }
            if(success)
            {
                InvokeDone(new SuccessPurpose());
                return;
            }
            FinishAsUnsuccessful();
        }
    }
}
