extern alias FH;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CommLayerInterface;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.FileHandler;
using FeatureGenerics.ViewModel;
using FeaturesHandler;
using FeaturesHandler.Export;
using FeaturesHandler.Export.Diagnostics;
using FeaturesHandler.Export.Feature;
using FeaturesHandler.Export.FileHandler;
using FeaturesHandler.FeatureFactories;
using FeaturesHandler.FileHandler;
using FeaturesHandler.MasterFeatureHandler;
using NetworkLayout;
using Utility;
using Xunit;
using FeatureCode = FH::PrivilegesWrapper.Feature;
using PrivilegeKind = FH::PrivilegesWrapper.FeatureOperation;

namespace EVDARIA.Tests.FeaturesHandler
{
    /// <summary>
    /// 083 as the programs use it, on features of a simulated DALI device. The licence stand-in refuses everything
    /// (first test); the other tests begin behind the gate with their own IProductActivator.
    /// </summary>
    [Collection("CommunicationManager")]
    public class FeaturesHandlerTests
    {
        private sealed class Licensed : IProductActivator
        {
            public bool IsFeatureEnabled(FeatureCode feature) => true;
            public bool AllowsFeatureOperation(FeatureCode feature, PrivilegeKind operation) => true;
        }

        private static IFeatureInfo Build(IFeatures feature, IProductActivator privileges = null)
        {
            var infos = new List<IFeatureInfo>();
            new AdvancedFeatureFactory().AddFeaturesFromSet(new List<IFeatures> { feature }, ref infos,
                new List<IFeatureSettings> { new FeatureSettings(feature.FeatureId, 1) }, privileges ?? new Licensed());
            return Assert.Single(infos);
        }

        private static global::DevLayer.Device Device(SimulatedDaliBus bus = null)
        {
            var node = bus?.Node ?? new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(3), NodeInfo = new DaliNodeInfo() };
            node.Name = "SimLED 40W DALI";
            return new global::DevLayer.Device(node, global::CommLayer.CommunicationManager.Instance, null, ApplicationProfile.MultiOne);
        }

        private static T Wait<T>(Action<EventHandler<T>> subscribe, Action start, int ms = 15000) where T : EventArgs
        {
            T result = null;
            var done = new ManualResetEventSlim();
            subscribe((s, e) => { result = e; done.Set(); });
            start();
            done.Wait(ms);
            return result;
        }

        [Fact]
        public void TheLicenceGateRefusesWithTheStandIn()
        {
            // 110's feature forms pass QualiLiteDtl; its InitializeFeatures builds nothing the licence library does not show.
            Assert.IsType<AdvancedFeatureFactory>(FeatureFactoryFactory.GetFeatureFactory(ApplicationProfile.QualiLiteDtl));
            var gate = new PrivilegeProvider();
            Assert.False(gate.IsFeatureEnabled(FeatureCode.Alo));
            Assert.False(gate.AllowsFeatureOperation(FeatureCode.Alo, PrivilegeKind.EnabledRead));

            var facade = Build(FeatureSet.Alo, privileges: gate).DataHandlerFacade;
            Assert.False(facade.CanRead || facade.CanWrite || facade.CanReset || facade.CanSave || facade.CanLoad);
            Assert.False(facade.GetFeatureData(out _));
            Assert.Equal(Success.False, Wait<ResultEventArgs>(h => facade.ReadDone += h, facade.Read).Success);
        }

        [Fact]
        public void TheLoaderFindsEveryPlugInBesideTheProgramByItsFeatureId()
        {
            var folder = Path.GetDirectoryName(typeof(FeatureInfo).Assembly.Location);
            var plugins = Directory.GetFiles(folder, "Feature*.dll")
                .SelectMany(file => System.Reflection.Assembly.LoadFile(file).GetTypes())
                .Where(type => type.IsPublic && !type.IsAbstract && type.GetInterface("IFeaturePlugin") != null)
                .Select(type => (global::FeatureGenerics.Interfaces.IFeaturePlugin)Activator.CreateInstance(type)).ToList();
            Assert.True(plugins.Count > 80, plugins.Count.ToString());
            Assert.All(plugins, plugin => Assert.NotNull(FeaturePluginLoader.FindPlugin(plugin.FeatureId)));
            Assert.Null(FeaturePluginLoader.FindPlugin("NoSuchFeature"));
        }

