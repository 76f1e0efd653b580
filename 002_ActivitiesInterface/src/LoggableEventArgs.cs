using System;

namespace ActivitiesInterface
{
    /// <summary>
    /// A message an activity or executor wants logged, with its time, level and where it goes.
    /// </summary>
    public class LoggableEventArgs : EventArgs
    {
        public enum Levels
        {
            Info,
            INFO = Info,
            Information = Info,
            Normal = Info,
            Standard = Info,
            Error,
            Fatal,
            Warning,
            Debug,
            Verbose = Debug,
            VerboseInfo = Debug
        }

        public enum Type
        {
            Default,
            General = Default,
            Always,
            File,
            PlainText,
            LogOnly,
            Information,
            Event,
            Data,
            BeforeOverwrite,
            ActivityTrace
        }

        public LoggableEventArgs(string message, DateTime timeStamp, Levels level)
            : this(message, timeStamp, level, Type.Default)
        {
        }

        public LoggableEventArgs(string message, DateTime timeStamp, Levels level, Type logType)
        {
            Message = message;
            TimeStamp = timeStamp;
            Level = level;
            LogType = logType;
        }

        public string Message { get; private set; }

        public DateTime TimeStamp { get; private set; }

        public Levels Level { get; private set; }

        public Type LogType { get; private set; }
    }
}
