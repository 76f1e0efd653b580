namespace CommLayerInterface
{
    /// <summary>
    /// Outcome of a communication message. Success must be 1 (callers test (int)Result == 1).
    /// </summary>
    public enum Result
    {
        ErrorUndefined = 0,

        Success = 1,
        SUCCESS = Success,
        Ok = Success,
        OK = Success,
        True = Success,
        Value = Success,
        CommandOk = Success,

        Fail = 2,
        FAIL = Fail,
        Failed = Fail,
        Failure = Fail,
        CommandFailed = Fail,

        Collision = 3,
        COLLISION = Collision,
        FAIL_COLISSION = Collision,

        NoDataAvailable = 4,
        NO_DATA_AVAILABLE = NoDataAvailable,
        FAIL_NO_DATA_AVAILABLE = NoDataAvailable,

        Timeout,
        AckTimeout,
        Error,
        CommError,
        CommunicationLost,
        Cancelled,
        ClosedChannel,
        QueryError,
        ProcessingError,
        PartlyFailed,
        BadState,
        Sent,
        Received,
        Unimplemented,
        NotSupported,
        UnsupportedCommand,
        MultipleDVTError,
        NotExisting,
        NoCommunicationHandlerDefined,
        NOT_HANDLED,
        MessageNotSent
    }
}
