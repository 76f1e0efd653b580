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
using FeaturesHandler.Export.FileHandler;
using FeaturesHandler.FeatureFactories;
using FeaturesHandler.FileHandler;
using FeaturesHandler.MasterFeatureHandler;
using NetworkLayout;
using Utility;
using Xunit;

namespace EVDARIA.Tests.FeaturesHandler
{
    /// <summary>
    /// 083 as the programs use it, on an Alo feature of a simulated DALI device. The licence stand-in refuses
    /// everything (first test); the other tests begin behind the gate with their own IProductActivator.
    /// </summary>
    [Collection("CommunicationManager")]
    public class FeaturesHandlerTests
    {
        private sealed class Licensed : IProductActivator
        {
            public bool IsFeatureEnabled(FeatureCode feature) => true;
            public bool AllowsFeatureOperation(FeatureCode feature, PrivilegeKind operation) => true;
        }

        static FeaturesHandlerTests()
        {
            // FeaturePluginLoader looks beside FeaturesHandler.dll, which xunit runs from a shadow copy.
            var from = AppDomain.CurrentDomain.BaseDirectory;
            var to = Path.GetDirectoryName(typeof(FeatureInfo).Assembly.Location);
            foreach (var file in Directory.GetFiles(from, "Feature*.dll").Concat(Directory.GetFiles(from, "*.so")))
                if (!File.Exists(Path.Combine(to, Path.GetFileName(file)))) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        }

        private static IFeatureInfo BuildAlo(IProductActivator privileges) => Build(privileges, FeatureSet.Alo, 1);

        private static IFeatureInfo Build(IProductActivator privileges, IFeatures feature, int version)
        {
            var infos = new List<IFeatureInfo>();
            new AdvancedFeatureFactory().AddFeaturesFromSet(new List<IFeatures> { feature, FeatureSet.Aoc }, ref infos,
                new List<IFeatureSettings> { new FeatureSettings(feature.FeatureId, version) }, privileges);
            return Assert.Single(infos);
        }

        private static global::DevLayer.Device NewDevice() => new global::DevLayer.Device(
            new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(3), NodeInfo = new DaliNodeInfo() },
            global::CommLayer.CommunicationManager.Instance, null, ApplicationProfile.MultiOne, true);

        private static T Wait<T>(Action<EventHandler<T>> subscribe, Action start) where T : EventArgs
        {
            T result = null;
            var done = new ManualResetEventSlim();
            subscribe((s, e) => { result = e; done.Set(); });
            start();
            Assert.True(done.Wait(15000), "no result");
            return result;
        }

        [Fact]
        public void TheLicenceStandInRefusesEveryFeatureAndOperation()
        {
            var features = new List<IFeatureSettings> { new FeatureSettings(FeatureSet.Alo.FeatureId, 1) };
            Assert.Empty(FeatureFactoryFactory.GetFeatureFactory(ApplicationProfile.MultiOne).InitializeFeatures(features, NewDevice()));
            var gate = new PrivilegeProvider();
            Assert.False(gate.IsFeatureEnabled(FeatureCode.Alo));
            Assert.False(gate.AllowsFeatureOperation(FeatureCode.Alo, PrivilegeKind.ReadFromDevice));

            var facade = BuildAlo(gate).DataHandlerFacade;
            Assert.False(facade.CanRead || facade.CanWrite || facade.CanReset || facade.CanSave || facade.CanLoad);
            var read = Wait<ResultEventArgs>(h => facade.ReadDone += h, facade.Read);
            Assert.Equal(Success.False, read.Success);
            Assert.False(facade.GetFeatureData(out var data));
        }

