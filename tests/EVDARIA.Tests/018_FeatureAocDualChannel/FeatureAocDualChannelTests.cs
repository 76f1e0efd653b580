using EVDARIA.Tests.FeatureAlo;
using FeatureAocDualChannel;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureAocDualChannel
{
    /// <summary>
    /// The script id is a hidden value (StringTable.GetString(6560) passes through as "GetString6560").
    /// </summary>
    [Collection("CommunicationManager")]
    public class FeatureAocDualChannelTests
    {
        private static readonly global::FeatureAocDualChannel.FeatureAocDualChannel Plugin = new global::FeatureAocDualChannel.FeatureAocDualChannel();

        [Fact]
        public void WrittenChannelCurrentsAndEnableReadBackFromTheDevice()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xC1\" sub=\"3\" data=\"0F 00 FF 00 00 00 00 00 00 00 00 00\" />"))
            {
                var model = (AocDualChannelViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("GetString6560", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();
                model.FeatureEnabled = true;
                model.NumberOfActiveChannels.Value = 2;
                model.Currents.Parameters[0].Channel.Value = 300;
                model.Currents.Parameters[1].Channel.Value = 700;

                Assert.Equal(2, bus.Run(handler.Script, () => { handler.WriteEnabled(); handler.WriteConfiguration(); }, 2).FindAll(n => n[0] == '+').Count);
                var read = bus.Run(handler.Script, () => { handler.ReadEnabled(); handler.ReadConfiguration(); }, 2);
                read.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));

                var device = (AocDualChannelViewModelData)handler.TempModel;
                Assert.True(device.FeatureEnabled);
                Assert.Equal(2, device.NumberOfActiveChannels.Value);
                Assert.Equal(300, device.Currents.Parameters[0].Channel.Value);
                Assert.Equal(700, device.Currents.Parameters[1].Channel.Value);
            }
        }

        [Fact]
        public void SavedChannelsLoadBack()
        {
            var model = (AocDualChannelViewModel)Plugin.GetViewModel(1);
            model.Currents.Parameters[0].Channel.Value = 400;
            model.Currents.Parameters[1].Channel.Value = 500;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (AocDualChannelViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(400, loaded.Currents.Parameters[0].Channel.Value);
            Assert.Equal(500, loaded.Currents.Parameters[1].Channel.Value);
        }
    }
}
