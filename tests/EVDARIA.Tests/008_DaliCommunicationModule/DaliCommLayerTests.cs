using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CommLayerInterface;
using DaliCommunicationModule;
using NetworkLayout;
using Xunit;

namespace EVDARIA.Tests.DaliCommunicationModule
{
    /// <summary>
    /// The DALI comm layer as the programs create it (DaliCommunicationFactory), on the simulated bus of
    /// the IOLab stand-in: each test gets its own copy of the default bus file (IOLAB_DALIBUS_CONFIG).
    /// </summary>
    public class DaliCommLayerTests
    {
        private const string Interface = "IOLAB - DaliBuster2";
        private const string Port = "DB2SIM0001";

        /// <summary>The two "SimLED 40W DALI" devices only (both have memory bank 1).</summary>
        private static string Without75W(string xml)
        {
            var start = xml.IndexOf("  <!-- deviceId 2", StringComparison.Ordinal);
            return xml.Remove(start, xml.IndexOf("</Device>", start, StringComparison.Ordinal) + "</Device>".Length - start);
        }

        private static ICommHandler NewHandler(Func<string, string> editBus = null)
        {
            var text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IOLab.DaliBus.xml"));
            var path = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, editBus == null ? text : editBus(text));
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", path);
            return DaliCommunicationFactory.CreateDaliCommHandler();
        }

        private static ICommHandler Connected(Func<string, string> editBus = null)
        {
            var handler = NewHandler(editBus);
            handler.Settings = handler.ChangeInterfaceAndPortInSettings(Interface, Port);
            Assert.Equal(InterfaceConnectionStatus.Connected, handler.Connect());
            return handler;
        }

        private static Dictionary<byte, bool> Commission(ICommHandler handler)
        {
            var discover = (IDaliDiscover)handler;
            Dictionary<byte, bool> found = null;
            discover.ScanByRandomAddressAndCommissionDone += (s, e) => found = e.ShortAddresses;
            discover.ScanByRandomAddressAndCommission();
            return found;
        }

        private static DiscoveredDevices ScanByShortAddress(ICommHandler handler)
        {
            var discover = (IDaliDiscover)handler;
            DiscoveredDevices found = null;
            discover.ScanByShortAddressDone += (s, e) => found = e.DiscoveredDevices;
            discover.ScanByShortAddress();
            return found;
        }

