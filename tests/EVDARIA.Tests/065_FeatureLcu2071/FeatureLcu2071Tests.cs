using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.ViewModel;
using FeatureLcu2071;
using Xunit;

namespace EVDARIA.Tests.FeatureLcu2071
{
    [Collection("CommunicationManager")]
    public class FeatureLcu2071Tests
    {
        private static readonly global::FeatureLcu2071.FeatureLcu2071 Plugin = new global::FeatureLcu2071.FeatureLcu2071();

        [Fact]
        public void ReadsTheScenesFromTheDeviceAndWritesThemBackAsNibbles()
        {
            // Bank 0x6446 from offset 4: low nibble red, high purple; then low green, high yellow.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x64\" sub=\"0x46\" data=\"0F 00 FF 00 35 12\" />"))
            {
                var model = (FeatureViewModel)Plugin.GetViewModel(1);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript(global::Utility.FeatureSet.Lcu2071.unitFeatureData_s, bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();
                var sceneValues = global::Utility.FeatureSet.Lcu2071.SceneValues;

                Assert.Equal("+" + sceneValues, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(sceneValues);
                var device = (Lcu2071ViewModelData)handler.TempModel;
                Assert.Equal(new byte[] { 5, 3, 2, 1 }, new[] { device.RedSceneSettings.Value, device.PurpleSceneSettings.Value,
                    device.GreenSceneSettings.Value, device.YellowSceneSettings.Value });

                var scenes = (Lcu2071ViewModelData)model;
                scenes.RedSceneSettings.Value = 1;
                scenes.PurpleSceneSettings.Value = 2;
                scenes.GreenSceneSettings.Value = 3;
                scenes.YellowSceneSettings.Value = 4;
                Assert.Equal("+" + sceneValues, Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal(new byte[] { 0x21, 0x43 }, bus.Read(0x6446, 4, 2));
            }
        }
    }
}
