using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureFccRed;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureFccRed
{
    [Collection("CommunicationManager")]
    public class FeatureFccRedTests
    {
        private static readonly global::FeatureFccRed.FeatureFccRed Plugin = new global::FeatureFccRed.FeatureFccRed();

        [Fact]
        public void ReadsTheTestSettingsFromTheDevice()
        {
            // Bank 0/sub 13 from offset 5 (pass-through bank numbers): state, test id, -, interface, channel, light level.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"13\" data=\"0F 00 FF 00 00 01 05 00 01 14 32 00\" />"))
            {
                var model = (FccRedViewModelData)Plugin.GetViewModel(1);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript(FccRedScripts.FccRedGetPropertiesId, bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 1).Single();
                Assert.StartsWith("+", read);
                handler.HandleFeatureDataReceived(read.Substring(1));
                var device = (FccRedViewModelData)handler.TempModel;
                Assert.Equal(1, device.FrtExecutionState.Value);
                Assert.Equal(5, device.FrtTestId.Value);
                Assert.Equal(1, device.WirelessInterface.Value);
                Assert.Equal(0x14, device.Channel.Value);
                Assert.Equal(0x32, device.LightLevel.Value);
            }
        }
    }
}
