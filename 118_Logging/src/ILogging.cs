namespace Logging
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A named logger writing to the targets it was created with (see <see cref="LoggerFactory"/>).
    /// </summary>
    public interface ILogging
    {
        void Info(string message);

        void Warning(string message);

        void Error(string message);

        void Error(string message, Exception exception);

        void Fatal(string message);

        void Fatal(string message, Exception exception);

        /// <summary>
        /// Writes the message and the exception, followed by each line of extra information.
        /// </summary>
        void Fatal(string message, Exception exception, List<string> extraInformation);

        /// <summary>
        /// Messages below this level are dropped from now on (not by a forced logger).
        /// </summary>
        void SetVerbosity(Verbosity verbosity);

        /// <summary>
        /// The path of the logger's first file target; null when it writes to the console only.
        /// </summary>
        string GetLogLocation();
    }
}
