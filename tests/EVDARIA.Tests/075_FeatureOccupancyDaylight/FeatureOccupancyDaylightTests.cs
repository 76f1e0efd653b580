using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureOccupancyDaylight;
using Xunit;
using Set = Utility.FeatureSet;

namespace EVDARIA.Tests.FeatureOccupancyDaylight
{
    [Collection("CommunicationManager")]
    public class FeatureOccupancyDaylightTests
    {
        private static readonly global::FeatureOccupancyDaylight.FeatureOccupancyDaylight Plugin = new global::FeatureOccupancyDaylight.FeatureOccupancyDaylight();

        private static FeatureDataHandlerBase Handler(out OccupancyDaylightViewModelData model)
        {
            model = (OccupancyDaylightViewModelData)Plugin.GetViewModel(2);
            Plugin.InitializeViewModel(null, model);
            return Plugin.GetDataHandler(model);
        }

        [Fact]
        public void ReadsTheSettingsModeAndEcoLevelFromTheDevice()
        {
            // Timings bank (13) from 7: prolong, grace, hold .. background; flags bank (14) from 7: occupancy, daylight, LED
            // (0 = on); mode and eco level at 0 and 1 of MemoryBank.Quotations (bank 13 in the bank << 8 form).
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"13\" data=\"0D 00 00 00 00 00 00 3C 02 0A 00 00 00 32\" />" +
                                                  "<Bank number=\"0\" sub=\"14\" data=\"0C 00 00 00 00 00 00 00 01 00 00 00 00\" />" +
                                                  "<Bank number=\"13\" data=\"01 05 00\" />"))
            {
                var handler = Handler(out var model);
                handler.Script = Plugin.GetScript(Set.OccupancyDaylight.WriteScriptId, bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var done = bus.Run(handler.Script, handler.ReadConfiguration, 3);
                Assert.All(done, d => Assert.StartsWith("+", d));
                foreach (var item in new[] { Set.OccupancyDaylight.Values, Set.OccupancyDaylight.OccupancyMode, Set.OccupancyDaylight.EcoLevel })
                    handler.HandleFeatureDataReceived(item);

                var read = (OccupancyDaylightViewModelData)handler.TempModel;
                Assert.Equal(new[] { 10, 60, 2, 50 }, new[] { read.HoldTime.Value, read.ProlongTime.Value, read.GraceFading.Value, read.BackgroundLightLevel.Value });
                Assert.Equal(new[] { true, false, true }, new[] { read.Occupancy.Value, read.DaylightBasedControl.Value, read.LedIndicator.Value });
                Assert.Equal(new byte[] { 1, 5 }, new[] { read.OccupancyMode.Value, read.EcoLevel.Value });
            }
        }

        [Fact]
        public void AnInfiniteProlongTimeIsSavedAs255AndLoadsBackAsInfinite()
        {
            var handler = Handler(out var model);
            model.ProlongTimeInfinite = true;
            // The default hold time and background level lie above their hidden maximums (Constants.nq): as a
            // user would, they are set within the model's limits first.
            model.HoldTime.Value = model.HoldTime.Max;
            model.BackgroundLightLevel.Value = model.BackgroundLightLevel.Max;
            model.Validate();
            var saved = ((IFileDataHandler)handler).GetFeatureData(true);
            Assert.Equal(255, saved.ItemData[Set.OccupancyDaylight.Values].FeatureData.Rows[0][Set.OccupancyDaylight.ProlongTime]);

            var loaded = (OccupancyDaylightViewModelData)((IFileDataHandler)Handler(out _)).SetFeatureData(saved, true, true);
            Assert.True(loaded.ProlongTimeInfinite);
            Assert.Equal(150, loaded.ProlongTime.Value);
        }
    }
}
