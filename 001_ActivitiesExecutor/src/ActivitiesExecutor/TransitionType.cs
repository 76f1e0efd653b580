namespace ActivitiesExecutor
{
    /// <summary>
    /// Kind of transition an activity's outcome follows. The On* spellings (Transition's
    /// properties) and the short spellings (the executor and the workflow factories) are one
    /// thing; Done is the success transition under the name some workflow factories use.
    /// </summary>
    public enum TransitionType
    {
        OnSuccess,
        Success = OnSuccess,
        Done = OnSuccess,
        OnBatchSuccess,
        BatchSuccess = OnBatchSuccess,
        OnFailure,
        Failure = OnFailure,
        OnCancel,
        Cancel = OnCancel,
        OnSkip,
        Skip = OnSkip,
        OnRetry,
        Retry = OnRetry,
        NoChanges,
        ModifiedStorageServices,
        CheckIfModified
    }
}
