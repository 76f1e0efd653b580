namespace CommLayerInterface
{
    /// <summary>
    /// Detailed outcome of communication initialization / finalization.
    /// </summary>
    public enum StatusResultValue
    {
        Executed = 0,
        Successful = Executed,

        DirtyBytes = 1,
        InvalidDirtyBits = DirtyBytes,

        CommunicationError,
        Warning,
        OutdatedFirmware,
        Cancel,
        AlreadyInitialized
    }
}
