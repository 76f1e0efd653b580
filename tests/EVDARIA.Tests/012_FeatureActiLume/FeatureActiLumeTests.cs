using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Threading;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using FeatureActiLume;
using FeatureActiLume.ViewModel;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Xunit;

namespace EVDARIA.Tests.FeatureActiLume
{
    /// <summary>
    /// The eight ActiLume plug-ins as 083 uses them (GetViewModel with 083's parameter object, InitializeViewModel
    /// from a device node, GetDataHandler, GetScript). Script ids that the code hides are the pass-through tokens.
    /// </summary>
    [Collection("CommunicationManager")]
    public class FeatureActiLumeTests
    {
        private static object Expando(string idName, int id, int? profileCount = null)
        {
            IDictionary<string, object> parameters = new ExpandoObject();
            parameters[idName] = id;
            if (profileCount.HasValue) parameters["ProfileCount"] = profileCount.Value;
            parameters["FullFunctionality"] = true;
            return parameters;
        }

        public static IEnumerable<object[]> Plugins()
        {
            // plug-in, 083's fullFunctionality argument, script id, 083's script argument, device defaults applied
            // (wired mode: its defaults' linking arrays have the hidden length ConstantTable.arr(4), longer than the model's)
            yield return new object[] { new FeatureActiLumeGeneral(), true, "ActiLumeGeneralScript", true, true };
            yield return new object[] { new FeatureActiLumeMode(), Expando("ProfileId", 2), "IdReadConfiguration", true, true };
            yield return new object[] { new FeatureActiLumeScene(), Expando("SceneId", 3), "ActiLumeSceneScript", true, true };
            yield return new object[] { new FeatureActiLumeWiredGeneral(), new List<int> { 1, 2 }, "ActiLumeWiredScript", null, true };
            yield return new object[] { new FeatureActiLumeWiredMode(), Expando("ProfileId", 2, 2), "ScriptId", true, false };
            yield return new object[] { new FeatureActiLumeWiredScene(), Expando("SceneId", 4), "Get14630", true, true };
            yield return new object[] { new FeatureActiLumeWirelessGeneral(), new List<int> { 1, 2 }, "ActiLumeWirelessGeneralScript", null, true };
            yield return new object[] { new FeatureActiLumeWirelessMode(), 2, "Get14475", null, true };
        }

        [Theory]
        [MemberData(nameof(Plugins))]
        public void PluginBuildsItsFeatureAs083Does(IFeaturePlugin plugin, object parameters, string scriptId, object scriptParameter, bool applyDefaults)
        {
            var model = plugin.GetViewModel(1, fullFunctionality: parameters);
            Assert.NotNull(model);
            Assert.Equal(plugin.FeatureId, model.FeatureId);
            if (applyDefaults) plugin.InitializeViewModel(null, model, new DeviceNode(ProtocolType.Dali) { Name = "ActiLume", Version = "2.4" });
            var handler = plugin.GetDataHandler(model);
            Assert.IsAssignableFrom<IFileDataHandler>(handler);
            handler.Script = plugin.GetScript(scriptId, CommunicationManager.Instance, scriptParameter);
            Assert.NotNull(handler.Script);
            Assert.Null(plugin.GetScript("unknown", CommunicationManager.Instance, scriptParameter));
        }

        private static List<string> WaitFor(Action start, Action<EventHandler<FeatureGenerics.Scripts.FeatureEventArgs>> subscribe)
        {
            var names = new List<string>();
            var done = new ManualResetEventSlim();
            subscribe((s, e) => { lock (names) { names.Add(e.FeatureName + ":" + e.Result); done.Set(); } });
            start();
            Assert.True(done.Wait(10000), "no feature event");
            return names;
        }

