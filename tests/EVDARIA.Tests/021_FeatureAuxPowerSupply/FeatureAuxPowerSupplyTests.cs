using EVDARIA.Tests.FeatureAlo;
using FeatureAuxPowerSupply;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureAuxPowerSupply
{
    /// <summary>
    /// Bank and location are hidden values (FeatureFlags.GetConstant(n) passes through as n: bank 4 =
    /// bank 0 / sub 4 to the stand-in, which never writes bank 0), so the device job is the read.
    /// </summary>
    [Collection("CommunicationManager")]
    public class FeatureAuxPowerSupplyTests
    {
        private static readonly global::FeatureAuxPowerSupply.FeatureAuxPowerSupply Plugin = new global::FeatureAuxPowerSupply.FeatureAuxPowerSupply();

        [Fact]
        public void ReadsTheSupplyVoltageFromTheDevice()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"4\" data=\"0F 00 FF 01 00\" />"))
            {
                var model = (AuxPowerSupplyViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("BaseScript", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var values = global::Utility.FeatureSet.AuxPowerSupply.Values;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(values);
                Assert.Equal(1, ((AuxPowerSupplyViewModelData)handler.TempModel).AuxSupplyVoltage.Value);
            }
        }

        [Fact]
        public void SavedVoltageLoadsBack()
        {
            var model = (AuxPowerSupplyViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(null, model);
            model.AuxSupplyVoltage.Value = 1;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (AuxPowerSupplyViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(1, loaded.AuxSupplyVoltage.Value);
        }
    }
}
