using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureDali207MC;
using Xunit;

namespace EVDARIA.Tests.FeatureDali207MC
{
    /// <summary>
    /// Four channels (feature version 4, Dali207MCVersionEnum.ValueV2).
    /// </summary>
    [Collection("CommunicationManager")]
    public class FeatureDali207MCTests
    {
        private static readonly global::FeatureDali207MC.FeatureDali207MC Plugin = new global::FeatureDali207MC.FeatureDali207MC();

        private static Dali207MCViewModel ValidModel(int version)
        {
            var model = (Dali207MCViewModel)Plugin.GetViewModel(version);
            Plugin.InitializeViewModel(null, model);
            model.Validate();
            // Some defaults lie outside limits that are hidden values (pass-through keys): bring those to their minimum.
            foreach (var p in model.Parameters.Values)
            {
                if (!p.IsValid && p is FeatureGenerics.ViewModel.Parameter<byte> b) b.Value = b.Min;
            }
            return model;
        }

        [Fact]
        public void PluginServesTheFeatureAndItsSavedSettingsLoadBack()
        {
            Assert.Equal(global::Utility.FeatureSet.Dali207MC.FeatureId, Plugin.FeatureId);
            var model = ValidModel(4);
            model.DimmingCurve4.Value = model.DimmingCurve4.Max;
            model.Validate();
            Assert.True(model.IsValid);
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            Assert.NotEmpty(data.ItemData);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(4));
            var loaded = (Dali207MCViewModelData)loader.SetFeatureData(data, true, true);
            Assert.Equal(model.DimmingCurve4.Max, loaded.DimmingCurve4.Value);
        }

        [Fact]
        public void AVersion3FileLoadsIntoAVersion4Model()
        {
            var model = ValidModel(3);
            model.DimmingCurve3.Value = model.DimmingCurve3.Max;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (Dali207MCViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(4))).SetFeatureData(data, true, true);
            Assert.Equal(model.DimmingCurve3.Max, loaded.DimmingCurve3.Value);
        }

        [Fact]
        public void Version1ReadsTheFadeTimeAndCurveOfThreeChannels()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xC1\" sub=\"11\" data=\"0F 00 FF 00 02 03 04 02 05 03 00 00\" />"))
            {
                var model = (Dali207MCViewModel)Plugin.GetViewModel(3);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("Dali207MCScriptV1", bus.Manager);
                handler.ReadNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();
                var values = global::Utility.FeatureSet.Dali207MC.Values;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(values);
                var device = (Dali207MCViewModelData)handler.TempModel;
                Assert.Equal(new byte[] { 2, 3, 4, 2, 5, 3 }, new[] { device.FastFadeTime.Value, device.DimmingCurve.Value, device.FastFadeTime2.Value, device.DimmingCurve2.Value, device.FastFadeTime3.Value, device.DimmingCurve3.Value });
            }
        }
    }
}
