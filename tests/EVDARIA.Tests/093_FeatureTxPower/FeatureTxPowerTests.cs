using System.Data;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureTxPower;
using Xunit;

namespace EVDARIA.Tests.FeatureTxPower
{
    // Bank, address and length come from the hidden ConfigConstants (pass-through keys 4, 3, 1): bank 0x0004 is
    // DTR1 0 / DTR2 4 on the bus, which DALI never writes, so the write job is followed only to its report.
    [Collection("CommunicationManager")]
    public class FeatureTxPowerTests
    {
        private static readonly string Values = global::Utility.FeatureSet.TxPower.Values;

        [Fact]
        public void ReadsTheTransmitPowerAsASignedByteAndWritesItBack()
        {
            var plugin = new global::FeatureTxPower.FeatureTxPower();
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"4\" data=\"00 00 00 FE\" />"))
            {
                var model = plugin.GetViewModel(1);
                var handler = plugin.GetDataHandler(model);
                handler.Script = plugin.GetScript(FeatureScript.TXPOWER, bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                Assert.Equal("+" + Values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(Values);
                Assert.Equal((sbyte)-2, ((TxPowerViewModelData)handler.TempModel).TxPower.Value);

                ((TxPowerViewModelData)handler.Model).TxPower.Value = 9;
                Assert.EndsWith(Values, Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
            }
        }

        [Fact]
        public void SavedTransmitPowerLoadsBack()
        {
            var plugin = new global::FeatureTxPower.FeatureTxPower();
            var model = (TxPowerViewModelData)plugin.GetViewModel(1);
            model.TxPower.Value = 12;
            var handler = (global::FeatureGenerics.DataHandler.IFileDataHandler)plugin.GetDataHandler(model);

            var data = handler.GetFeatureData(true);
            var loaded = (TxPowerViewModelData)handler.SetFeatureData(data, true, true);

            Assert.Equal((sbyte)12, loaded.TxPower.Value);
            Assert.True(loaded.IsValid);
        }
    }
}
