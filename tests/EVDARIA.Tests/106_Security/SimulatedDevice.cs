using System;
using System.IO;
using System.Threading;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;
using Xunit;

namespace EVDARIA.Tests.Security
{
    /// <summary>
    /// The DALI handler over the IOLab stand-in as the programs start it, with the given comm type selected, and
    /// one device at short address 3 holding the given banks; the device as the device layer makes it (used by the
    /// security, software update and traceability tests).
    /// </summary>
    internal static class SimulatedDevice
    {
        public static IDevice Connect(CommType commType, string banks)
        {
            var bus = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(bus, "<DaliBus><Interface id=\"1\" serial=\"DB2SIM0001\" description=\"DaliBuster2 HID 1.00\" />" +
                "<Device shortAddress=\"3\" version=\"0x08\" deviceType=\"6\">" + banks + "</Device></DaliBus>");
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", bus);
            var manager = CommunicationManager.Instance;
            manager.StopServices();
            var dali = DaliCommunicationFactory.CreateDaliCommHandler();
            manager.InitProtocol(CommType.Dali, dali);
            dali.Settings = dali.ChangeInterfaceAndPortInSettings("IOLAB - DaliBuster2", "DB2SIM0001");
            Assert.Equal(InterfaceConnectionStatus.Connected, manager.SwitchToProtocol(CommType.Dali).Connect());
            if (commType != CommType.Dali)
            {
                // Another connection kind selected (an idle layer): the manager still sends to the DALI node over the
                // DALI layer, as it routes by node type.
                manager.InitProtocol(commType, DaliCommunicationFactory.CreateDaliCommHandler());
                manager.SwitchToProtocol(commType);
            }

            var node = new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(3), NodeInfo = new DaliNodeInfo(), Name = "SimLED 40W DALI" };
            node.DeviceType.Add(DeviceType.LED);
            return new global::DevLayer.Device(node, manager, null, ApplicationProfile.Production);
        }

        public static byte[] Read(NetworkNode node, ushort bank, byte address, byte count)
        {
            CommunicationMessage reply = null;
            var done = new ManualResetEventSlim();
            CommunicationManager.Instance.DataContainerRead(node, bank, address, count, m => { reply = m; done.Set(); });
            Assert.True(done.Wait(5000), "no reply");
            return reply.Data;
        }
    }
}
