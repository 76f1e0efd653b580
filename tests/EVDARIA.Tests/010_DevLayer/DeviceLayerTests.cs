using System;
using System.IO;
using System.Linq;
using System.Threading;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using DatabaseHandler;
using DeviceLayerInterface;
using ActivitiesInterface;
using DevLayer;
using DevLayer.Activity;
using NetworkLayout;
using NfcCommunication;
using Utility;
using WorkflowActivities.Storage;
using Xunit;

namespace EVDARIA.Tests.DevLayer
{
    /// <summary>
    /// DeviceLayer.GetInstance as the programs use it: CommunicationManager.Instance with the DALI handler over the
    /// IOLab stand-in's simulated bus (SimLED 40W at short address 0, SimLED 75W at 1) and the shipped driver database.
    /// The identified device nodes are put under the layout root as identification leaves them (name, version, type).
    /// </summary>
    [Collection("CommunicationManager")]
    public class DeviceLayerTests
    {
        private static DeviceLayer Layer(out NetworkNode root)
        {
            var text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IOLab.DaliBus.xml"))
                .Replace("name=\"SimLED 40W DALI #1\"", "name=\"SimLED 40W DALI #1\" shortAddress=\"0\"")
                .Replace("name=\"SimLED 75W DALI\"", "name=\"SimLED 75W DALI\" shortAddress=\"1\"");
            var path = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, text);
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", path);
            var handler = DaliCommunicationFactory.CreateDaliCommHandler();
            handler.Settings = handler.ChangeInterfaceAndPortInSettings("IOLAB - DaliBuster2", "DB2SIM0001");
            Assert.Equal(InterfaceConnectionStatus.Connected, handler.Connect());
            var manager = CommunicationManager.Instance;
            manager.StopServices();
            manager.InitProtocol(CommType.Dali, handler);
            manager.SwitchToProtocol(CommType.Dali);
            SqliteDatabaseHandler.Instance.ValidateDatabaseConnection();
            root = manager.GetNetworkLayout(CommType.Dali).Root;
            var layer = DeviceLayer.GetInstance;
            layer.ClearDevices();
            layer.ResumeEvents();
            return layer;
        }

        private static DeviceNode Identified(NetworkNode root, byte address, string name, string version)
        {
            var node = new DeviceNode(ProtocolType.Dali)
            {
                Address = new DaliAddress(address), Name = name, Version = version, NodeInfo = new DaliNodeInfo(),
                SupportsMemoryBanks = true, NameRead = true, VersionRead = true
            };
            node.DeviceType.Add(DeviceType.LED);
            root.AddNode(node);
            return node;
        }

        private static void Load(DeviceLayer layer, NetworkNode root)
        {
            var loaded = new ManualResetEventSlim();
            EventHandler onLoaded = (s, e) => loaded.Set();
            layer.DevicesLoaded += onLoaded;
            layer.LoadDevices(root, ApplicationProfile.Engineering);
            layer.DevicesLoaded -= onLoaded;
            Assert.True(loaded.Wait(5000));
        }

        private static byte[] Read(DeviceLayer layer, NetworkNode node, string dc, string field)
        {
            byte[] data = null;
            var done = new ManualResetEventSlim();
            Assert.True(layer.MemBankLoader.DataContainerRead(node, dc, field, (s, e) => { data = e.CommunicationMessage.Data; done.Set(); }));
            Assert.True(done.Wait(5000), "no answer");
            return data;
        }

        [Fact]
        public void LoadsADatabaseDeviceSelectsItAndReadsThroughItsMemoryMap()
        {
            var layer = Layer(out var root);
            var node = Identified(root, 1, "SimLED 75W DALI", "2.1");
            Load(layer, root);

            var device = Assert.Single(layer.GetPhysicalDevices());
            Assert.Equal(2, device.DeviceId);
            Assert.Equal(SupportStatus.Supported, node.SupportStatus);
            layer.SetSelectedDevice(node);
            Assert.Same(device, layer.SelectedDevice);
            Assert.Equal(new byte[] { 0x02, 0xE8, 0x76, 0x48, 0x17, 0x00 }, Read(layer, node, "MB0", "GTIN"));
        }

