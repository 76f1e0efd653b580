using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.ViewModel;
using FeatureResetModulesValuesCommand;
using NetworkLayout;
using Xunit;

namespace EVDARIA.Tests.FeatureResetModulesValuesCommand
{
    [Collection("CommunicationManager")]
    public class FeatureResetModulesValuesCommandTests
    {
        [Fact]
        public void ReadsTheLampUpTimeAndWritesItBackInHoursAsSeconds()
        {
            var plugin = new global::FeatureResetModulesValuesCommand.FeatureResetModulesValuesCommand();
            var bank = (ushort)MemoryBank.BANK12;
            using (var bus = new SimulatedDaliBus($"<Bank number=\"{bank >> 8}\" sub=\"{bank & 0xFF}\" data=\"5F 00 00 00 00 00 00 00 00 1C 20 01" + string.Concat(Enumerable.Repeat(" 00", 84)) + "\" />")) // 96 bytes: 7200 s at 7-10, flag at 11
            {
                var model = (ResetModulesValuesCommandViewModelData)plugin.GetViewModel(1);
                var handler = plugin.GetDataHandler(model);
                handler.Script = plugin.GetScript(global::Utility.FeatureSet.ScriptIdResetModulesValuesCommand, bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var values = global::Utility.FeatureSet.ResetModulesValuesCommand.Values;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(values);
                var read = (ResetModulesValuesCommandViewModelData)handler.TempModel;
                Assert.Equal(2, read.SetLampUpTime.Value); // 7200 s
                Assert.True(read.ResetEnabled.Value);

                model.SetLampUpTime.Value = 5;
                model.ResetEnabled.Value = false;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal(new byte[] { 0x00, 0x00, 0x46, 0x50, 0x00 }, bus.Read(bank, 7, 5)); // 18000 s, flag cleared
            }
        }
    }
}
