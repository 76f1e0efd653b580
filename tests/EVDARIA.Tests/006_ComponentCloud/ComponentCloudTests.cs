using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ComponentCloud;
using DatabaseHandler;
using DatabaseHandler.EcoFactoryLink;
using Logging;
using Utility.EventArgs;
using Xunit;

namespace EVDARIA.Tests.ComponentCloud
{
    public class ComponentCloudTests
    {
        private const string FixtureTypeJson =
            "{\"type\":\"FixtureTypes\",\"id\":\"ft-{0}\",\"attributes\":{\"commercialName\":\"Street {0}\",\"version\":\"1\",\"uid12nc\":\"91000000000{0}\",\"oemCustomData1\":\"\",\"oemCustomData2\":\"\",\"oemCustomData3\":\"\"{1}}}";

        private static string Folder => (string)AppDomain.CurrentDomain.GetData("folder");

        private static string StandIn => Path.Combine(Folder, "componentcloud");

        // As the program builds it: factory, 009 cloud database, stored password and token converted by ConversionWrapper.
        private static IComponentCloud Create(string user, string password, string token = null)
        {
            var logger = LoggerFactory.CreateLogger("cloud", new List<Tuple<LogType, string>>(), false);
            Func<string, string> stored = s => s == null ? null : ConversionWrapper.ConversionDllWrapper.Convert(s, true);
            return ComponentCloudFactory.CreateComponentCloud(logger, new CloudDatabaseHandler(DatabaseEnvironment.Live),
                user, stored(password), stored(token), Folder);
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
        public void SignInGivesATokenEmptyCredentialsAreRefusedAndSignOutCleansUp()
        {
            using (var probe = new CloudProbe())
                Assert.Equal("True|True|False||True", probe.Run(SignInJob));
        }

        private static void SignInJob()
        {
            var cloud = Create(null, null);
            var ok = cloud.SignIn("anna", "secret").Result;
            var refused = cloud.SignIn("anna", "").Result;
            AppDomain.CurrentDomain.SetData("result", $"{ok.Key}|{ok.Value.Length > 0}|{refused.Key}|{refused.Value}|{cloud.SignOut()}");
        }

        [Fact]
        public void DownloadFixtureTypesSavesTheServedTypesInTheCloudDatabase()
        {
            using (var probe = new CloudProbe())
                Assert.Equal("True|True|Street 1:900:0,Street 2:0:3", probe.Run(DownloadJob));
        }

        private static void DownloadJob()
        {
            var types = Directory.CreateDirectory(Path.Combine(StandIn, "FixtureTypes")).FullName;
            File.WriteAllText(Path.Combine(types, "1.json"), FixtureTypeJson.Replace("{0}", "1").Replace("{1}", ",\"maxLumenOutput\":900"));
            File.WriteAllText(Path.Combine(types, "2.json"), FixtureTypeJson.Replace("{0}", "2").Replace("{1}", ",\"variant\":3"));
            // No token stored yet: the download signs in with the stored credentials and hands on the new token.
            var cloud = Create("anna", "secret");
            var result = Wait(h => cloud.DownloadCompleted += h, cloud.DownloadFixtureTypes);
            var saved = new CloudDatabaseHandler(DatabaseEnvironment.Live).GetFixtureTypes().OrderBy(t => t.CommercialName);
            AppDomain.CurrentDomain.SetData("result", $"{result.Result}|{!string.IsNullOrEmpty(result.Message)}|" +
                string.Join(",", saved.Select(t => $"{t.CommercialName}:{t.MaxLumenOutput}:{t.Variant}")));
        }

        [Fact]
        public void DownloadWithoutTokenOrCredentialsFailsAtOnce()
        {
            using (var probe = new CloudProbe())
                Assert.Equal("False|", probe.Run(NoCredentialsJob));
        }

        private static void NoCredentialsJob()
        {
            var cloud = Create("anna", null);
            var result = Wait(h => cloud.DownloadCompleted += h, cloud.DownloadFixtureTypes);
            AppDomain.CurrentDomain.SetData("result", $"{result.Result}|{result.Message}");
        }

        [Fact]
        public void UploadLandsInTheStandInFolderAndAnUnknownFixtureTypeStopsBeforeTheDevice()
        {
            using (var probe = new CloudProbe())
                Assert.Equal("True|1|1|ft-1|7|False|1|1", probe.Run(UploadJob));
        }

        private static void UploadJob()
        {
            var types = Directory.CreateDirectory(Path.Combine(StandIn, "FixtureTypes")).FullName;
            File.WriteAllText(Path.Combine(types, "1.json"), FixtureTypeJson.Replace("{0}", "1").Replace("{1}", ""));
            var cloud = Create("anna", "secret", "stored-token");
            var device = new DevicePayload { FirmwareMajorVersion = 7, FirmwareMinorVersion = 2, SvnRevision = 1234, DeviceTypeId = "dt-9" };
            var ok = Wait(h => cloud.UploadCompleted += h,
                () => cloud.UploadFixtureDriverCombinations(device, new FixturePayload { ProductionCode = "P1", FixtureTypeId = "ft-1", ProductionDateTime = DateTime.UtcNow }));
            Func<string, string[]> files = t => Directory.GetFiles(Path.Combine(StandIn, t));
            var fixture = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(files("Fixtures").Single()));
            var sent = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(files("Devices").Single()));
            string first = $"{ok.Result}|{files("Fixtures").Length}|{files("Devices").Length}|" +
                $"{fixture["data"]["relationships"]["fixtureType"]["data"]["id"]}|{sent["data"]["attributes"]["firmwareMajorVersion"]}";
            var refused = Wait(h => cloud.UploadCompleted += h,
                () => cloud.UploadFixtureDriverCombinations(device, new FixturePayload { FixtureTypeId = "ft-unknown" }));
            AppDomain.CurrentDomain.SetData("result", $"{first}|{refused.Result}|{files("Fixtures").Length}|{files("Devices").Length}");
        }

