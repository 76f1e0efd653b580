using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureEnergyMeter;
using FeatureEnergyMeter.DiiA;
using Xunit;

namespace EVDARIA.Tests.FeatureEnergyMeter
{
    [Collection("CommunicationManager")]
    public class FeatureEnergyMeterTests
    {
        [Theory]
        [InlineData("FeatureEnergyMeterDiiAReadingScript", "0xCA")]
        [InlineData("FeatureEnergyMeterDiiASettingScript", "0xCB")]
        [InlineData("FeatureEnergyMeterDiiAGradeCValuesScript", "0xCC")]
        public void ReadsTheDiiAEnergyBanksFromTheDevice(string scriptId, string bank)
        {
            // DiiA energy banks 0xCA-0xCC from address 4: energy scale, 6-byte energy, power scale, 4-byte power.
            // A scale byte of 28 is the first accepted (pass-through ValueHelper offset), so the factor is a hidden token value.
            using (var bus = new SimulatedDaliBus("<Bank number=\"" + bank + "\" sub=\"0\" data=\"0F 00 FF 00 1C 00 00 00 01 02 03 1C 00 00 00 2A\" />"))
            {
                var plugin = new FeatureDiiAEnergyMeter();
                var model = (DiiAEnergyViewModel)plugin.GetViewModel(1, plugin.FeatureId, "DiiA");
                var handler = plugin.GetDataHandler(model);
                handler.Script = plugin.GetScript(scriptId, bus.Manager);
                handler.ReadNode = bus.Node;

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 1).Single();
                Assert.StartsWith("+", read);
                handler.HandleFeatureDataReceived(read.Substring(1));
                var values = model.GetValues();
                Assert.Equal(0x010203UL, values[0].DisplayValue);
                Assert.Equal(0x2AUL, values.Last().DisplayValue);
                // Both fields have the same scale byte: the power shows in W (VA) where the energy shows in Wh (VAh).
                Assert.Equal(values[0].DisplayUnit.TrimEnd('h'), values.Last().DisplayUnit);
            }
        }
    }
}
