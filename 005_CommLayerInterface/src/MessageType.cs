namespace CommLayerInterface
{
    /// <summary>
    /// Kind of a CommunicationMessage. Read/Write are the data container (memory bank)
    /// accesses; CmdRead/CmdWrite are bus commands with and without an answer.
    /// </summary>
    public enum MessageType
    {
        Read = 0,
        DataContainerRead = Read,
        MemoryBankRead = Read,

        Write = 1,
        DataContainerWrite = Write,
        MemoryBankWrite = Write,

        CmdRead = 2,
        Query = CmdRead,
        Response = CmdRead,
        COMMAND = CmdRead,

        CmdWrite = 3,
        Set = CmdWrite,

        WriteNoResponse,
        NonPollingRead,
        ScheduledRead,
        ResultHaveBeenRead,
        NonPollinResultHaveBeenRead,
        ScheduledResultRead,
        Sniffing,
        KeepAlive,
        ExoControl
    }
}
