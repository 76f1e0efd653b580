using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureCctMultiChannel;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureCctMultiChannel
{
    [Collection("CommunicationManager")]
    public class FeatureCctMultiChannelTests
    {
        private static readonly global::FeatureCctMultiChannel.FeatureCctMultiChannel Plugin = new global::FeatureCctMultiChannel.FeatureCctMultiChannel();

        private static CctMultiChannelViewModel NewModel()
        {
            var model = (CctMultiChannelViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(null, model);
            return model;
        }

        [Fact]
        public void WrittenCurvesReadBackFromTheDevice()
        {
            var bank = string.Join(" ", Enumerable.Repeat("00", 56));
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xC1\" sub=\"5\" data=\"0F 00 FF " + bank + "\" />"))
            {
                var model = NewModel();
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("DefaultScriptID", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();
                model.MinCctValue.Value = 2700;
                model.MaxCctValue.Value = 6500;
                model.CctValue.Value = 4000;
                model.NumberOfActiveCurves.Value = 2;
                model.CctCurves.Parameters[1].CctCurveValueParameter.Value = 5000;
                model.CctCurves.Parameters[1].WarmPercentageParameter.Value = 40;
                model.CctCurves.Parameters[1].ColdPercentageParameter.Value = 60;

                var values = global::Utility.FeatureSet.CctMultiChannel.Values;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(values);

                var device = (CctMultiChannelViewModelData)handler.TempModel;
                Assert.Equal(new[] { 2700, 6500, 4000, 2 }, new[] { device.MinCctValue.Value, device.MaxCctValue.Value, device.CctValue.Value, device.NumberOfActiveCurves.Value });
                Assert.Equal(5000, device.CctCurves.Parameters[1].CctCurveValueParameter.Value);
                Assert.Equal(40, device.CctCurves.Parameters[1].WarmPercentageParameter.Value);
                Assert.Equal(60, device.CctCurves.Parameters[1].ColdPercentageParameter.Value);
            }
        }

        [Fact]
        public void InvertedCctRangeIsInvalid()
        {
            var model = NewModel();
            // Unsubscribed, so the values stay as set: a live model corrects each change at once.
            model.UnsubscribeEvents();
            model.MinCctValue.Value = 6500;
            model.MaxCctValue.Value = 2700;
            model.Validate();
            Assert.False(model.IsValid);
        }

        [Fact]
        public void SavedConfigurationLoadsBack()
        {
            var model = NewModel();
            model.CctValue.Value = 3000;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (CctMultiChannelViewModelData)((IFileDataHandler)Plugin.GetDataHandler(NewModel())).SetFeatureData(data, true, true);
            Assert.Equal(3000, loaded.CctValue.Value);
        }

        [Fact]
        public void VersionOneDataLoadsIntoAVersionTwoModelWithDefaultCurvesAdded()
        {
            var model = NewModel();
            model.CctCurves.Parameters[0].CctCurveValueParameter.Value = 3500;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            Assert.Equal(10, data.ItemData[global::Utility.FeatureSet.CctMultiChannel.CurveRecords].FeatureData.Rows.Count);

            var v2 = (CctMultiChannelViewModel)Plugin.GetViewModel(2);
            var loaded = (CctMultiChannelViewModelData)((IFileDataHandler)Plugin.GetDataHandler(v2)).SetFeatureData(data, true, true);
            Assert.Equal(2, data.FeatureVersion);
            Assert.Equal(30, data.ItemData[global::Utility.FeatureSet.CctMultiChannel.CurveRecords].FeatureData.Rows.Count);
            Assert.Equal(3500, loaded.CctCurves.Parameters[0].CctCurveValueParameter.Value);
        }
    }
}
