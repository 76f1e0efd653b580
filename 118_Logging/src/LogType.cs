namespace Logging
{
    /// <summary>
    /// The kind of a log target. The file kinds take the file path; Console takes null.
    /// </summary>
    public enum LogType
    {
        /// <summary>Appends; the file is moved aside to "name.1" when it grows past its size limit.</summary>
        RollingFile,

        /// <summary>Emptied when the logger is created, then appended.</summary>
        OverwritableFile,

        /// <summary>Appends.</summary>
        File,

        /// <summary>Standard output: the message alone.</summary>
        Console
    }

    /// <summary>
    /// The lowest level a logger writes; levels run from Info (all) to Fatal (fewest).
    /// </summary>
    public enum Verbosity
    {
        Info,
        Warning,
        Error,
        Fatal
    }
}