        [Fact]
        public void BuildsAFeatureWithViewModelScriptAndFacade()
        {
            var info = Build(FeatureSet.Alo);
            Assert.IsType<global::FeatureAlo.AloViewModel>(info.ViewModel);
            Assert.Same(info.ScriptHandler, Assert.Single(info.DataHandlerFacade.ScriptHandlers));
            var device = Device();
            new FeaturesHandlerInitializers().InitDataHandlerScript(device, info, "AloScript");
            Assert.NotNull(info.ScriptHandler.Script);
            Assert.Same(device.Node, info.ScriptHandler.ReadNode);
        }

        [Fact]
        public void ReadsWritesVerifiesAndResetsAFeatureThroughItsMasterHandler()
        {
            // Coded mains receiver: its one item (ControlOutput) is a catalogue key, so FeatureSet.GetDisplayName lets
            // the job through (see MasterHandlersGroupTheSpecialFeatures for the items that are not).
            var info = Build(FeatureSet.CodedMainsReceiver);
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x9F\" sub=\"0\" data=\"0F 00 FF 00 07 00 00 00\" />"))
            {
                new FeaturesHandlerInitializers().InitDataHandlerScript(Device(bus), info, "any");
                var master = MasterFeatureHandlerFactory.CreateMasterFeatureHandler(new List<IFeatureInfo> { info }, new List<IFeatureInfo> { info });
                Assert.IsType<MasterFeatureHandlerBase>(master);
                master.SetDataHandlerFacadeEvents(info);
                var model = (global::FeatureCodedMainsReceiver.CodedMainsReceiverViewModel)info.ViewModel;
                // The simulated bus can answer before ScriptDataHandler.Read/Write checks its pending items, which then
                // adds a "no features pending" warning after the result: each step waits for that to pass.
                Func<ReadWriteStatus, ResultEventArgs> run = status =>
                {
                    var done = Wait<MasterFeatureHandlerResultEventArgs>(h => master.ActionDone += h, () => master.HandleFeatureInfos(status, false, false));
                    Thread.Sleep(300);
                    return done.ResultEventArgs.First();
                };

                Assert.Equal(Success.True, run(ReadWriteStatus.Reading).Success);
                Assert.Equal(7, model.ControlOutput.Value);

                model.ControlOutput.Value = 9;
                Assert.Equal(Success.True, run(ReadWriteStatus.Writing).Success);
                Assert.Equal(new byte[] { 9 }, bus.Read(0x9F00, 4, 1));
                Assert.Equal(Success.True, run(ReadWriteStatus.Verifying).Success);
                model.ControlOutput.Value = 8;
                Assert.Equal(Success.False, run(ReadWriteStatus.Verifying).Success);

                // Only features the factory builds resettable (ActiLume modes and scenes) reset; this one is refused.
                Assert.False(info.DataHandlerFacade.CanReset);
                Assert.Equal(Success.False, run(ReadWriteStatus.Resetting).Success);
            }
        }

        [Fact]
        public void MasterHandlersGroupTheSpecialFeatures()
        {
            var alo = Build(FeatureSet.Alo);
            var aloMin = Build(FeatureSet.AloMin);
            var all = new List<IFeatureInfo> { alo, aloMin, Build(FeatureSet.Aoc), Build(FeatureSet.Dali102), Build(FeatureSet.Dali207MC) };
            IMasterFeatureHandler For(IFeatureInfo info) => MasterFeatureHandlerFactory.CreateMasterFeatureHandler(new List<IFeatureInfo> { info }, all);

            var aloHandler = Assert.IsType<AloAloMinMasterFeatureHandler>(For(alo));
            Assert.Equal(new[] { alo, aloMin }, aloHandler.FeatureInfos);
            Assert.Null(For(aloMin));
            Assert.IsType<AocMasterFeatureHandler>(For(all[2]));
            Assert.IsType<Dali102MasterFeatureHandler>(For(all[3]));
            Assert.IsType<Dali207MCMasterFeatureHandler>(For(all[4]));

            // The Alo item names ("Enabled", "Value") are no keys of FeatureSet's display-name catalogue (its keys are
            // FeatureName constants, whose values the code does not hold): the first item the Alo script reads reaches
            // ScriptDataHandler, whose display-name lookup throws there, so the master handler reports nothing.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xC8\" sub=\"8\" data=\"0F 00 FF 00 01 03 00 00\" />"))
            {
                var script = FeaturePluginLoader.FindPlugin(FeatureSet.Alo.FeatureId).GetScript("AloScript", bus.Manager);
                var items = new List<string>();
                script.FeatureReceived += (s, e) => items.Add(e.FeatureName);
                alo.ScriptHandler.Script = script;
                alo.ScriptHandler.ReadNode = alo.ScriptHandler.WriteNode = bus.Node;
                var handler = MasterFeatureHandlerFactory.CreateMasterFeatureHandler(new List<IFeatureInfo> { alo }, new List<IFeatureInfo> { alo });
                handler.SetDataHandlerFacadeEvents(alo);
                Assert.Null(Wait<MasterFeatureHandlerResultEventArgs>(h => handler.ActionDone += h,
                    () => handler.HandleFeatureInfos(ReadWriteStatus.Reading, false, false), 3000));
                Assert.Equal(new[] { FeatureSet.Alo.Enabled }, items);
                Assert.Throws<KeyNotFoundException>(() => FeatureSet.GetDisplayName(FeatureSet.Alo.Enabled));
            }
        }

        [Fact]
        public void TheDali207MCHandlerRereadsOnlyBeforeAPartialWriteOfTheMultiChannelFeature()
        {
            // No script is attached, so each started read or write reports its failure at once: enough to see which
            // one the handler started.
            var single = Build(FeatureSet.Dali207);
            var multi = Build(FeatureSet.Dali207MC);
            var reads = 0;
            var writes = 0;
            single.DataHandlerFacade.WriteDone += (s, e) => writes++;
            multi.DataHandlerFacade.ReadDone += (s, e) => reads++;
            multi.DataHandlerFacade.WriteDone += (s, e) => writes++;

            // The single-channel feature without the multi-channel one is written directly.
            var handler = new Dali207MCMasterFeatureHandler();
            handler.AddFeatureInfo(single);
            handler.SetDataHandlerFacadeEvents(single);
            Assert.NotNull(Wait<MasterFeatureHandlerResultEventArgs>(h => handler.ActionDone += h, () => handler.HandleFeatureInfos(ReadWriteStatus.Writing, false, false)));
            Assert.Equal(1, writes);

            // A partial write of the multi-channel feature rereads it first.
            var master = MasterFeatureHandlerFactory.CreateMasterFeatureHandler(new List<IFeatureInfo> { multi }, new List<IFeatureInfo> { multi });
            master.SetDataHandlerFacadeEvents(multi);
            ((global::FeatureDali207MC.Dali207MCViewModel)multi.ViewModel).IsPartialWrite = true;
            Assert.NotNull(Wait<MasterFeatureHandlerResultEventArgs>(h => master.ActionDone += h, () => master.HandleFeatureInfos(ReadWriteStatus.Writing, false, false)));
            Assert.Equal(1, reads);
            Assert.Equal(1, writes);
        }

        [Fact]
        public void SavesAndOpensAFeatureFileAndRefusesOneThatIsNot()
        {
            var info = Build(FeatureSet.Alo);
            var model = (global::FeatureAlo.AloViewModel)info.ViewModel;
            model.FeatureEnabled = true;
            model.AloValue.Value = 4;
            model.Validate();
            Assert.True(info.DataHandlerFacade.GetFeatureData(out var data));
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            FeatureFileHandler.SaveFeatureFile(path, new SaveData { Features = data });

            var opened = FeatureFileHandler.OpenFeatureFile(path);
            Assert.Equal(SaveData.SAVE_DATA_VERSION, opened.Version);
            model.AloValue.Value = 1;
            Assert.True(info.DataHandlerFacade.SetFeatureData(opened.Features.Single(), false));
            Assert.Equal(4, model.AloValue.Value);

            // Neither XML nor the encrypted form: the code's own "cannot be opened" message.
            File.WriteAllText(path, "this is no feature file");
            Assert.Equal(StringsFileHandler.LocalizedText3, Assert.Throws<IOException>(() => FeatureFileHandler.OpenFeatureFile(path)).Message);
            File.Delete(path);
        }

        [Fact]
        public void ConvertsAnOlderFeatureFileAndRefusesANewerOne()
        {
            var old = new SaveData { Version = 0, Features = { new FeatureData("TemperatureProtectionLEDOutdoor", null, 1) } };
            FeatureFileHandler.ConvertFeatureData(old, true, Device(), out var warnings);
            Assert.Equal(SaveData.SAVE_DATA_VERSION, old.Version);
            Assert.Equal("MTPOutdoor", old.Features.Single().FeatureId);
            old.Version = SaveData.SAVE_DATA_VERSION + 1;
            Assert.Throws<InvalidOperationException>(() => FeatureFileHandler.ConvertFeatureData(old, true, Device(), out warnings));
        }

        [Fact]
        public void CompletenessCheckAsksForTheControlsInterfaceSelectionTheDeviceHas()
        {
            var dynadim = Build(FeatureSet.Dynadim);
            var interfaces = Build(FeatureSet.ControlsInterfaceSelection);
            Assert.True(FeatureCompletenessValidation.VerifyFeatureCompleteness(new List<IFeatureInfo> { dynadim }, new List<IFeatureInfo> { dynadim }, out var missing));
            Assert.False(FeatureCompletenessValidation.VerifyFeatureCompleteness(new List<IFeatureInfo> { dynadim }, new List<IFeatureInfo> { dynadim, interfaces }, out missing));
            Assert.Equal(new[] { FeatureSet.ControlsInterfaceSelection.FeatureId }, missing);
        }

        [Fact]
        public void DiagnosticsExportFinishesForADeviceWithoutDiagnostics()
        {
            using (var bus = new SimulatedDaliBus(""))
            {
                var model = new ExportViewModel();
                var handler = new ExportDiagnosticsHandler(model, null, ApplicationProfile.MultiOne);
                handler.AddDevice(Device(bus));
                var device = model.Devices.Single();
                device.Selected = true;
                Assert.NotNull(Wait<EventArgs>(h => handler.ActionFinished += (s, e) => h(s, e), () => handler.Export(null, CancellationToken.None)));
                Assert.Equal(ExportProcessState.ExportFailed, device.ExportState);
                Assert.False(handler.IsExporting);
            }
        }

        [Fact]
        public void ExportsTheNextDeviceAfterOneWithNoFeaturesToRead()
        {
            using (var bus = new SimulatedDaliBus(""))
            {
                var model = new ExportViewModel();
                var handler = new ExportFeatureHandler(model, ApplicationProfile.MultiOne, null);
                handler.AddDevice(Device(bus));
                handler.AddDevice(Device(bus));
                Assert.NotNull(Wait<EventArgs>(h => handler.ActionFinished += (s, e) => h(s, e), () => handler.Export(null, CancellationToken.None)));
                Assert.All(model.Devices, d => Assert.Equal(ExportProcessState.ExportCompleted, d.ExportState));
            }
        }

        [Fact]
        public void RecordsAProgrammerVersionWhoseMicroPartNeedsMoreThanFourBits()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x64\" sub=\"2\" data=\"0F 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00\" />"))
            {
                var script = new FH::TraceabilityFeature(bus.Manager);
                bus.Run(script, () => script.RecordTraceability(1, 2, 3, new SimpleVersion(1, 2, 20, 1), 10, bus.Node), 1);
                // Major 1, minor 2, micro 20 kept to its four bits (4), update 1: 0x1121, high byte first.
                Assert.Equal(new byte[] { 0x11, 0x21 }, bus.Read(0x6402, 0x09, 2));
            }
        }

        [Theory]
        [InlineData(FileFormat.Xml, "<")]
        [InlineData(FileFormat.Csv, "Address,Device")]
        [InlineData(FileFormat.Excel, "PK")]
        public void ExportsTheFeaturesOfADevice(FileFormat format, string startsWith)
        {
            var info = Build(FeatureSet.Alo);
            ((global::FeatureAlo.AloViewModel)info.ViewModel).AloValue.Value = 4;
            // As 110's export form lays out each selected device.
            var device = new List<SerializedFeatureItemData> { new SerializedFeatureItemData("Address", "3"), new SerializedFeatureItemData("Device", "SimLED") };
            device.AddRange(info.ScriptHandler.Model.Serialize());
            var items = new List<SerializedFeatureItemData> { new SerializedFeatureItemData("DeviceInformation", "", "", device) };
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + (format == FileFormat.Excel ? ".xlsx" : "." + format.ToString().ToLower()));
            SerializedFeatureItemDataExporterFactory.CreateExporter(format).Export(items, path);
            var text = File.ReadAllText(path).TrimStart('\uFEFF');
            Assert.StartsWith(startsWith, text);
            if (format != FileFormat.Excel) Assert.Contains("SimLED", text);
            File.Delete(path);
        }
    }
}
