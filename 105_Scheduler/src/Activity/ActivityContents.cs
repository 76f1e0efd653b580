using System;
using System.Collections.Generic;
using ActivitiesInterface;
using CommLayer;
using DeviceLayerInterface;

namespace Scheduler.Activity
{
    /// <summary>
    /// Which schedule file a loaded schedule came from.
    /// </summary>
    public enum ScheduleFileTypes
    {
        Schedule,
        SingleShotScheduleFile,
        Hft,
    }

    public enum LoadScheduleFileActivityStep
    {
        Initializing,
        LoadingScheduleFile,
        LoadingSingleShotScheduleFile,
    }

    public enum CheckScheduleFileActivityStep
    {
        CheckSchedule,
        CheckHftFile,
        CheckEttFile,
    }

    public enum SchedulerActivityStep
    {
        RunSchedulerFile,
        ScheduleExecutionError,
    }

    /// <summary>
    /// What the scheduler activities read from and write to the workflow storage.
    /// </summary>
    public interface IScheduleActivityContent : IActivityContent
    {
        Dictionary<ScheduleFileTypes, Schedule> Schedules { get; set; }

        Tuple<string, string> StepAndGuiMessage { set; }

        void SetCurrentStep(string step);
    }

    public interface ILoadScheduleFileActivityContent : IScheduleActivityContent
    {
        ICommunicationManager CommunicationManager { get; }

        IDeviceLayer DevLayer { get; }

        string SchedulerFileLocation { get; }

        string SingleShotSchedulerFileLocation { get; }
    }

    public interface ICheckScheduleFileActivityContent : IScheduleActivityContent
    {
    }

    public interface IExecuteScheduleActivityContent : IScheduleActivityContent
    {
        ICommunicationManager CommunicationManager { get; }

        IDeviceLayer DevLayer { get; }

        bool ScheduleOutputEnabled { get; }
    }
}
