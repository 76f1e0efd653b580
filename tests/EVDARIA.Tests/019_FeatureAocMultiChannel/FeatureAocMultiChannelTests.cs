using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureAocMultiChannel;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureAocMultiChannel
{
    [Collection("CommunicationManager")]
    public class FeatureAocMultiChannelTests
    {
        private static readonly global::FeatureAocMultiChannel.FeatureAocMultiChannel Plugin = new global::FeatureAocMultiChannel.FeatureAocMultiChannel();

        private static AocMultiChannelViewModel NewModel()
        {
            return (AocMultiChannelViewModel)Plugin.GetViewModel(1);
        }

        [Fact]
        public void WrittenChannelCurrentsAndEnableReadBackFromTheDevice()
        {
            var bank = string.Join(" ", Enumerable.Repeat("00", 40));
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xC0\" sub=\"0xC2\" data=\"0F 00 FF " + bank + "\" />"))
            {
                var model = NewModel();
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("AocMultiChannelScriptV2", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();
                model.FeatureEnabled = false;
                model.NumberOfActiveChannels.Value = 3;
                for (int i = 0; i < 6; i++)
                {
                    model.Currents.Parameters[i].Channel.Value = 200 + i;
                }

                Assert.Equal(2, bus.Run(handler.Script, () => { handler.WriteEnabled(); handler.WriteConfiguration(); }, 2).FindAll(n => n[0] == '+').Count);
                var read = bus.Run(handler.Script, () => { handler.ReadEnabled(); handler.ReadConfiguration(); }, 2);
                read.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));

                var device = (AocMultiChannelViewModelData)handler.TempModel;
                Assert.False(device.FeatureEnabled);
                Assert.Equal(3, device.NumberOfActiveChannels.Value);
                Assert.Equal(new[] { 200, 201, 202, 203, 204, 205 }, device.Currents.Parameters.Select(c => c.Channel.Value).ToArray());
            }
        }

        [Fact]
        public void SumOfActiveChannelsAboveTheMaximumIsInvalid()
        {
            var model = NewModel();
            model.NumberOfActiveChannels.Value = 2;
            model.Currents.Parameters[0].Channel.Value = 1500;
            model.Currents.Parameters[1].Channel.Value = 1500; // sum 3000 > 2000
            model.Validate();
            Assert.False(model.IsValid);
            Assert.StartsWith("The sum of the channel currents is above the maximum", model.Currents.StatusMessage);

            model.Currents.Parameters[1].Channel.Value = 400;
            model.Validate();
            Assert.True(model.IsValid);
        }

        [Fact]
        public void SavedChannelsLoadBack()
        {
            var model = NewModel();
            model.Currents.Parameters[0].Channel.Value = 400;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (AocMultiChannelViewModelData)((IFileDataHandler)Plugin.GetDataHandler(NewModel())).SetFeatureData(data, true, true);
            Assert.Equal(400, loaded.Currents.Parameters[0].Channel.Value);
        }
    }
}