        [Fact]
        public void ACloneOfALoadedDeviceKeepsItsNode()
        {
            var layer = Layer(out var root);
            var node = Identified(root, 1, "SimLED 75W DALI", "2.1");
            Load(layer, root);

            var clone = (IDevice)((ICloneable)Assert.Single(layer.GetPhysicalDevices())).Clone();
            Assert.Same(node, clone.Node);
            Assert.Equal(node.ToString(), clone.ToString());
        }

        [Fact]
        public void SelectsTheSameNodeAgainAfterTheSelectionWasReset()
        {
            var layer = Layer(out var root);
            var node = Identified(root, 1, "SimLED 75W DALI", "2.1");
            Load(layer, root);

            layer.SetSelectedDevice(node);
            layer.ResetSelectedDevice();
            layer.SetSelectedDevice(node);
            Assert.Same(Assert.Single(layer.GetPhysicalDevices()), layer.SelectedDevice);
        }

        [Fact]
        public void ReadsThroughTheDefaultBank0LayoutAndRefusesFieldsItDoesNotHold()
        {
            var layer = Layer(out var root);
            var node = Identified(root, 0, "SimLED 40W DALI", "1.0");
            layer.LoadDefaultMB();

            // GTIN 00 17 48 76 E8 01 of the simulated device; the big-endian layout hands it on byte-swapped.
            Assert.Equal(new byte[] { 0x01, 0xE8, 0x76, 0x48, 0x17, 0x00 }, Read(layer, node, "MB0", "GTIN"));
            Assert.False(layer.MemBankLoader.DataContainerRead(node, "MB0", "NoSuchField"));
            Assert.False(layer.MemBankLoader.DataContainerWriteArray(node, "MB0", "GTIN", new byte[2]));
        }

        [Fact]
        public void ChangesAndResetsTheShortAddressOfANode()
        {
            var layer = Layer(out var root);
            var node = Identified(root, 1, "SimLED 75W DALI", "2.1");
            var changed = new ManualResetEventSlim();
            EventHandler<AddressSetEventArgs> onChanged = (s, e) => changed.Set();
            layer.DeviceAddressChanged += onChanged;
            try
            {
                layer.ChangeAddress(node, 5);
                Assert.True(changed.Wait(5000));
                Assert.Equal(5, ((DaliAddress)node.Address).Address);
                Assert.True(node.IsCommissioned);

                changed.Reset();
                layer.DeviceAddressReset(node);
                Assert.True(changed.Wait(5000));
                Assert.Equal(255, ((DaliAddress)node.Address).Address);
                Assert.False(node.IsCommissioned);
            }
            finally
            {
                layer.DeviceAddressChanged -= onChanged;
            }
        }

        [Fact]
        public void AddsAndRemovesAVirtualDevice()
        {
            var layer = Layer(out _);
            var node = new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(40), Name = "Virtual", Version = "0", NodeInfo = new DaliNodeInfo() };
            IDevice added = null;
            EventHandler<VirtualDeviceEventArgs> onAdded = (s, e) => added = e.VirtualDevice;
            layer.VirtualDeviceAdded += onAdded;
            layer.AddVirtualDevice(node, ApplicationProfile.Engineering);
            layer.VirtualDeviceAdded -= onAdded;

