using System.Linq;
using System.Threading;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureMtpIndoor.Lite;
using FeatureMtpIndoor.NtcOnLedSet;
using FeatureMtpIndoor.Outdoor;
using Xunit;
using Set = Utility.FeatureSet;

namespace EVDARIA.Tests.FeatureMtpIndoor
{
    /// <summary>The other plug-ins of the folder: MtpLite, MtpOutdoor and NtcOnLedSet.</summary>
    [Collection("CommunicationManager")]
    public class FeatureMtpVariantsTests
    {
        private static FeatureDataHandlerBase Handler(global::FeatureGenerics.Interfaces.IFeaturePlugin plugin, FeatureViewModel model, string scriptId, SimulatedDaliBus bus)
        {
            var handler = plugin.GetDataHandler(model, null);
            handler.Script = plugin.GetScript(scriptId, bus.Manager);
            handler.ReadNode = handler.WriteNode = bus.Node;
            handler.TempModel = (FeatureViewModel)model.Clone();
            return handler;
        }

        [Fact]
        public void LiteReadsAndWritesTheEnabledFlagAndLoadsItBack()
        {
            var plugin = new global::FeatureMtpIndoor.FeatureMtpLite();
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xCF\" sub=\"0x06\" data=\"11 00 FF 00 00 00 00 00 00 00 00 00 00 00 00 00 00 01\" />"))
            {
                var model = (MTPLiteViewModel)plugin.GetViewModel(1, null, null);
                plugin.InitializeViewModel(new global::DeviceLayerInterface.DeviceProperties(), model);
                var handler = Handler(plugin, model, "sy31404", bus);

                Assert.Equal("+" + Set.MtpLite.Enabled, Assert.Single(bus.Run(handler.Script, handler.ReadEnabled, 1)));
                handler.HandleFeatureDataReceived(Set.MtpLite.Enabled);
                Assert.True(handler.TempModel.FeatureEnabled);

                model.FeatureEnabled = false;
                Assert.Equal("+" + Set.MtpLite.Enabled, Assert.Single(bus.Run(handler.Script, handler.WriteEnabled, 1)));
                Assert.Equal(new byte[] { 0 }, bus.Read(0xCF06, 0x11, 1));

                model.FeatureEnabled = true;
                var data = ((IFileDataHandler)handler).GetFeatureData(true);
                Assert.True(((IFileDataHandler)plugin.GetDataHandler(plugin.GetViewModel(1, null, null), null)).SetFeatureData(data, true, true).FeatureEnabled);
            }
        }

        [Fact]
        public void OutdoorWritesTheEnabledFlagButItsReadAndSaveStopAtHiddenValues()
        {
            // Write statuses are ConstantTable.tb(1), read statuses tb(3): as keys Read and Reset, so a
            // write is reported as received. The read replies fill rows of tb(0) cells at index tb(2):
            // as keys the enabled row throws, so nothing is reported and the table stays empty. The
            // schedule limits are hidden (as keys inverted or closed), so the model is never valid and
            // saving yields no items. (With HasLedLightEngines the limits change and the schedule
            // correction recurses without end, so the test leaves it unset.)
            var plugin = new global::FeatureMtpIndoor.FeatureMtpOutdoor();
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xCB\" sub=\"0x6A\" data=\"22 00 FF 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 01 32 28 50 00 00 01 00 00\" />"))
            {
                var model = (MTPOutdoorViewModel)plugin.GetViewModel(1, null, null);
                plugin.InitializeViewModel(new global::DeviceLayerInterface.DeviceProperties { MtpEnabled = true }, model);
                Assert.True(model.FeatureEnabled);
                var handler = Handler(plugin, model, "sy31420", bus);

                model.FeatureEnabled = false;
                Assert.Equal("+" + Set.MtpOutdoor.Enabled, Assert.Single(bus.Run(handler.Script, handler.WriteEnabled, 1)));
                Assert.Equal(new byte[] { 0 }, bus.Read(0xCB6A, 0x1A, 1));

                handler.ReadEnabled();
                Thread.Sleep(1000);
                Assert.Empty(handler.Script.GetData(Set.MtpOutdoor.Enabled).Rows);

                Assert.False(model.IsValid);
                var data = ((IFileDataHandler)handler).GetFeatureData(true);
                Assert.Empty(data.ItemData);
                Assert.Null(((IFileDataHandler)plugin.GetDataHandler(plugin.GetViewModel(1, null, null), null)).SetFeatureData(data, true, true));
            }
        }

        [Fact]
        public void OutdoorCorrectionEndsWhenTheLimitsLeaveNoRoomForTheGap()
        {
            // With LED light engines the extended resistance is selected; as keys its limits put the
            // start at its minimum and the stop at its maximum still short of the minimum distance,
            // so shifting either point is clipped back and the correction must stop there.
            var plugin = new global::FeatureMtpIndoor.FeatureMtpOutdoor();
            var model = (MTPOutdoorViewModel)plugin.GetViewModel(1, null, null);
            plugin.InitializeViewModel(new global::DeviceLayerInterface.DeviceProperties { MtpEnabled = true, HasLedLightEngines = true }, model);

            model.ValidateAndCorrect();
            Assert.Equal(new[] { model.Schedule.TempStartDim.Min, model.Schedule.TempStopDim.Max }, new[] { model.Schedule.TempStartDim.Value, model.Schedule.TempStopDim.Value });
        }

        [Fact]
        public void NtcOnLedSetTakesTheResistorRangeReadsThePointsButCannotSave()
        {
            // Runs on the indoor script and handler (see ReadsTheTemperaturePointsFromTheDevice): the
            // points are read; the dim-level write queued after a write of the points stops at a hidden
            // array size (ConstantTable.tb(0)), on the caller's or the bus thread depending on timing. Beta and resistance keep the indoor defaults (hidden tb(23), tb(24)) outside
            // this feature's 0..0 limits, so the model is never valid and saving yields no items.
            var plugin = new global::FeatureMtpIndoor.FeatureNtcOnLedSet();
            var bank = Enumerable.Repeat("00", 40).ToArray();
            bank[0] = "27"; bank[9] = "50"; bank[34] = "5A";
            var banks = "<Bank number=\"0\" sub=\"31\" data=\"" + string.Join(" ", bank) + "\" />";
            var model = (NtcOnLedSetViewModel)plugin.GetViewModel(1, null, null);
            plugin.InitializeViewModel(new global::DeviceLayerInterface.DeviceProperties { LedSetMinResistorValue = 60, LedSetMaxResistorValue = 200, DimStartStopDelta = 5 }, model);
            Assert.Equal(new[] { 60, 200, 200, 60, 5 }, new[] { model.Schedule.RStartDim.Min, model.Schedule.RStartDim.Max, model.Schedule.RStartDim.Value, model.Schedule.RStopDim.Value, model.MinValueDistance.Value });

            using (var bus = new SimulatedDaliBus(banks))
            {
                var handler = Handler(plugin, model, "sy31465", bus);
                Assert.Equal("+" + Set.MtpIndoor.TempValues, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(Set.MtpIndoor.TempValues);
                var read = ((NtcOnLedSetViewModelData)handler.TempModel).Schedule;
                Assert.Equal(new[] { 80, 90 }, new[] { read.RStartDim.Value, read.RStopDim.Value });
            }

            model.Validate();
            Assert.Equal(new[] { false, false, true }, new[] { model.BetaValue.IsValid, model.ResistanceValue.IsValid, model.MinValueDistance.IsValid });
            Assert.Empty(((IFileDataHandler)plugin.GetDataHandler(model, null)).GetFeatureData(true).ItemData);
        }
    }
}