        [Fact(Skip = "097: FeatureSet.GetDisplayName throws for item names")]
        public void BuildsTheFeatureListThenReadsWritesAndVerifiesAloOnTheDevice()
        {
            var info = BuildAlo(new Licensed());
            Assert.IsType<global::FeatureAlo.AloViewModel>(info.ViewModel);
            var plugin = FeaturePluginLoader.FindPlugin(FeatureSet.Alo.FeatureId);
            using (var bus = new SimulatedDaliBus(
                "<Bank number=\"0xC8\" sub=\"8\" data=\"0F 00 FF 00 01 03 00 00 00 00 00 00 00 00 00 00\" />" +
                "<Bank number=\"0xC8\" sub=\"2\" data=\"0F 00 FF 00 00 00 00 00 00 00 00 00 00 00 00 00\" />"))
            {
                info.ScriptHandler.Script = plugin.GetScript("AloScript", bus.Manager);
                info.ScriptHandler.ReadNode = info.ScriptHandler.WriteNode = bus.Node;
                var master = MasterFeatureHandlerFactory.CreateMasterFeatureHandler(new List<IFeatureInfo> { info }, new List<IFeatureInfo> { info });
                master.SetDataHandlerFacadeEvents(info);
                var model = (global::FeatureAlo.AloViewModel)info.ViewModel;
                var facade = info.DataHandlerFacade;

                var read = Wait<MasterFeatureHandlerResultEventArgs>(h => master.ActionDone += h,
                    () => master.HandleFeatureInfos(ReadWriteStatus.Read, false, false));
                Assert.All(read.ResultEventArgs, r => Assert.Equal(Success.True, r.Success));
                Assert.True(model.FeatureEnabled);
                Assert.Equal(3, model.AloValue.Value);

                model.IsAloWrite = true; // as the ALO master handler sets it for a read-back
                model.AloValue.Value = 4;
                model.Validate();
                var written = Wait<ResultEventArgs>(h => facade.WriteDone += h, facade.Write);
                Assert.Equal(Success.True, written.Success);
                Assert.Equal(new byte[] { 0, 1, 0, 4, 0x08 }, bus.Read(0xC802, 8, 5));

                // the simulated driver keeps reporting 3 (it does not run the ALO command): verify fails, then passes
                var verified = Wait<ResultEventArgs>(h => facade.VerifyDone += h, facade.Verify);
                Assert.Equal(Success.False, verified.Success);
                Assert.Equal(3, model.AloValue.Value);
                Assert.Equal(Success.True, Wait<ResultEventArgs>(h => facade.VerifyDone += h, facade.Verify).Success);
            }
        }

        [Fact]
        public void SavesAndOpensAFeatureFileAndRefusesOneThatIsNot()
        {
            var info = BuildAlo(new Licensed());
            var model = (global::FeatureAlo.AloViewModel)info.ViewModel;
            model.FeatureEnabled = true;
            model.AloValue.Value = 4;
            model.Validate();
            Assert.True(info.DataHandlerFacade.GetFeatureData(out var data));
            var saveData = new SaveData { Features = data };
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            FeatureFileHandler.SaveFeatureFile(path, saveData);

            var opened = FeatureFileHandler.OpenFeatureFile(path);
            Assert.Equal(SaveData.SAVE_DATA_VERSION, opened.Version);
            model.AloValue.Value = 1;
            Assert.True(info.DataHandlerFacade.SetFeatureData(opened.Features.Single(), false));
            Assert.Equal(4, model.AloValue.Value);

            File.WriteAllText(path, "this is no feature file");
            Assert.Throws<IOException>(() => FeatureFileHandler.OpenFeatureFile(path));
            File.Delete(path);
        }

        [Fact]
        public void ConvertsAnOldFeatureFileAndRefusesANewerOne()
        {
            var device = NewDevice();
            var old = new SaveData { Version = 0, Features = { new FeatureData("TemperatureProtectionLEDOutdoor", null, 1) } };
            FeatureFileHandler.ConvertFeatureData(old, true, device, out var warnings);
            Assert.Equal(SaveData.SAVE_DATA_VERSION, old.Version);
            Assert.Equal("MTPOutdoor", old.Features.Single().FeatureId);
            old.Version = SaveData.SAVE_DATA_VERSION + 1;
            Assert.Throws<InvalidOperationException>(() => FeatureFileHandler.ConvertFeatureData(old, true, device, out warnings));
        }

        [Fact]
        public void CompletenessCheckAsksForTheControlsInterfaceSelectionTheDeviceHas()
        {
            var dynadim = Build(new Licensed(), FeatureSet.Dynadim, 1);
            var interfaces = Build(new Licensed(), FeatureSet.ControlsInterfaceSelection, 1);
            Assert.True(FeatureCompletenessValidation.VerifyFeatureCompleteness(new List<IFeatureInfo> { dynadim }, new List<IFeatureInfo> { dynadim }, out var missing));
            Assert.False(FeatureCompletenessValidation.VerifyFeatureCompleteness(new List<IFeatureInfo> { dynadim }, new List<IFeatureInfo> { dynadim, interfaces }, out missing));
            Assert.Equal(new[] { FeatureSet.ControlsInterfaceSelection.FeatureId }, missing);
        }

        [Theory]
        [InlineData(FileFormat.Xml, "<")]
        [InlineData(FileFormat.Csv, null)]
        [InlineData(FileFormat.Excel, "PK")]
        public void ExportsTheFeaturesOfADevice(FileFormat format, string startsWith)
        {
            var info = BuildAlo(new Licensed());
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + format.ToString().ToLower().Replace("excel", "xlsx"));
            var items = new List<SerializedFeatureItemData> { new SerializedFeatureItemData("Device 3", "", "", info.ViewModel.Serialize()) };
            SerializedFeatureItemDataExporterFactory.CreateExporter(format).Export(items, path);
            var text = File.ReadAllText(path).TrimStart('\uFEFF');
            Assert.StartsWith(startsWith ?? items[0].ItemValues[0].ItemName + Environment.NewLine, text);
            File.Delete(path);
        }
    }
}
