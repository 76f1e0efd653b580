using System;
using System.Collections.Generic;
using System.IO;
using Logging;
using Xunit;

namespace EVDARIA.Tests.Logging
{
    [Collection("Console")]
    public class LoggingTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "evdaria-log-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        private static List<Tuple<LogType, string>> Targets(params Tuple<LogType, string>[] targets) => new List<Tuple<LogType, string>>(targets);

        private static string WithConsole(Action action)
        {
            var previous = Console.Out;
            var console = new StringWriter();
            Console.SetOut(console);
            try { action(); } finally { Console.SetOut(previous); }
            return console.ToString();
        }

        [Fact]
        public void LoggerWritesToFileAndConsoleAtTheVerbositySet()
        {
            string file = Path.Combine(_dir, "sub", "log.txt");
            ILogging log = LoggerFactory.CreateLogger("test", Targets(Tuple.Create(LogType.File, file), Tuple.Create(LogType.Console, (string)null)), true);

            string console = WithConsole(() =>
            {
                log.Info("first info");
                log.SetVerbosity(Verbosity.Error);
                log.Info("dropped info");
                log.Warning("dropped warning");
                log.Error("an error");
                log.Fatal("a fatal", new InvalidOperationException("boom"), new List<string> { "extra line" });
            });

            string text = File.ReadAllText(file);
            foreach (var written in new[] { text, console })
            {
                Assert.Contains("first info", written);
                Assert.Contains("an error", written);
                Assert.Contains("a fatal", written);
                Assert.DoesNotContain("dropped", written);
            }
            Assert.Contains("boom", text);
            Assert.Contains("extra line", text);
            Assert.Contains("ERROR test - an error", text);
            Assert.Equal(file, log.GetLogLocation());
        }

        [Fact]
        public void ForcedLoggerIgnoresVerbosityAndSharedFileKeepsBothLoggers()
        {
            string file = Path.Combine(_dir, "shared.txt");
            ILogging always = LoggerFactory.CreateLogger("always", Targets(Tuple.Create(LogType.File, file)), verbose: false, forced: true);
            ILogging plain = LoggerFactory.CreateLogger("plain", Targets(Tuple.Create(LogType.RollingFile, file)), verbose: false);
            always.SetVerbosity(Verbosity.Fatal);
            plain.SetVerbosity(Verbosity.Fatal);

            always.Info("kept info");
            plain.Info("dropped info");
            plain.Fatal("kept fatal");

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("INFO - kept info", lines[0]);
            Assert.EndsWith("FATAL - kept fatal", lines[1]);
        }

        [Fact]
        public void OverwritableFileStartsEmptyWhileFileAppends()
        {
            string overwritable = Path.Combine(_dir, "crash.txt");
            string appended = Path.Combine(_dir, "append.txt");
            Directory.CreateDirectory(_dir);
            File.WriteAllText(overwritable, "old crash\n");
            File.WriteAllText(appended, "old line\n");

            LoggerFactory.CreateLogger("crash", Targets(Tuple.Create(LogType.OverwritableFile, overwritable)), false).Error("new crash");
            LoggerFactory.CreateLogger("log", Targets(Tuple.Create(LogType.File, appended)), false).Error("new line");

            Assert.DoesNotContain("old crash", File.ReadAllText(overwritable));
            Assert.Contains("new crash", File.ReadAllText(overwritable));
            Assert.Contains("old line", File.ReadAllText(appended));
            Assert.Contains("new line", File.ReadAllText(appended));
            Assert.Null(LoggerFactory.CreateLogger("console", Targets(Tuple.Create(LogType.Console, (string)null)), false).GetLogLocation());
        }
    }
}
