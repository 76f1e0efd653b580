using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.ViewModel;
using FeatureQuickLampStart;
using Xunit;

namespace EVDARIA.Tests.FeatureQuickLampStart
{
    [Collection("CommunicationManager")]
    public class FeatureQuickLampStartTests
    {
        [Fact]
        public void ReadsTheEnabledStateFromTheDevice()
        {
            var plugin = new global::FeatureQuickLampStart.FeatureQuickLampStart();
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xC9\" sub=\"0x03\" data=\"00 00 00 00 00 00 00 00 00 00 01 00\" />"))
            {
                var model = plugin.GetViewModel(1);
                var handler = plugin.GetDataHandler(model);
                handler.Script = plugin.GetScript(FeatureScriptId.FeatureQuickLampStartFluorescent, bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var enabled = global::Utility.FeatureSet.QuickLampStart.QuickLampStartEnabled;
                Assert.Equal("+" + enabled, Assert.Single(bus.Run(handler.Script, handler.ReadEnabled, 1)));
                handler.HandleFeatureDataReceived(enabled);
                Assert.True(handler.TempModel.FeatureEnabled);
            }
        }
    }
}
