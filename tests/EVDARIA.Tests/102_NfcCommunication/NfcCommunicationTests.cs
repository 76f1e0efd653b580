using System;
using System.IO;
using System.Linq;
using System.Threading;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using NetworkLayout;
using NfcCommunication;
using Xunit;

namespace EVDARIA.Tests.NfcCommunication
{
    /// <summary>
    /// The NFC handler as the programs create it (NfcCommunicationFactory) and join it to the
    /// CommunicationManager, on the reader stand-in (stubs/NfcReaderDevice): each test gets its own copy
    /// of the default reader file (NFC_READER_CONFIG) and a WMI listing with the LCN9610 reader.
    /// </summary>
    [Collection("CommunicationManager")]
    public class NfcCommunicationTests : IDisposable
    {
        private const string Lcn9610 = "Zentevik LCN9610";
        private const string Lcn9610Id = "9610001";
        private const string TagUid = "E0040150A1B2C3D4";
        private readonly string _readerFile = Path.Combine(Path.GetTempPath(), "nfcreaders-" + Guid.NewGuid().ToString("N") + ".xml");
        private readonly string _wmiFile = Path.Combine(Path.GetTempPath(), "wmi-" + Guid.NewGuid().ToString("N") + ".xml");
        private readonly string _previousReaders = Environment.GetEnvironmentVariable("NFC_READER_CONFIG");
        private readonly string _previousWmi = Environment.GetEnvironmentVariable("EVDARIA_WMI_SETTINGS");

        public void Dispose()
        {
            CommunicationManager.Instance.StopServices();
            Environment.SetEnvironmentVariable("NFC_READER_CONFIG", _previousReaders);
            Environment.SetEnvironmentVariable("EVDARIA_WMI_SETTINGS", _previousWmi);
            File.Delete(_readerFile);
            File.Delete(_wmiFile);
        }

        /// <summary>The manager with only the NFC handler, connected to the LCN9610 picked in its settings.</summary>
        private ICommHandler Connected(bool tagPresent = true)
        {
            var text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NfcReaderDevice.xml"));
            File.WriteAllText(_readerFile, tagPresent ? text : text.Replace("<Tag ", "<Tag present=\"false\" "));
            File.WriteAllText(_wmiFile, "<Wmi><Win32_PnPEntity Name=\"NFC reader\" DeviceID=\"USB\\VID_1C34&amp;PID_9610\\1\" PNPDeviceID=\"USB\\VID_1C34&amp;PID_9610\\1\" /></Wmi>");
            Environment.SetEnvironmentVariable("NFC_READER_CONFIG", _readerFile);
            Environment.SetEnvironmentVariable("EVDARIA_WMI_SETTINGS", _wmiFile);
            var manager = CommunicationManager.Instance;
            manager.StopServices();
            var handler = NfcCommunicationFactory.CreateNfcCommunicationModule(true);
            manager.InitProtocol(CommType.NFC, handler);
            handler.Settings = handler.ChangeInterfaceAndPortInSettings(Lcn9610, Lcn9610Id);
            Assert.Equal(InterfaceConnectionStatus.Connected, manager.SwitchToProtocol(CommType.NFC).Connect());
            return handler;
        }

        private static DeviceNode NfcNode()
        {
            return new DeviceNode(ProtocolType.NFC) { Address = new NullAddress(), NodeInfo = new NfcNodeInfo() };
        }

        private static StatusEventArgs Initialize(DeviceNode node)
        {
            StatusEventArgs done = null;
            var initialization = new CommInitializationProxy(CommunicationManager.Instance);
            initialization.CommInitializationDone += (s, e) => done = e;
            initialization.InitializeCommunication(node, ReadWriteStatus.Read);
            return done;
        }

        [Fact]
        public void ListsTheConnectedReadersAndConnectsToThePickedOne()
        {
            var handler = Connected();

            Assert.Equal(CommType.NFC, Assert.Single(CommunicationManager.Instance.GetConnectedInterfaces()));
            var interfaces = handler.Settings.Groups[0].Values[0].Items;
            Assert.Equal(new[] { "LCN9600", Lcn9610 }, interfaces.Select(i => i.Name));
            Assert.Equal(Lcn9610Id, interfaces[1].Items[0].Items.Single().Value);
            Assert.Equal(Lcn9610Id, handler.GetApplicationUniqueId());
            Assert.Equal("1.02", handler.GetVersion());
        }

        [Fact]
        public void IdentifiesTheTagAndReadsItsNodeProperties()
        {
            var handler = Connected();
            var node = NfcNode();
            var properties = new NodePropertiesProxy(CommunicationManager.Instance);
            var changed = false;
            ((INodeProperties)handler).NodePropertiesChanged += (s, e) => changed = true;
            IdentifyResultEventArgs identified = null;
            ((IDiscover)handler).IdentifyDone += (s, e) => identified = e;

            ((IDiscover)handler).Identify(CommunicationManager.Instance.GetNetworkLayout(CommType.NFC).Root);
            properties.ReadNodeProperties(node);

            Assert.NotNull(identified);
            Assert.True(changed);
            Assert.True(node.NodeInfo.PropertiesRead);
            Assert.Equal(TagUid, node.NodeInfo.DeviceIdentifier);
            Assert.Equal(TagUid, properties.GetUniqueChipId(node));
        }

        /// <summary>
        /// Initialisation reads the tag header; parsing it (TagDataParser.Parse) rests on hidden
        /// NumberSource values, so with the neutral pass-through the layout is not accepted and the
        /// handler reports "not initialised" after its timeout, as it does for a tag it cannot read, and
        /// finalising reports the dirty bytes it could not clear.
        /// </summary>
        [Fact]
        public void InitialisationReportsTheTagLayoutItCouldNotAccept()
        {
            Connected();
            var node = NfcNode();

            var done = Initialize(node);
            StatusEventArgs finalized = null;
            var finalizedSignal = new ManualResetEventSlim();
            var initialization = new CommInitializationProxy(CommunicationManager.Instance);
            initialization.CommFinalizationDone += (s, e) => { finalized = e; finalizedSignal.Set(); };
            initialization.FinalizeCommunication(node);

            Assert.NotNull(done);
            Assert.False(done.Result);
            Assert.Equal(MemorybankType.None, node.MemorybankType);
            Assert.True(finalizedSignal.Wait(5000), "not finalised");
            Assert.Equal(StatusResultValue.DirtyBytes, ((InitializeFinalizeStatusEventArgs)finalized).StatusResult);
        }

        [Fact]
        public void WithNoTagOnTheReaderNothingIsReadAndTheReadReportsItsError()
        {
            var handler = Connected(tagPresent: false);
            var node = NfcNode();

            var done = Initialize(node);
            new NodePropertiesProxy(CommunicationManager.Instance).ReadNodeProperties(node);
            node.MemorybankType = MemorybankType.Standard;
            CommunicationMessage reply = null;
            var replied = new ManualResetEventSlim();
            CommunicationManager.Instance.DataContainerRead(node, 0x0001, 4, 2, m => { reply = m; replied.Set(); }, id => { });

            Assert.True(replied.Wait(5000), "no reply");
            Assert.Equal(Result.CommError, reply.Result);
            Assert.False(done.Result);
            Assert.Null(handler.GetApplicationUniqueId());
            Assert.True(node.NodeInfo.PropertiesRead);
            Assert.Null(node.NodeInfo.DeviceIdentifier);
        }
    }
}