        [Fact]
        public void GeneralSettingsAreWrittenToASimulatedDeviceAndReadBack()
        {
            var bus = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(bus, "<DaliBus><Interface id=\"1\" serial=\"DB2SIM0001\" description=\"DaliBuster2 HID 1.00\" />" +
                "<Device shortAddress=\"5\" version=\"0x08\" deviceType=\"6\"><Bank number=\"0\" data=\"1A 00 FF\" />" +
                "<Bank number=\"100\" sub=\"11\" data=\"1F 00 FF 00 00 00 00 00 00 00 00 00 00 00 00 00\" />" +
                "<Bank number=\"100\" sub=\"2\" data=\"1F 00 FF 00 00 00 00 00 00 00 00 00 00 00 00 00\" /></Device></DaliBus>");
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
                var node = new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(5), NodeInfo = new DaliNodeInfo() };

                IFeaturePlugin plugin = new FeatureActiLumeGeneral();
                var model = (ActiLumeGeneralViewModelData)plugin.GetViewModel(1, fullFunctionality: true);
                var handler = plugin.GetDataHandler(model);
                var script = plugin.GetScript("ActiLumeGeneralScript", manager, true);
                handler.Script = script;
                handler.ReadNode = handler.WriteNode = node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                model.Region.Value = 1;
                model.CalibratedSetpoint.Value = 77;
                model.IrChannel.Value = 5;
                Assert.Equal(new[] { global::Utility.FeatureSet.ActiLumeGeneral.Values + ":True" }, WaitFor(handler.WriteConfiguration, h => script.FeatureWritten += h));
                Assert.Equal(new[] { global::Utility.FeatureSet.ActiLumeGeneral.Values + ":True" }, WaitFor(handler.ReadConfiguration, h => script.FeatureReceived += h));
                handler.HandleFeatureDataReceived(global::Utility.FeatureSet.ActiLumeGeneral.Values);

                var device = (ActiLumeGeneralViewModelData)handler.TempModel;
                Assert.Equal(1, device.Region.Value);
                Assert.Equal(77, device.CalibratedSetpoint.Value);
                Assert.Equal(5, device.IrChannel.Value);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
                Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", previous);
            }
        }

        [Fact]
        public void GeneralSettingsSaveAndLoadThroughTheFileDataHandler()
        {
            IFeaturePlugin plugin = new FeatureActiLumeGeneral();
            var model = (ActiLumeGeneralViewModelData)plugin.GetViewModel(1, fullFunctionality: true);
            plugin.InitializeViewModel(null, model, new DeviceNode(ProtocolType.Dali) { Name = "ActiLume", Version = "1.0" });
            model.IrChannel.Value = 3;
            // The device default 1500 lux lies above the setpoint range, whose bounds are hidden values.
            model.CalibratedSetpoint.Value = model.CalibratedSetpoint.Max;
            model.Validate();

            var data = ((IFileDataHandler)plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (ActiLumeGeneralViewModelData)((IFileDataHandler)plugin.GetDataHandler(plugin.GetViewModel(1, fullFunctionality: true))).SetFeatureData(data, true, true);
            Assert.Equal(3, loaded.IrChannel.Value);
            Assert.True(loaded.EqualsViewModelFromDevice(model, true, true));
        }

        [Fact]
        public void WiredGeneralCloneKeepsValuesAndRanges()
        {
            IFeaturePlugin plugin = new FeatureActiLumeWiredGeneral();
            var model = (ActiLumeWiredGeneralViewModelData)plugin.GetViewModel(1, fullFunctionality: new List<int> { 1, 2 });
            model.IrChannel.Value = 3;
            var clone = (ActiLumeWiredGeneralViewModelData)model.Clone();
            Assert.Equal(3, clone.IrChannel.Value);
            Assert.Equal(2, clone.Mode.Max);
        }

        [Fact]
        public void ModeValidatorRejectsProlongTimesFromElevenToNineteen()
        {
            IFeaturePlugin plugin = new FeatureActiLumeMode();
            // A clone: on the live model a status set by the validator re-enters validation (reported to 061).
            var model = (ActiLumeModeViewModelData)plugin.GetViewModel(1, fullFunctionality: Expando("ProfileId", 2)).Clone();
            model.ProlongTimer.Value = 15;
            model.Validate();
            Assert.False(model.ProlongTimer.IsValid);
            model.ProlongTimer.Value = 20;
            model.Validate();
            Assert.True(model.ProlongTimer.IsValid);
        }
    }
}
