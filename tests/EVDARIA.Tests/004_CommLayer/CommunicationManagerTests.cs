using System;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using NetworkLayout;
using Xunit;

namespace EVDARIA.Tests.CommLayer
{
    [Collection("CommunicationManager")]
    public class CommunicationManagerTests : IDisposable
    {
        public void Dispose() => CommunicationManager.Instance.StopServices();

        private static FakeCommHandler Init(ICommunicationManager manager)
        {
            manager.StopServices();
            var handler = new FakeCommHandler();
            manager.InitProtocol(CommType.Dali, handler);
            return handler;
        }

        private static NetworkNode DaliNode() => new NetworkNode(ProtocolType.Dali) { Address = new DaliAddress(3) };

        [Fact]
        public void SavedConnectionSettingsAreKeptWhenTheHandlerFindsThem()
        {
            var manager = CommunicationManager.Instance;
            var handler = Init(manager);
            Assert.Empty(manager.GetConnectedInterfaces());

            handler.Ports.Add("COM3");
            handler.Interfaces.Add("USB-DALI");
            Assert.Equal(CommType.Dali, Assert.Single(manager.GetConnectedInterfaces()));

            var saved = manager.GetConnectionSettings(Tuple.Create(CommType.Dali, "USB-DALI", "COM3"));
            Assert.Equal(Tuple.Create(CommType.Dali, "USB-DALI", "COM3"), saved);
        }

        [Fact]
        public void ProxiesFindTheHandlerOfADaliNode()
        {
            var manager = CommunicationManager.Instance;
            Init(manager);
            Assert.True(new DirtyBytesProxy(manager).DirtyBytesSupported(DaliNode()));
        }

        [Fact]
        public void StopServicesForgetsProtocolsAndUnknownNodesAreRejected()
        {
            var manager = CommunicationManager.Instance;
            var handler = Init(manager);
            manager.SwitchToProtocol(CommType.Dali);
            manager.AbortCommunication();
            Assert.Equal(1, handler.Aborts);
            Assert.Throws<ArgumentException>(() => manager.CmdRead(new NetworkNode(ProtocolType.Broadcast), new[] { 1 }));

            manager.StopServices();
            Assert.Equal(1, handler.Disconnects);
            Assert.Null(manager.GetNetworkLayout(CommType.Dali));
            Assert.Throws<ArgumentOutOfRangeException>(() => manager.GetCommunicationHandler(CommType.Dali));
        }
    }
}
