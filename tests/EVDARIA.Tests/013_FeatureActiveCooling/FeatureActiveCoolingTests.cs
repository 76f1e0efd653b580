using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using FeatureActiveCooling;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Xunit;

namespace EVDARIA.Tests.FeatureActiveCooling
{
    /// <summary>
    /// The active cooling plug-in as 083 uses it: GetViewModel -> GetDataHandler -> GetScript, on the
    /// simulated DALI bus. The script id and the bank addresses are hidden values (pass-through tokens:
    /// the id is "my16522", ConstantTable.nb(n) is n), so only what runs under them is checked.
    /// </summary>
    [Collection("CommunicationManager")]
    public class FeatureActiveCoolingTests
    {
        private const string ScriptId = "my16522";

        private static List<string> WaitFor(Action start, Action<EventHandler<FeatureGenerics.Scripts.FeatureEventArgs>> subscribe, int count)
        {
            var names = new List<string>();
            var done = new ManualResetEventSlim();
            subscribe((s, e) => { lock (names) { if (e.Result) names.Add(e.FeatureName); if (names.Count == count) done.Set(); } });
            start();
            Assert.True(done.Wait(10000), "features done: " + string.Join(", ", names));
            return names;
        }

        [Fact]
        public void WritesTheFanScheduleToASimulatedDeviceAndReadsItBack()
        {
            var bus = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(bus, "<DaliBus><Interface id=\"1\" serial=\"DB2SIM0001\" description=\"DaliBuster2 HID 1.00\" />" +
                "<Device shortAddress=\"7\" version=\"0x08\" deviceType=\"6\"><Bank number=\"0\" data=\"1A 00 09\" />" +
                "<Bank number=\"0\" sub=\"8\" data=\"1F 06 FF 00 00 04 00 00 00 00 00 00 00 00 02 09\" />" +
                "<Bank number=\"0\" sub=\"9\" data=\"1F 00 FF 00 00 00 00 00 00 00 00 00 05 07\" /></Device></DaliBus>");
            var previous = Environment.GetEnvironmentVariable("IOLAB_DALIBUS_CONFIG");
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", bus);
            try
            {
                var manager = CommunicationManager.Instance;
                manager.StopServices();
                var dali = DaliCommunicationFactory.CreateDaliCommHandler();
                manager.InitProtocol(CommType.DALI, dali);
                dali.Settings = dali.ChangeInterfaceAndPortInSettings("IOLAB - DaliBuster2", "DB2SIM0001");
                Assert.Equal(InterfaceConnectionStatus.Connected, manager.SwitchToProtocol(CommType.Dali).Connect());
                var node = new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(7), NodeInfo = new DaliNodeInfo() };

                var plugin = new global::FeatureActiveCooling.FeatureActiveCooling();
                var model = (ActiveCoolingViewModel)plugin.GetViewModel(1);
                var handler = plugin.GetDataHandler(model);
                var script = plugin.GetScript(ScriptId, manager);
                handler.Script = script;
                handler.ReadNode = handler.WriteNode = node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                // Bank nb(8) = 8 is bank 0 / sub 8 to the stand-in, which never writes bank 0: the writes run
                // and are answered, the read returns the device's own bytes.
                model.Schedule.FanMinLevel.Value = 3;
                model.Schedule.FanStartLevel.Value = 5;
                WaitFor(handler.WriteConfiguration, h => script.FeatureWritten += h, 3);
                var read = WaitFor(handler.ReadConfiguration, h => script.FeatureReceived += h, 5);
                foreach (var name in read)
                {
                    handler.HandleFeatureDataReceived(name);
                }

                var device = (ActiveCoolingViewModelData)handler.TempModel;
                Assert.Equal(2, device.Schedule.FanMinLevel.Value);
                Assert.Equal(4, device.Schedule.FanStartLevel.Value);
                Assert.Equal(5, device.BetaValue.Value);
                Assert.Equal(6, device.Schedule.FanMaxLevel.Value);
                Assert.Equal(2, device.Schedule.RFanStartTemperature.Value);
                Assert.Equal(9, device.Schedule.RFanMaxTemperature.Value);
                Assert.Equal(7, device.ResistanceValue.Value);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
                Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", previous);
            }
        }

        [Fact]
        public void SavedScheduleLoadsBackThroughTheFileDataHandler()
        {
            var plugin = new global::FeatureActiveCooling.FeatureActiveCooling();
            var model = (ActiveCoolingViewModel)plugin.GetViewModel(1);
            model.BetaValue.Value = 17;
            model.ResistanceValue.Value = 18;
            model.Schedule.FanStartLevel.Value = 5;
            model.Schedule.RFanStartTemperature.Value = model.Schedule.RFanStartTemperature.Max;
            model.Schedule.RFanMaxTemperature.Value = model.Schedule.RFanMaxTemperature.Min;
            model.Validate();

            var data = ((IFileDataHandler)plugin.GetDataHandler(model)).GetFeatureData(true);
            Assert.Equal(5, data.ItemData.Count);
            var loaded = (ActiveCoolingViewModelData)((IFileDataHandler)plugin.GetDataHandler(plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(5, loaded.Schedule.FanStartLevel.Value);
            Assert.Equal(model.Schedule.RFanMaxTemperature.Value, loaded.Schedule.RFanMaxTemperature.Value);
            Assert.Equal(17, loaded.BetaValue.Value);
            Assert.Equal(18, loaded.ResistanceValue.Value);
            Assert.Null(((IFileDataHandler)plugin.GetDataHandler(plugin.GetViewModel(1))).SetFeatureData(new FeatureData(data.FeatureId, null, 1), true, true));
        }

        [Fact]
        public void FanLevelCorrectionPutsMinAboveStartAboveMaxInOrder()
        {
            var model = new ActiveCoolingViewModelData("ActiveCooling", "Active cooling");
            model.BetaValue.Value = 3950;
            model.ResistanceValue.Value = model.Schedule.RFanStartTemperature.Value = 10000;
            model.Schedule.RFanMaxTemperature.Value = 5000;
            model.Schedule.FanMaxLevel.Value = 3;
            model.Schedule.FanStartLevel.Value = 5;
            model.Schedule.FanMinLevel.Value = 6;
            model.GetType().Assembly.GetType("FanScheduleLogic").GetMethod("ApplyFanLevels", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { model });
            Assert.Equal(3, model.Schedule.FanStartLevel.Value);
            Assert.Equal(3, model.Schedule.FanMinLevel.Value);
        }
    }
}
