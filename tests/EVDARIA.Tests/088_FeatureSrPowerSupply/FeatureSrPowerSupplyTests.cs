using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureSrPowerSupply;
using Xunit;

namespace EVDARIA.Tests.FeatureSrPowerSupply
{
    [Collection("CommunicationManager")]
    public class FeatureSrPowerSupplyTests
    {
        private static readonly global::FeatureSrPowerSupply.FeatureSrPowerSupply Plugin = new global::FeatureSrPowerSupply.FeatureSrPowerSupply();
        private static readonly global::Utility.SrPowerSupplyFeatures Keys = global::Utility.FeatureSet.SrPowerSupply;

        [Fact]
        public void WrittenOptionsAndEnabledStateReadBackFromTheDevice()
        {
            // Script id "Write": the plug-in's own ScriptId constant (an opaque token, as the database would hand it).
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x9F\" data=\"08 00 00 00 01 00 00 00 00\" />"))
            {
                var model = (SrPowerSupplyViewModel)Plugin.GetViewModel(2);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("Write", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                model.CurrentSelect.Value = true;
                model.AutoDisable.Value = false;
                model.HeartBeat.Value = true;
                model.LastGasp.Value = false;
                Assert.Equal("+" + Keys.Values, Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal("+" + Keys.Values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                Assert.Equal("+" + Keys.Enabled, Assert.Single(bus.Run(handler.Script, handler.ReadEnabled, 1)));
                handler.HandleFeatureDataReceived(Keys.Values);
                handler.HandleFeatureDataReceived(Keys.Enabled);

                var read = (SrPowerSupplyViewModelData)handler.TempModel;
                Assert.True(read.FeatureEnabled);
                Assert.Equal(new[] { true, false, true, false }, new[] { read.CurrentSelect.Value, read.AutoDisable.Value, read.HeartBeat.Value, read.LastGasp.Value });
            }
        }

        [Fact]
        public void AVersionTwoFileLoadsIntoVersionOneOnlyWhileTheFeatureIsDisabled()
        {
            var saved = (SrPowerSupplyViewModel)Plugin.GetViewModel(2);
            saved.FeatureEnabled = true;
            saved.HasCurrentSelect = true;
            var data = ((IFileDataHandler)Plugin.GetDataHandler(saved)).GetFeatureData(true);
            Assert.Null(((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true));

            saved.FeatureEnabled = false;
            data = ((IFileDataHandler)Plugin.GetDataHandler(saved)).GetFeatureData(true);
            var loaded = ((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(1, loaded.FeatureVersion);
        }
    }
}
