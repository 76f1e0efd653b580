using ActivitiesInterface;

namespace ActivitiesExecutor
{
    public abstract partial class Executor
    {
        /// <summary>
        /// Logs how the current activity ended and adds the result to the activity trace. An
        /// unknown purpose logs nothing; Executor_Done rejects it afterwards.
        /// </summary>
        private void LogActivityEnd(IMessagePurpose purpose)
        {
            string name = CurrentActivity.Name;
            string id = _currentActivityMetaData.ActivityId;

            switch (purpose)
            {
                case SuccessPurpose _:
                    LogMessageAndAddToActivityTrace(LoggingPurpose.ActivityEndedWithSuccess,
                        string.Format(Strings.LookupText08, name, id), LoggableEventArgs.Levels.Information);
                    break;
                case BatchSuccessPurpose _:
                    LogMessageAndAddToActivityTrace(LoggingPurpose.ActivityEndedWithSuccess,
                        string.Format(Strings.LookupText09, name, id), LoggableEventArgs.Levels.Information);
                    break;
                case FailurePurpose _:
                    LogMessageAndAddToActivityTrace(LoggingPurpose.ActivityEndedWithFailure,
                        string.Format(Strings.LookupText10, name, id), LoggableEventArgs.Levels.Error);
                    break;
                case SkipPurpose _:
                    LogMessageAndAddToActivityTrace(LoggingPurpose.ActivityEndedWithSkip,
                        string.Format(Strings.LookupText11, name, id), LoggableEventArgs.Levels.Information);
                    break;
                case RetryPurpose _:
                    LogMessageAndAddToActivityTrace(LoggingPurpose.ActivityEndedWithRetry,
                        string.Format(Strings.LookupText12, name, id), LoggableEventArgs.Levels.Information);
                    break;
                case CancelPurpose _:
                    LogMessageAndAddToActivityTrace(LoggingPurpose.ActivityEndedWithCancel,
                        string.Format(Strings.LookupText13, name, id), LoggableEventArgs.Levels.Information);
                    break;
                case TerminatedPurpose _:
                    LogMessageAndAddToActivityTrace(LoggingPurpose.ActivityTerminated,
                        string.Format(Strings.LookupText14, name, id), LoggableEventArgs.Levels.Information);
                    break;
            }
        }
    }
}
