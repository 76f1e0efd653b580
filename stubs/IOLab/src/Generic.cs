// Stand-in for the USB DALI interface library (IOLab.Generic / DraviRix.Generic): its logger, which hands
// every line to the sinks registered by the caller.
using System;
using System.Collections.Generic;

namespace IOLab.Generic
{
    public enum Severity
    {
        Debug,
        Info,
        Warning,
        Error,
    }

    public delegate void LogSink(Severity severity, string origin, string message);

    public sealed class Logger
    {
        private readonly List<LogSink> _sinks = new List<LogSink>();

        public static Logger Instance { get; } = new Logger();

        public void AddSink(LogSink sink)
        {
            lock (_sinks) _sinks.Add(sink);
        }

        public void Log(Severity severity, string origin, string message)
        {
            LogSink[] sinks;
            lock (_sinks) sinks = _sinks.ToArray();
            foreach (var sink in sinks) sink(severity, origin, message);
        }
    }
}
