using System;
using System.IO;
using System.Threading;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using NetworkLayout;
using Xunit;

namespace EVDARIA.Tests.CommLayer
{
    [CollectionDefinition("CommunicationManager", DisableParallelization = true)]
    public class CommunicationManagerCollection { }

    /// <summary>
    /// The manager as the programs set it up (InitProtocol with DaliCommunicationFactory's handler),
    /// on the IOLab stand-in's bus with one device at short address 3.
    /// </summary>
    [Collection("CommunicationManager")]
    public class DaliJobTests
    {
        private static CommunicationMessage Wait(Action<DataCollector.DataChangedHandler> send)
        {
            CommunicationMessage reply = null;
            var done = new ManualResetEventSlim();
            send(m => { reply = m; done.Set(); });
            Assert.True(done.Wait(5000), "no reply");
            return reply;
        }

        [Fact]
        public void DaliNodeIsReadWrittenAndCommandedThroughTheDaliHandler()
        {
            var bus = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(bus, "<DaliBus><Interface id=\"1\" serial=\"DB2SIM0001\" description=\"DaliBuster2 HID 1.00\" />" +
                "<Device shortAddress=\"3\" version=\"0x08\" deviceType=\"6\"><Bank number=\"0\" data=\"1A 00 01\" />" +
                "<Bank number=\"1\" data=\"10 00 55 00 00 00\" /></Device></DaliBus>");
            var previous = Environment.GetEnvironmentVariable("IOLAB_DALIBUS_CONFIG");
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", bus);
            try
            {
                var manager = CommunicationManager.Instance;
                manager.StopServices();
                var handler = DaliCommunicationFactory.CreateDaliCommHandler();
                manager.InitProtocol(CommType.DALI, handler);
                Assert.Equal(CommType.Dali, Assert.Single(manager.GetConnectedInterfaces()));
                var settings = manager.GetConnectionSettings(null);
                Assert.Equal(Tuple.Create(CommType.Dali, "IOLAB - DaliBuster2", "DB2SIM0001"), settings);
                handler.Settings = handler.ChangeInterfaceAndPortInSettings(settings.Item2, settings.Item3);
                Assert.Equal(InterfaceConnectionStatus.Connected, manager.SwitchToProtocol(CommType.Dali).Connect());

                var node = new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(3), NodeInfo = new DaliNodeInfo() };
                Assert.Equal(255, ((DaliAddress)manager.GetNetworkLayout(CommType.Dali).Root.Address).Address);
                int writeId = 0;
                var written = Wait(h => manager.DataContainerWrite(node, 0x0100, 3, new byte[] { 0xAB, 0xCD }, h, id => writeId = id));
                Assert.Equal(Result.Success, written.Result);
                Assert.Equal(writeId, written.TransactionId);
                var read = Wait(h => manager.DataContainerRead(node, 0x0100, 3, 2, h));
                Assert.Equal(new byte[] { 0xAB, 0xCD }, read.Data);
                var version = Wait(h => manager.CmdRead(node, new[] { 0x97 }, h));
                Assert.Equal(8, version.Data[0]);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
                Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", previous);
                File.Delete(bus);
            }
        }
    }
}