        [Fact]
        public void CheckConnectionGoesThroughTheProxyPreference()
        {
            var proxy = new TcpListener(IPAddress.Loopback, 0);
            using (var probe = new CloudProbe())
            {
                proxy.Start();
                File.WriteAllText(Path.Combine(probe.Folder, "custom.moapi"), "http://componentcloud.example/");
                var request = Task.Run(() => AnswerOnce(proxy));
                probe.Domain.SetData("proxyPort", ((IPEndPoint)proxy.LocalEndpoint).Port);
                Assert.Equal("True|True|False", probe.Run(CheckConnectionJob));
                Assert.StartsWith("GET http://componentcloud.example/", request.Result);
                proxy.Stop();
            }
        }

        private static void CheckConnectionJob()
        {
            var cloud = Create("anna", "secret");
            var enabled = cloud.SetProxyPreference(true, "127.0.0.1", (ushort)(int)AppDomain.CurrentDomain.GetData("proxyPort"));
            var connected = cloud.CheckConnection().Result;
            AppDomain.CurrentDomain.SetData("result", $"{enabled}|{connected}|{cloud.SetProxyPreference(true, "http://bad host", 8080)}");
        }

        [Fact]
        public void SignInUsesTheProxyOnlyWhileItIsEnabledAndValid()
        {
            using (var probe = new CloudProbe())
                Assert.Equal("False|True|True", probe.Run(ProxySignInJob));
        }

        private static void ProxySignInJob()
        {
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            var port = (ushort)((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            var cloud = Create(null, null);
            cloud.SetProxyPreference(true, "127.0.0.1", port);
            var throughDeadProxy = cloud.SignIn("anna", "secret").Result.Key;
            cloud.SetProxyPreference(false, null, null);
            var direct = cloud.SignIn("anna", "secret").Result.Key;
            cloud.SetProxyPreference(true, "127.0.0.1", port);
            // A rejected address turns the proxy off, though the earlier one is still held.
            cloud.SetProxyPreference(true, "http://bad host", port);
            var afterRejected = cloud.SignIn("anna", "secret").Result.Key;
            AppDomain.CurrentDomain.SetData("result", $"{throughDeadProxy}|{direct}|{afterRejected}");
        }

        private static string AnswerOnce(TcpListener listener)
        {
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            {
                var text = new StringBuilder();
                var buffer = new byte[4096];
                while (!text.ToString().Contains("\r\n\r\n"))
                {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read == 0) break;
                    text.Append(Encoding.ASCII.GetString(buffer, 0, read));
                }
                var answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
                stream.Write(answer, 0, answer.Length);
                return text.ToString();
            }
        }
    }
}
