using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureDiagnostics;
using FeatureDiagnostics.DiiA;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureDiagnostics
{
    [Collection("CommunicationManager")]
    public class FeatureDiagnosticsTests
    {
        private static string Hex(int length, params (int at, byte value)[] set)
        {
            var bytes = Enumerable.Repeat((byte)0xFF, length).ToArray();
            for (var i = 0; i < 35 && i < length; i++) bytes[i] = 0;
            foreach (var (at, value) in set) bytes[at] = value;
            return string.Join(" ", bytes.Select(b => b.ToString("X2")));
        }

        [Fact]
        public void ReadsTheLedDiagnosticsValues()
        {
            // Diagnostics bank 0xCF0D: system starts 7 (4-5), system on time 256 (6-9), LED voltage 100 (24-25),
            // LED current 500 (26-27); histograms all 0xFF (not available). Device properties and NTC banks beside it.
            var banks = "<Bank number=\"0xCF\" sub=\"0x0D\" data=\"" + Hex(150, (5, 7), (8, 1), (25, 100), (26, 0x01), (27, 0xF4)) + "\" />" +
                        "<Bank number=\"0xCF\" sub=\"0x06\" data=\"" + Hex(16, (7, 0x02), (9, 0x30)) + "\" />" +
                        "<Bank number=\"0xCF\" sub=\"0x3A\" data=\"" + Hex(20) + "\" />";
            var plugin = new global::FeatureDiagnostics.FeatureDiagnostics();
            using (var bus = new SimulatedDaliBus(banks))
            {
                var model = plugin.GetViewModel(1, "Diagnostics", "Diagnostics");
                var handler = plugin.GetDataHandler(model);
                handler.Script = plugin.GetScript("GetDiagnosticsLedScript", bus.Manager);
                handler.ReadNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 1);
                Assert.StartsWith("+", read[0]);
                handler.HandleFeatureDataReceived(read[0].Substring(1));
                // The display names are keys into Languages' MultiOneDiagnosticsStrings; the values are checked by number.
                var model2 = (DiagnosticsViewModel)handler.TempModel;
                var singles = model2.SingleDiagnosticsValues.Select(v => v.DriverValue).ToList();
                Assert.Contains(100L, singles);
                Assert.Contains(500L, singles);
                Assert.Contains(7L, singles);
                Assert.Contains(256u, model2.TimeDiagnosticsValues.Select(v => v.DriverValue));
            }
        }

        [Fact]
        public void ReadsTheLuminaireMaintenanceValues()
        {
            // Bank 0xCF00 from 4: rated life 50, reference temperature 85 (25 degrees + 60), light source starts 1000.
            var plugin = new FeatureDiiADiagnosticsLuminaireMaintenance();
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xCF\" sub=\"0\" data=\"07 00 00 00 32 55 03 E8\" />"))
            {
                var model = (DiiADiagnosticsLuminaireMaintenanceViewModelData)plugin.GetViewModel(1);
                var handler = plugin.GetDataHandler(model);
                handler.Script = plugin.GetScript("GetDiiALuminaireMaintenance", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 1);
                Assert.StartsWith("+", read[0]);
                handler.HandleFeatureDataReceived(read[0].Substring(1));
                var device = (DiiADiagnosticsLuminaireMaintenanceViewModelData)handler.TempModel;
                Assert.Equal(50, device.RatedMedianUsefulLifeOfLuminaire.Value);
                Assert.Equal(25, device.InternalControlGearReferenceTemperature.Value);
                Assert.Equal(1000, device.RatedMedianUsefulLightSourceStarts.Value);

            }
        }
    }
}
