namespace Logging
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Writes plain text lines to files and the console. Loggers sharing a file share one lock.
    /// </summary>
    internal class Logger : ILogging
    {
        private const long ROLLING_FILE_MAX_SIZE = 10 * 1024 * 1024;

        private static readonly Dictionary<string, object> _fileLocks = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private static readonly object _consoleLock = new object();

        private readonly string _name;

        private readonly List<Tuple<LogType, string>> _targets;

        private readonly bool _verbose;

        private readonly bool _forced;

        private Verbosity _verbosity = Verbosity.Info;

        internal Logger(string name, List<Tuple<LogType, string>> targets, bool verbose, bool forced)
        {
            _name = name;
            _targets = targets ?? new List<Tuple<LogType, string>>();
            _verbose = verbose;
            _forced = forced;

            foreach (var target in _targets.Where(t => t.Item1 == LogType.OverwritableFile))
            {
                lock (GetFileLock(target.Item2))
                {
                    CreateDirectory(target.Item2);
                    File.WriteAllText(target.Item2, string.Empty);
                }
            }
        }

        public void Info(string message)
        {
            Write(Verbosity.Info, message);
        }

        public void Warning(string message)
        {
            Write(Verbosity.Warning, message);
        }

        public void Error(string message)
        {
            Write(Verbosity.Error, message);
        }

        public void Error(string message, Exception exception)
        {
            Write(Verbosity.Error, message + Environment.NewLine + exception);
        }

        public void Fatal(string message)
        {
            Write(Verbosity.Fatal, message);
        }

        public void Fatal(string message, Exception exception)
        {
            Write(Verbosity.Fatal, message + Environment.NewLine + exception);
        }

        public void Fatal(string message, Exception exception, List<string> extraInformation)
        {
            var text = new StringBuilder(message).AppendLine().Append(exception);
            foreach (string line in extraInformation ?? new List<string>())
            {
                text.AppendLine().Append(line);
            }

            Write(Verbosity.Fatal, text.ToString());
        }

        public void SetVerbosity(Verbosity verbosity)
        {
            _verbosity = verbosity;
        }

        public string GetLogLocation()
        {
            return _targets.Where(t => t.Item1 != LogType.Console).Select(t => t.Item2).FirstOrDefault();
        }

        private static object GetFileLock(string path)
        {
            string key = Path.GetFullPath(path);
            lock (_fileLocks)
            {
                object fileLock;
                if (!_fileLocks.TryGetValue(key, out fileLock))
                {
                    fileLock = new object();
                    _fileLocks[key] = fileLock;
                }

                return fileLock;
            }
        }

        private static void CreateDirectory(string path)
        {
            string directory = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        private void Write(Verbosity level, string message)
        {
            if (!_forced && level < _verbosity)
            {
                return;
            }

            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff", CultureInfo.InvariantCulture);
            string line = _verbose
                ? string.Format("{0} [{1}] {2} {3} - {4}", time, Thread.CurrentThread.Name ?? Thread.CurrentThread.ManagedThreadId.ToString(), level.ToString().ToUpperInvariant(), _name, message)
                : string.Format("{0} {1} - {2}", time, level.ToString().ToUpperInvariant(), message);

            foreach (var target in _targets)
            {
                if (target.Item1 == LogType.Console)
                {
                    lock (_consoleLock)
                    {
                        Console.WriteLine(message);
                    }

                    continue;
                }

                lock (GetFileLock(target.Item2))
                {
                    CreateDirectory(target.Item2);
                    if (target.Item1 == LogType.RollingFile && File.Exists(target.Item2) && new FileInfo(target.Item2).Length > ROLLING_FILE_MAX_SIZE)
                    {
                        File.Copy(target.Item2, target.Item2 + ".1", true);
                        File.Delete(target.Item2);
                    }

                    File.AppendAllText(target.Item2, line + Environment.NewLine);
                }
            }
        }
    }
}
