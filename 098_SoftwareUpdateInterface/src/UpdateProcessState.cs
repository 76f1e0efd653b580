/*
 * Outcome of one device's update, numbered 0 to 5. The later names are aliases, for example
 * Success equals Finished (2).
 */
namespace SoftwareUpdateInterface
{
    public enum UpdateProcessState
    {
        None,
        Updating,
        Finished,
        Aborted,
        Error,
        FailedByHostTimeout,
        Updated = Finished,
        FailedByHost = Aborted,
        Succeeded = Finished,
        Success = Finished,
        Failed = Error,
    }
}
