using EVDARIA.Tests.FeatureAlo;
using FeatureDloDls;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureDloDls
{
    [Collection("CommunicationManager")]
    public class FeatureDloDlsTests
    {
        [Fact]
        public void ReadsOverrideAndSwitchingAndWritesThemBack()
        {
            var plugin = new global::FeatureDloDls.FeatureDloDls();
            // Bank 0x63 from location 4: override on, switching off.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x63\" sub=\"0\" data=\"05 00 00 00 01 00\" />"))
            {
                var model = (DloDlsViewModelData)plugin.GetViewModel(1);
                var handler = plugin.GetDataHandler(model);
                handler.Script = plugin.GetScript("ID", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 1);
                Assert.StartsWith("+", read[0]);
                handler.HandleFeatureDataReceived(read[0].Substring(1));
                var device = (DloDlsViewModelData)handler.TempModel;
                Assert.True(device.Override.Value);
                Assert.False(device.Switching.Value);

                model.Override.Value = false;
                model.Switching.Value = true;
                Assert.StartsWith("+", Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal(new byte[] { 0, 1 }, bus.Read(0x6300, 4, 2));
            }
        }
    }
}
