using EVDARIA.Tests.FeatureAlo;
using FeatureAmpDim;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureAmpDim
{
    [Collection("CommunicationManager")]
    public class FeatureAmpDimTests
    {
        private static readonly IFeaturePlugin Plugin = new global::FeatureAmpDim.FeatureAmpDim();

        private static AmpDimViewModel NewModel()
        {
            var model = (AmpDimViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(null, model);
            return model;
        }

        [Fact]
        public void WrittenDimmingValuesReadBackFromTheDevice()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"15\" data=\"0F 00 FF 00 00 00 00 00 00 00 00 00 00 00 00 00\" />"))
            {
                var model = NewModel();
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("MeasureAmpDim", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();
                model.Values.StartVoltage.Value = 20000;
                model.Values.StopVoltage.Value = 15000;
                model.Values.StartLevel.Value = 80;
                model.Values.StopLevel.Value = 20;

                var values = global::Utility.FeatureSet.AmpDim.Values;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(values);

                var device = (AmpDimViewModelData)handler.TempModel;
                Assert.Equal(20000, device.Values.StartVoltage.Value);
                Assert.Equal(15000, device.Values.StopVoltage.Value);
                Assert.Equal(80, device.Values.StartLevel.Value);
                Assert.Equal(20, device.Values.StopLevel.Value);
            }
        }

        [Fact]
        public void VoltagesTooCloseAreFlaggedAndCorrectedByLoweringTheStopVoltage()
        {
            var model = NewModel();
            model.Values.StartVoltage.Min = 0;
            model.Values.StartVoltage.Max = 30000;
            model.Values.StopVoltage.Min = 0;
            model.Values.StopVoltage.Max = 30000;
            model.Values.StartVoltage.Value = 16000;
            model.Values.StopVoltage.Value = 15000; // closer than MinvaluesDistance (3000)
            model.Validate();
            Assert.False(model.Values.StopVoltage.IsValid);
            Assert.False(model.Values.StartVoltage.IsValid);

            model.ValidateAndCorrect();
            Assert.Equal(13000, model.Values.StopVoltage.Value);
            Assert.Equal(16000, model.Values.StartVoltage.Value);
        }

        [Fact]
        public void SavedValuesLoadBack()
        {
            var model = NewModel();
            model.Values.StartVoltage.Min = model.Values.StopVoltage.Min = 0;
            model.Values.StartVoltage.Max = model.Values.StopVoltage.Max = 30000;
            model.Values.StartVoltage.Value = 20000;
            model.Values.StopVoltage.Value = 12000;
            model.Values.StartLevel.Value = 90;
            model.Values.StopLevel.Value = 10;
            model.Validate();
            Assert.True(model.IsValid);
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (AmpDimViewModelData)((IFileDataHandler)Plugin.GetDataHandler(NewModel())).SetFeatureData(data, true, true);
            Assert.Equal(20000, loaded.Values.StartVoltage.Value);
            Assert.Equal(12000, loaded.Values.StopVoltage.Value);
            Assert.Equal(90, loaded.Values.StartLevel.Value);
            Assert.Equal(10, loaded.Values.StopLevel.Value);
        }
    }
}
