using EVDARIA.Tests.FeatureAlo;
using FeatureDali207;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureDali207
{
    /// <summary>The script id the plug-in serves is a hidden value (Dali207.DefaultScriptVersion, a token).</summary>
    [Collection("CommunicationManager")]
    public class FeatureDali207Tests
    {
        private static readonly global::FeatureDali207.FeatureDali207 Plugin = new global::FeatureDali207.FeatureDali207();

        [Fact]
        public void ReadsFastFadeAndCurveAndWritesThemBack()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x60\" sub=\"0\" data=\"0F 00 FF 00 05 03 00 00\" />"))
            {
                Assert.Equal(global::Utility.FeatureSet.Dali207.FeatureId, Plugin.FeatureId);
                var model = (Dali207ViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript(global::Utility.FeatureSet.Dali207.DefaultScriptVersion, bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var values = global::Utility.FeatureSet.Dali207.Values;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(values);
                var device = (Dali207ViewModelData)handler.TempModel;
                Assert.Equal(new byte[] { 5, 3 }, new[] { device.FastFadeTime.Value, device.DimmingCurve.Value });

                model.Copy(device);
                model.FastFadeTime.Value = 6;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal(new byte[] { 6, 3 }, bus.Read(0x6000, 4, 2));
            }
        }

        [Fact]
        public void FastFadeBelowItsMinimumIsClippedAndTheSavedValueLoadsBack()
        {
            var model = (Dali207ViewModel)Plugin.GetViewModel(1);
            model.FastFadeTime.Value = 1;
            Assert.Equal(3, model.FastFadeTime.Value);
            model.FastFadeTime.Value = 20;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (Dali207ViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(20, loaded.FastFadeTime.Value);
        }
    }
}
