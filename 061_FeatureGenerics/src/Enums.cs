namespace FeatureGenerics
{
    /// <summary>
    /// Outcome of a feature action; spellings that mean the same outcome share a value.
    /// </summary>
    public enum Success
    {
        False = 0,
        Failed = False,
        Fail = False,
        NotOk = False,
        Failure = False,
        True = 1,
        CompletedOk = True,
        Success = True,
        Successful = True,
        Succeeded = True,
        Ok = True,
        Yes = True,
        Warning = 2,
        Retried = 3,
        Critical = 4,
        NotSelected = 5,
        Timeout = 6,
        CommunicationError = 7,
        NoComError = CommunicationError,
        InternalDatabaseError = 8,
        Aborted = 9,
        Canceled = 10
    }

    /// <summary>
    /// What the communication was doing when a result was reported.
    /// </summary>
    public enum CommunicationAction
    {
        SendingSettingsToDevice,
        CommunicationStart,
        CommunicationStop,
        CommunicationCommit,
        Reading,
        Writing,
        Write = Writing,
        Resetting,
        Verifying,
        Recovering
    }
}
