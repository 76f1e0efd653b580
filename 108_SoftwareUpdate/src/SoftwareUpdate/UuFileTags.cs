namespace SoftwareUpdate
{
    /// <summary>
    /// Tag byte of a record in a .uu update file; records follow in non-decreasing tag order
    /// (SoftwareUpdateDaliExecutor.CheckFileResults).
    /// </summary>
    public enum UuFileTags : byte
    {
        FileTypeAndVersionHeader = 0,
        DisplayableHardwareVersion = 1,
        DisplayableSoftwareVersion = 2,
        Key = 3,
    }

    /// <summary>
    /// How a transfer pass sends packets: all of them again, or only those a device reported missing.
    /// </summary>
    internal enum ProgrammingState
    {
        ProgramRestart,
        ProgramResume,
    }

    /// <summary>
    /// Record format of a hex file in the flash settings.
    /// </summary>
    public enum HexFileFileType
    {
        Intel,
        Motorola,
    }
}
