using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Cpp;
using DatabaseHandler;
using DatabaseHandler.EcoFactoryLink;
using EVDARIA.Tests.ComponentCloud;
using Logging;
using Utility.EventArgs;
using Xunit;

#pragma warning disable 612, 618
namespace EVDARIA.Tests.Cpp
{
    public class CppTests
    {
        private static string StandIn => Path.Combine((string)AppDomain.CurrentDomain.GetData("folder"), "cpp");

        // As 110 builds it: the synchronizer over the CPP api handler and the 009 cloud database.
        private static LuminaireTypeSynchronizer Create(out CloudDatabaseHandler database)
        {
            database = new CloudDatabaseHandler(DatabaseEnvironment.TrialLive);
            return new LuminaireTypeSynchronizer(new LuminaireApiHandler(DatabaseEnvironment.TrialLive), database,
                LoggerFactory.CreateLogger("cpp", new List<Tuple<LogType, string>>(), false));
        }

        private static ResultEventArgs Wait(Action<EventHandler<ResultEventArgs>> subscribe, Action start)
        {
            ResultEventArgs result = null;
            using (var done = new ManualResetEventSlim())
            {
                subscribe((s, e) => { result = e; done.Set(); });
                start();
                Assert.True(done.Wait(20000));
            }
            return result;
        }

        [Fact]
        public void CheckConnectionSignsOnThroughTheProxyPreference()
        {
            using (var probe = new CloudProbe())
                Assert.Equal("True|False|True", probe.Run(CheckConnectionJob));
        }

        private static void CheckConnectionJob()
        {
            var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            closed.Start();
            var port = (ushort)((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            var synchronizer = Create(out _);
            Func<bool> check = () => Wait(h => synchronizer.CheckConnectionDone += h, synchronizer.CheckConnection).Result;
            var direct = check();
            synchronizer.SetProxyPreference(true, "127.0.0.1", port);
            var throughDeadProxy = check();
            // An enabled proxy without a port is not handed to the client: it connects directly.
            synchronizer.SetProxyPreference(true, "127.0.0.1", null);
            AppDomain.CurrentDomain.SetData("result", $"{direct}|{throughDeadProxy}|{check()}");
        }

        [Fact]
        public void DownloadSavesTheServedLuminaireTypesJoinedFromChunks()
        {
            using (var probe = new CloudProbe())
                Assert.Equal("True|910000000001,910000000002,910000000003", probe.Run(DownloadJob));
        }

        private static void DownloadJob()
        {
            var folder = Directory.CreateDirectory(Path.Combine(StandIn, "LuminaireTypes")).FullName;
            // The correction tables make the page longer than one 1024-byte chunk; the name holds a two-byte character.
            var table = "[" + string.Join(",", Enumerable.Range(0, 60).Select(i => $"[{i},{i * 10}]")) + "]";
            for (int i = 1; i <= 3; i++)
                File.WriteAllText(Path.Combine(folder, $"{i}.json"),
                    $"{{\"IdLuminaire12NC\":\"91000000000{i}\",\"DeviceName\":\"Leuchte {i} \u00e9\",\"LuminaireVersion\":\"{i}\",\"MaxLumenOutput\":900,\"CorrectionTable\":{table}}}");
            var synchronizer = Create(out var database);
            var result = Wait(h => synchronizer.DownloadCompleted += h, synchronizer.DownloadLuminairesData);
            AppDomain.CurrentDomain.SetData("result", $"{result.Result}|" +
                string.Join(",", database.GetLuminaireTypes().Select(l => l.IdLuminaire12Nc).OrderBy(s => s)));
        }

        [Fact]
        public void ADownloadOfMoreThanOnePageEndsOnceWithEveryTypeSaved()
        {
            using (var probe = new CloudProbe())
                Assert.Equal("True|1001|1001", probe.Run(TwoPagesJob));
        }

        private static void TwoPagesJob()
        {
            // One more type than the 1000 of a page.
            var folder = Directory.CreateDirectory(Path.Combine(StandIn, "LuminaireTypes")).FullName;
            for (int i = 0; i < 1001; i++)
                File.WriteAllText(Path.Combine(folder, $"{i:D4}.json"),
                    $"{{\"IdLuminaire12NC\":\"9100000{i:D5}\",\"DeviceName\":\"L{i}\",\"LuminaireVersion\":\"1\",\"MaxLumenOutput\":900}}");
            var synchronizer = Create(out var database);
            var result = Wait(h => synchronizer.DownloadCompleted += h, synchronizer.DownloadLuminairesData);
            var saved = database.GetLuminaireTypes().Select(l => l.IdLuminaire12Nc).ToList();
            AppDomain.CurrentDomain.SetData("result", $"{result.Result}|{saved.Count}|{saved.Distinct().Count()}");
        }

        [Fact]
        public void AnUnreadablePageEndsTheDownloadAsFailed()
        {
            using (var probe = new CloudProbe())
                Assert.Equal("False", probe.Run(BadPageJob));
        }

        private static void BadPageJob()
        {
            var folder = Directory.CreateDirectory(Path.Combine(StandIn, "LuminaireTypes")).FullName;
            File.WriteAllText(Path.Combine(folder, "1.json"), "{\"IdLuminaire12NC\":");
            var synchronizer = Create(out _);
            var result = Wait(h => synchronizer.DownloadCompleted += h, synchronizer.DownloadLuminairesData);
            AppDomain.CurrentDomain.SetData("result", result.Result.ToString());
        }

        [Fact]
        public void UploadLandsInTheStandInFolderOnlyAfterInitialize()
        {
            using (var probe = new CloudProbe())
                Assert.Equal("False|True|{\"luminaire\":1}|ProductId=MultiOne", probe.Run(UploadJob));
        }

        private static void UploadJob()
        {
            var handler = new LuminaireApiHandler(DatabaseEnvironment.TrialLive);
            var early = Wait(h => handler.LuminaireUploadDone += h, () => handler.UploadData("{\"luminaire\":0}"));
            Assert.True(Wait(h => handler.InitializeDone += h, handler.Initialize).Result);
            var ok = Wait(h => handler.LuminaireUploadDone += h, () => handler.UploadData("{\"luminaire\":1}"));
            var landed = Directory.GetFiles(Path.Combine(StandIn, "Uploads", "LuminaireData"), "*.dat").Single();
            AppDomain.CurrentDomain.SetData("result", $"{early.Result}|{ok.Result}|{File.ReadAllText(landed)}|" +
                File.ReadAllText(Path.ChangeExtension(landed, ".meta")).Trim());
        }
    }
}