            Assert.Same(added, Assert.Single(layer.GetVirtualDevices()));
            Assert.Equal("Virtual", added.DisplayName);
            layer.RemoveVirtualdevice(node);
            Assert.Empty(layer.GetVirtualDevices());
        }

        [Fact]
        public void WritesAndReadsBackAFieldThroughACustomMemoryBankFile()
        {
            var layer = Layer(out var root);
            var node = Identified(root, 0, "SimLED 40W DALI", "1.0");
            var file = Path.Combine(Path.GetTempPath(), "mb-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><MemoryDatabase><Settings><Endianness>BigEndian</Endianness></Settings>" +
                "<SectionList><DALIMemoryBankID>256</DALIMemoryBankID><MemoryBankID>1</MemoryBankID><MainEntry><Identifier>MB1</Identifier><Name>Memory bank 1</Name><Type>bank</Type></MainEntry>" +
                "<EntryList><Identifier>OemGTIN</Identifier><Name>Luminaire GTIN</Name><Address>3</Address><Size>6</Size><Count>1</Count><Type>uint</Type><Access>ReadWrite</Access><ConversionFactor>1</ConversionFactor></EntryList>" +
                "</SectionList></MemoryDatabase>");
            layer.MemBankLoader.LoadMbFileAsCustom(file, false);
            layer.MemBankLoader.CurrentMemoryLayout = MemoryLayoutSwitch.Custom;
            try
            {
                var written = new ManualResetEventSlim();
                Assert.True(layer.MemBankLoader.DataContainerWrite(node, "MB1", "OemGTIN", new byte[] { 1, 2, 3, 4, 5, 6 }, (s, e) => written.Set()));
                Assert.True(written.Wait(5000));
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, Read(layer, node, "MB1", "OemGTIN"));
            }
            finally
            {
                layer.MemBankLoader.CurrentMemoryLayout = MemoryLayoutSwitch.Preferred;
            }
        }

        private class PresenceContent : ICheckIfDevicePresentActivityContent
        {
            public event EventHandler StorageChangedEvent { add { } remove { } }
            public ExitCode LastExitCode { get; set; }
            public UserAction UserAction { get; set; }
            public bool EarlierActivityFailed { get; set; }
            public Tuple<string, string> StepAndGuiMessage { set { } }
            public void SetCurrentStep(string step) { }
            public ICommunicationManager CommunicationManager { get; set; }
        }

        [Fact]
        public void CheckIfDevicePresentSucceedsWhenADeviceAnswersTheBroadcastRead()
        {
            Layer(out _);
            var activity = new CheckIfDevicePresentActivity(new PresenceContent { CommunicationManager = CommunicationManager.Instance }, false);
            IMessagePurpose purpose = null;
            var done = new ManualResetEventSlim();
            activity.Done += (s, e) => { purpose = e.Purpose; done.Set(); };
            activity.Run();
            Assert.True(done.Wait(5000));
            Assert.IsType<SuccessPurpose>(purpose);
        }

        [Fact]
        public void StopUpdatingWhileTheNfcInitializationWaitsCancelsIt()
        {
            // The reader stand-in's tag layout is not accepted, so the initialization waits out its timeout.
            var wmi = Path.Combine(Path.GetTempPath(), "wmi-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(wmi, "<Wmi><Win32_PnPEntity Name=\"NFC reader\" DeviceID=\"USB\\VID_1C34&amp;PID_9610\\1\" PNPDeviceID=\"USB\\VID_1C34&amp;PID_9610\\1\" /></Wmi>");
            Environment.SetEnvironmentVariable("EVDARIA_WMI_SETTINGS", wmi);
            var manager = CommunicationManager.Instance;
            try
            {
                manager.StopServices();
                var handler = NfcCommunicationFactory.CreateNfcCommunicationModule(true);
                manager.InitProtocol(CommType.NFC, handler);
                handler.Settings = handler.ChangeInterfaceAndPortInSettings("Zentevik LCN9610", "9610001");
                Assert.Equal(InterfaceConnectionStatus.Connected, manager.SwitchToProtocol(CommType.NFC).Connect());
                manager.GetNetworkLayout(CommType.NFC).Root.AddNode(new DeviceNode(ProtocolType.NFC) { Address = new NullAddress(), NodeInfo = new NfcNodeInfo() });
                var storage = new WorkflowStorage { CommunicationManager = manager, CommunicationType = CommType.NFC };
                var activity = new InitializeNfcCommunicationActivity(storage, false);
                IMessagePurpose purpose = null;
                var done = new ManualResetEventSlim();
                activity.Done += (s, e) => { purpose = e.Purpose; done.Set(); };
                new Thread(activity.Run).Start();
                Thread.Sleep(1000);
                storage.UserAction = UserAction.STOP_UPDATING_ACTION;
                Assert.True(done.Wait(3000), "still waiting");
                Assert.IsType<CancelPurpose>(purpose);
            }
            finally
            {
                manager.StopServices();
                Environment.SetEnvironmentVariable("EVDARIA_WMI_SETTINGS", null);
                File.Delete(wmi);
            }
        }
    }
}
