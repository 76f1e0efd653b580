namespace ActivitiesExecutor
{
    /// <summary>
    /// Why an executor finished. Zero is the default: an executor that sets no reason reports
    /// Unknown.
    /// </summary>
    public enum ExecutionDone
    {
        Unknown = 0,
        NotCompleted,
        Done,
        ByShutdownRequest,
        Exit = ByShutdownRequest,
        ByRestartRequest,
        Restart = ByRestartRequest,
        HardwareId,
        TestDeviceConfigurator,
        WorkflowInitializeDone,
        WorkflowPreSingleshotDone,
        WorkflowSingleshotDone
    }
}
