using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureOsGlb;
using Xunit;

namespace EVDARIA.Tests.FeatureOsGlb
{
    [Collection("CommunicationManager")]
    public class FeatureOsGlbTests
    {
        private static readonly global::FeatureOsGlb.FeatureOsGlb Plugin = new global::FeatureOsGlb.FeatureOsGlb();

        // The bank (0x0200, from address 3) is the placeholder of OsGlbFeature: the code gives none.
        [Fact]
        public void ReadsBothSettingsAndWritesThemBack()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x02\" sub=\"0x00\" data=\"04 00 00 01 03\" />"))
            {
                var model = (OsGlbViewModel)Plugin.GetViewModel(1);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript(global::Utility.FeatureSet.OsGlb.ScriptId, bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var values = global::Utility.FeatureSet.OsGlb.Values;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(values);
                var read = (OsGlbViewModelData)handler.TempModel;
                Assert.True(read.OccupancySharingEnabled.Value);
                Assert.Equal(3, read.GroupLightBehavior.Value);

                model.OccupancySharingEnabled.Value = false;
                model.GroupLightBehavior.Value = 5;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal(new byte[] { 0, 5 }, bus.Read(0x0200, 3, 2));
            }
        }

        [Fact]
        public void SavedSettingsLoadBack()
        {
            var model = (OsGlbViewModel)Plugin.GetViewModel(1);
            model.OccupancySharingEnabled.Value = true;
            model.GroupLightBehavior.Value = 2;
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (OsGlbViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.True(loaded.OccupancySharingEnabled.Value);
            Assert.Equal(2, loaded.GroupLightBehavior.Value);
        }
    }
}
