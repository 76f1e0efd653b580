namespace Logging
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Creates loggers.
    /// </summary>
    public static class LoggerFactory
    {
        /// <summary>
        /// Creates a logger writing to every target given.
        /// </summary>
        /// <param name="name">The logger's name, written on each verbose line.</param>
        /// <param name="targets">The targets: type and file path (null for the console).</param>
        /// <param name="verbose">Lines carry thread and logger name besides time and level.</param>
        /// <param name="forced">Every message is written, whatever verbosity is set.</param>
        public static ILogging CreateLogger(string name, List<Tuple<LogType, string>> targets, bool verbose, bool forced = false)
        {
            return new Logger(name, targets, verbose, forced);
        }
    }
}
