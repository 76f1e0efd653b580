using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Xunit;

namespace EVDARIA.Tests.FeatureAlo
{
    /// <summary>
    /// The DALI handler as the programs start it, on an IOLab stand-in bus holding one device at short
    /// address 3 with the given banks; used by the feature plug-in tests 014-023.
    /// </summary>
    internal sealed class SimulatedDaliBus : IDisposable
    {
        private readonly string _previous = Environment.GetEnvironmentVariable("IOLAB_DALIBUS_CONFIG");

        public SimulatedDaliBus(string banks)
        {
            var bus = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(bus, "<DaliBus><Interface id=\"1\" serial=\"DB2SIM0001\" description=\"DaliBuster2 HID 1.00\" />" +
                "<Device shortAddress=\"3\" version=\"0x08\" deviceType=\"6\"><Bank number=\"0\" data=\"1A 00 FF\" />" + banks + "</Device></DaliBus>");
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", bus);
            Manager.StopServices();
            var dali = DaliCommunicationFactory.CreateDaliCommHandler();
            Manager.InitProtocol(CommType.DALI, dali);
            dali.Settings = dali.ChangeInterfaceAndPortInSettings("IOLAB - DaliBuster2", "DB2SIM0001");
            Assert.Equal(InterfaceConnectionStatus.Connected, Manager.SwitchToProtocol(CommType.Dali).Connect());
        }

        public ICommunicationManager Manager => CommunicationManager.Instance;

        public DeviceNode Node { get; } = new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(3), NodeInfo = new DaliNodeInfo() };

        /// <summary>Starts a job and returns the items the script reported done, successful ones first marked "+".</summary>
        public List<string> Run(IFeatureScript script, Action start, int items)
        {
            var names = new List<string>();
            var done = new ManualResetEventSlim();
            EventHandler<FeatureEventArgs> onDone = (s, e) => { lock (names) { names.Add((e.Result ? "+" : "-") + e.FeatureName); if (names.Count == items) done.Set(); } };
            script.FeatureReceived += onDone;
            script.FeatureWritten += onDone;
            start();
            Assert.True(done.Wait(10000), "items done: " + string.Join(", ", names));
            script.FeatureReceived -= onDone;
            script.FeatureWritten -= onDone;
            return names;
        }

        public byte[] Read(ushort bank, byte address, byte count)
        {
            CommunicationMessage reply = null;
            var done = new ManualResetEventSlim();
            Manager.DataContainerRead(Node, bank, address, count, m => { reply = m; done.Set(); });
            Assert.True(done.Wait(5000), "no reply");
            return reply.Data;
        }

        public void Dispose()
        {
            Manager.StopServices();
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", _previous);
        }
    }
}
