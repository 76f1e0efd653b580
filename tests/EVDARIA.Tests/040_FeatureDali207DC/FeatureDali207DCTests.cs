using EVDARIA.Tests.FeatureAlo;
using FeatureDali207DC;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureDali207DC
{
    [Collection("CommunicationManager")]
    public class FeatureDali207DCTests
    {
        private static readonly global::FeatureDali207DC.FeatureDali207DC Plugin = new global::FeatureDali207DC.FeatureDali207DC();

        [Fact]
        public void ReadsBothChannelsAndWritesThemBack()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xC1\" sub=\"9\" data=\"0F 00 FF 00 02 01 03 00 00 00\" />"))
            {
                Assert.Equal(global::Utility.FeatureSet.Dali207DC.FeatureId, Plugin.FeatureId);
                var model = (Dali207DCViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("Version1", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var values = global::Utility.FeatureSet.Dali207DC.Values;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(values);
                var device = (Dali207DCViewModelData)handler.TempModel;
                Assert.Equal(new byte[] { 2, 1, 3, 0 }, new[] { device.FastFadeTime.Value, device.DimmingCurve.Value, device.FastFadeTime2.Value, device.DimmingCurve2.Value });

                model.Copy(device);
                model.FastFadeTime2.Value = 1;
                model.DimmingCurve2.Value = 1;
                Assert.Equal(2, bus.Run(handler.Script, handler.WriteConfiguration, 2).FindAll(n => n[0] == '+').Count);
                Assert.Equal(new byte[] { 2, 1, 1, 1 }, bus.Read(0xC109, 4, 4));
            }
        }

        [Fact]
        public void SavedChannelsLoadBack()
        {
            var model = (Dali207DCViewModel)Plugin.GetViewModel(1);
            model.FastFadeTime.Value = 6; // above the maximum (a hidden value, 3 here): clipped
            Assert.Equal(model.FastFadeTime.Max, model.FastFadeTime.Value);
            model.FastFadeTime.Value = 2;
            Assert.Contains((int)model.DimmingCurve.Value, Dali207DCViewModelDefaults.DimmingCurveConfigurations.Keys);
            model.DimmingCurve.Value = 2; // the logarithmic option
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (Dali207DCViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(new byte[] { 2, 2 }, new[] { loaded.FastFadeTime.Value, loaded.DimmingCurve.Value });
        }
    }
}
