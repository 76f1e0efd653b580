using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureDwellTime;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureDwellTime
{
    [Collection("CommunicationManager")]
    public class FeatureDwellTimeTests
    {
        private static readonly global::FeatureDwellTime.FeatureDwellTime Plugin = new global::FeatureDwellTime.FeatureDwellTime();

        [Fact]
        public void ReadsEnabledAndActiveAndWritesThemBack()
        {
            using (var bus = new SimulatedDaliBus(
                "<Bank number=\"0x90\" sub=\"0\" data=\"0F 00 FF 00 01 00\" />" +
                "<Bank number=\"0x91\" sub=\"0\" data=\"0F 00 FF 00 02 00\" />"))
            {
                var model = (DwellTimeViewModelData)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 2);
                Assert.True(read.All(n => n[0] == '+'), string.Join(", ", read));
                read.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));
                var device = (DwellTimeViewModelData)handler.TempModel;
                Assert.True(device.Enabled.Value);
                Assert.False(device.Active.Value); // only a byte of exactly 1 is true

                model.Enabled.Value = false;
                model.Active.Value = true;
                Assert.Equal(2, bus.Run(handler.Script, handler.WriteConfiguration, 2).Count(n => n[0] == '+'));
                Assert.Equal(new byte[] { 0 }, bus.Read(0x9000, 4, 1));
                Assert.Equal(new byte[] { 1 }, bus.Read(0x9100, 4, 1));
            }
        }

        [Fact]
        public void SavedFlagsLoadBack()
        {
            var model = (DwellTimeViewModelData)Plugin.GetViewModel(1);
            model.Enabled.Value = true;
            model.Active.Value = true;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (DwellTimeViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.True(loaded.Enabled.Value);
            Assert.True(loaded.Active.Value);
        }
    }
}
