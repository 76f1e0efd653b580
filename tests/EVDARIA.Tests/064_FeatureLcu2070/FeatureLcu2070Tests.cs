using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureLcu2070;
using Xunit;

namespace EVDARIA.Tests.FeatureLcu2070
{
    [Collection("CommunicationManager")]
    public class FeatureLcu2070Tests
    {
        private static readonly global::FeatureLcu2070.FeatureLcu2070 Plugin = new global::FeatureLcu2070.FeatureLcu2070();

        [Fact]
        public void ReadsTheFourGroupSettingsFromTheDevice()
        {
            // Bank 0x6445 from offset 4 holds red, purple, yellow, green. (The write job sizes its payload by a hidden
            // number that passes through as 2 and then indexes 3 and 4: it cannot run with the neutral lookup.)
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x64\" sub=\"0x45\" data=\"0F 00 FF 00 01 03 02 09\" />"))
            {
                var model = (Lcu2070ViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("kz12591", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 1);
                Assert.Equal("+" + global::Utility.FeatureSet.Lcu2070.GroupValues, Assert.Single(read));
                handler.HandleFeatureDataReceived(global::Utility.FeatureSet.Lcu2070.GroupValues);
                var device = (Lcu2070ViewModelData)handler.TempModel;
                Assert.Equal(new byte[] { 1, 3, 2, 9 }, new[] { device.RedGroupSettings.Value, device.PurpleGroupSettings.Value,
                    device.YellowGroupSettings.Value, device.GreenGroupSettings.Value });
            }
        }

        [Fact]
        public void SavedGroupSettingsLoadBack()
        {
            var model = (Lcu2070ViewModel)Plugin.GetViewModel(1);
            model.RedGroupSettings.Value = 9;
            model.GreenGroupSettings.Value = 3;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (Lcu2070ViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(9, loaded.RedGroupSettings.Value);
            Assert.Equal(3, loaded.GreenGroupSettings.Value);
        }
    }
}