        private static DeviceNode Device(byte shortAddress)
        {
            return new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(shortAddress), NodeInfo = new DaliNodeInfo() };
        }

        private static CommunicationMessage Memory(ICommHandler handler, MessageType type, byte shortAddress, ushort bank, byte address, byte count, byte[] data = null)
        {
            var message = new CommunicationMessage { Type = type, Node = Device(shortAddress), DC = bank, Addr = address, NrOfBytes = count, Data = data };
            handler.Send(message);
            return handler.GetLastMessage();
        }

        [Fact]
        public void ListsTheUsbInterfaceWithItsPortAndConnects()
        {
            var handler = NewHandler();
            var interfaces = handler.Settings.Groups[0].Values[0].Items;
            var buster = interfaces.Single(i => i.Name == Interface);
            Assert.Equal(new[] { Port }, buster.Items[0].Items.Select(p => p.Name));

            handler.Settings = handler.ChangeInterfaceAndPortInSettings(Interface, Port);
            Assert.Equal(InterfaceConnectionStatus.Connected, handler.Connect());
            Assert.Equal(InterfaceConnectionStatus.Connected, handler.GetConnectionStatus().InterfaceConnectionStatus);
            Assert.False(handler.Disconnect());
            Assert.Equal(InterfaceConnectionStatus.Disconnected, handler.GetConnectionStatus().InterfaceConnectionStatus);
        }

        [Fact]
        public void WithoutASelectedInterfaceNothingConnectsAndScansFindNothing()
        {
            var handler = NewHandler();
            Assert.Equal(InterfaceConnectionStatus.Disconnected, handler.Connect());
            Assert.Empty(Commission(handler));
            Assert.Empty(ScanByShortAddress(handler).DevicesByShortAddress);
        }

        [Fact]
        public void CommissionsByRandomAddressThenFindsTheDevicesByShortAddress()
        {
            var handler = Connected();
            var commissioned = Commission(handler);
            Assert.Equal(new byte[] { 0, 1, 2 }, commissioned.Keys.OrderBy(k => k));

            var found = ScanByShortAddress(handler);
            Assert.Equal(new byte[] { 0, 1, 2 }, found.DevicesByShortAddress.Keys.OrderBy(k => k));
            Assert.All(found.DevicesByShortAddress.Values, v => Assert.Equal(NumberOfDevices.Single, v));
            Assert.Equal(NumberOfDevices.None, found.UncommissionedDevices);
        }

        [Fact]
        public void CommissioningReportsShortAddressesAbove31()
        {
            // Short addresses 0 to 31 are taken, so the three devices get 32, 33 and 34.
            var handler = Connected(xml => xml.Replace("</DaliBus>", string.Concat(Enumerable.Range(0, 32).Select(a =>
                "<Device name=\"Taken " + a + "\" shortAddress=\"" + a + "\" randomAddress=\"" + (0xF00000 + a) + "\" version=\"0x08\" deviceType=\"6\" />")) + "</DaliBus>"));
            List<byte> commissioned = null;
            ((ICommissioning)handler).CommissioningDone += (s, e) => commissioned = e.CommissionedDevices;
            ((ICommissioning)handler).CommissionUncommissionedDevices();
            Assert.Equal(new byte[] { 32, 33, 34 }, commissioned.OrderBy(k => k));
        }

        [Fact]
        public void SingleDeviceScanCommissionsOneAndCompleteResetClearsAllAddresses()
        {
            var handler = Connected();
            var discover = (IDaliDiscover)handler;
            byte? single = null;
            bool? reset = null;
            discover.ScanSingleDeviceAndCommissionDone += (s, e) => single = e.ShortAddress;
            discover.CompleteResetDone += (s, e) => reset = e.Success;

            discover.ScanSingleDeviceAndCommission();
            Assert.Equal((byte)0, single);
            Assert.Equal(new byte[] { 0 }, ScanByShortAddress(handler).DevicesByShortAddress.Keys);

            discover.CompleteReset();
            Assert.True(reset);
            Assert.Empty(ScanByShortAddress(handler).DevicesByShortAddress);
        }

        [Fact]
        public void SingleDeviceScanAddressesOnlyOneDevice()
        {
            var handler = Connected();
            ((IDaliDiscover)handler).ScanSingleDeviceAndCommission();
            Assert.Equal(NumberOfDevices.Single, ScanByShortAddress(handler).DevicesByShortAddress[0]);
        }

        [Fact]
        public void WritesAMemoryBankAndReadsItBack()
        {
            var handler = Connected(Without75W);
            Commission(handler);

            var gtin = Memory(handler, MessageType.Read, 0, 0x0000, 3, 6);
            Assert.Equal(Result.Success, gtin.Result);
            Assert.Equal(new byte[] { 0x00, 0x17, 0x48, 0x76, 0xE8, 0x01 }, gtin.Data);

            Assert.Equal(Result.Success, Memory(handler, MessageType.Write, 0, 0x0100, 3, 2, new byte[] { 0xAB, 0xCD }).Result);
            var back = Memory(handler, MessageType.Read, 0, 0x0100, 3, 2);
            Assert.Equal(Result.Success, back.Result);
            Assert.Equal(new byte[] { 0xAB, 0xCD }, back.Data);
            Assert.Equal(new byte[] { 0x00, 0x00 }, Memory(handler, MessageType.Read, 1, 0x0100, 3, 2).Data);
        }

        [Fact]
        public void NamesAnIndoorDeviceOfFamily0SubFamily2ByItsVersion()
        {
            // Bank 0: family 0 (75), sub-family 2 (76), major 3 (77), minor 12 (10), revision "A001" (94..97).
            var bank = string.Join(" ", Enumerable.Range(0, 98).Select(i => (i == 76 ? 2 : i == 77 ? 3 : i == 10 ? 12 : i >= 94 ? "A001"[i - 94] : 0).ToString("X2")));
            var handler = Connected(xml => xml.Replace("<Device name=\"SimLED 75W DALI\"", "<Device name=\"SimLED 75W DALI\" shortAddress=\"1\"")
                .Replace("1A 00 00 00 17 48 76 E8 02 02 01 00 00 00 00 00 00 00 03 01 00 04 04 FF 00 01 00", bank));
            var node = Device(1);
            var comm = handler.GetType().GetField("_comm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(handler);
            handler.GetType().Assembly.GetType("IndoorOutdoorDeviceInfoReader").GetMethod("ProbeDevice").Invoke(null, new[] { node, comm });
            Assert.Equal("DIS", node.Name);
            Assert.Equal("3.12", node.Version);
        }

        [Fact]
        public void ReadingADeviceThatIsNotOnTheBusFails()
        {
            var handler = Connected();
            Commission(handler);
            var message = Memory(handler, MessageType.Read, 40, 0x0000, 0, 1);
            Assert.Equal(Result.Fail, message.Result);
        }

        [Fact]
        public void NetworkStatusTellsAPresentDeviceFromAMissingOne()
        {
            var handler = Connected();
            Commission(handler);
            var settings = (IDaliSettings)handler;
            var results = new List<Result>();
            settings.NetworkStatusCheckDone += (s, e) => results.Add(e.Result);

            settings.CheckNetworkStatus(Device(0));
            settings.CheckNetworkStatus(Device(40));
            Assert.Equal(new[] { Result.SUCCESS, Result.FAIL_NO_DATA_AVAILABLE }, results.ToArray());
        }

        [Fact]
        public void QueriesTheGroupsOfTheDevices()
        {
            var handler = Connected(xml => xml.Replace("deviceType=\"6\">", "deviceType=\"6\" groups=\"0x8001\">"));
            Commission(handler);
            var network = new NetworkNode(ProtocolType.Dali) { Address = new DaliAddress(0xFF) };
            var first = Device(0);
            var second = Device(1);
            network.AddNode(first);
            network.AddNode(second);

            Assert.True(((IGrouping)handler).QueryGroups(network));
            var groups = network.Groups.ToList();
            Assert.Equal(16, groups.Count);
            Assert.Equal(new[] { first, second }, groups[0].Nodes);
            Assert.Equal(new[] { first, second }, groups[15].Nodes);
            Assert.All(groups.Skip(1).Take(14), g => Assert.Empty(g.Nodes));
        }

        [Fact]
        public void SnifferReportsTheFramesSentOnTheBus()
        {
            var handler = Connected();
            var sniffer = (ISniffer)handler;
            var frames = new List<SniffingDataEventArgs>();
            sniffer.SniffingDataEvent += (s, e) => { lock (frames) frames.Add(e); };

            sniffer.StartSniffer();
            Commission(handler);
            Memory(handler, MessageType.Read, 0, 0x0000, 0, 1);
            for (var i = 0; i < 100 && !HasFrame(frames, "0x1A", "Read"); i++) Thread.Sleep(20);
            sniffer.StopSniffer();

            Assert.True(HasFrame(frames, "0xA300", "Write"));
            Assert.True(HasFrame(frames, "0x1A", "Read"));
        }

        private static bool HasFrame(List<SniffingDataEventArgs> frames, string data, string kind)
        {
            lock (frames) return frames.Any(f => f.Data == data && f.IsAnswer == kind);
        }

        [Fact]
        public void WithTheBusPowerSwitchedOffNoDeviceAnswers()
        {
            var handler = Connected();
            Commission(handler);
            var power = (ICommunicationInterface)handler;

            power.SwitchPowerSupply(false);
            Assert.NotEqual(Result.Success, Memory(handler, MessageType.Read, 0, 0x0000, 0, 1).Result);
            power.SwitchPowerSupply(true);
            Assert.Equal(Result.Success, Memory(handler, MessageType.Read, 0, 0x0000, 0, 1).Result);
        }

        [Fact]
        public void RevealsOnlyDaliDevices()
        {
            var handler = Connected();
            Commission(handler);
            var revealing = (IRevealing)handler;
            Assert.False(revealing.Reveal(new NetworkNode(ProtocolType.Broadcast)));
            Assert.True(revealing.Reveal(Device(0)));
        }

        [Fact]
        public void AddressResetsReportTheirOutcomeOnce()
        {
            var handler = Connected();
            var addressing = (IAddressing)handler;
            var raised = new List<string>();
            addressing.AddressReset += (s, e) => raised.Add("one");
            addressing.AllAddressesReset += (s, e) => raised.Add("all");

            addressing.ResetAddress(Device(0));
            addressing.ResetAllAddresses(new NetworkNode(ProtocolType.Dali));
            Assert.Equal(new[] { "one", "all" }, raised);
        }

        [Fact]
        public void CommissioningAgainReportsTheDevicesAgain()
        {
            var handler = Connected();
            Commission(handler);
            Assert.Equal(new byte[] { 0, 1, 2 }, Commission(handler).Keys.OrderBy(k => k));
        }
    }
}
