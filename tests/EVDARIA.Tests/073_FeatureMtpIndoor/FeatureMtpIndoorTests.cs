using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureMtpIndoor;
using Xunit;
using Set = Utility.FeatureSet;

namespace EVDARIA.Tests.FeatureMtpIndoor
{
    [Collection("CommunicationManager")]
    public class FeatureMtpIndoorTests
    {
        private static readonly global::FeatureMtpIndoor.FeatureMtpIndoor Plugin = new global::FeatureMtpIndoor.FeatureMtpIndoor();

        private static MTPIndoorViewModel NewModel(global::DeviceLayerInterface.DeviceProperties properties = null)
        {
            var model = (MTPIndoorViewModel)Plugin.GetViewModel(1, null, null);
            Plugin.InitializeViewModel(properties ?? new global::DeviceLayerInterface.DeviceProperties(), model);
            return model;
        }

        [Fact]
        public void TheDevicePropertiesSetTheTurnOffPointAndTheDimLevelLimit()
        {
            var model = NewModel(new global::DeviceLayerInterface.DeviceProperties { ShutdownTemperatureMtpConfigurable = true, DimStartStopDelta = 7, MinimumDimLevel = 25 });
            Assert.True(model.HasTurnOffPoint.Value);
            Assert.Equal(new[] { 7, 25 }, new[] { model.MinValueDistance.Value, model.Schedule.DimLevel.Min });
        }

        [Fact]
        public void ReadsTheTemperaturePointsFromTheDevice()
        {
            // Script id, bank and offsets are hidden (ResourceLookup.sy, ConstantTable.tb): as keys the
            // points are read from bank 31 at 7 (start), 32 (stop) and 22 (switch-off), each the sum of
            // bytes tb(0) and tb(2) of its 3-byte reply. The dim level read after them asks for tb(0) bytes
            // and takes byte tb(2): as keys an empty read, so it never completes and stalls the script's
            // queue (a write queued after it never goes out).
            var bank = Enumerable.Repeat("00", 40).ToArray();
            bank[0] = "27"; bank[9] = "50"; bank[34] = "5A"; bank[24] = "64";
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"31\" data=\"" + string.Join(" ", bank) + "\" />"))
            {
                var model = NewModel(new global::DeviceLayerInterface.DeviceProperties { ShutdownTemperatureMtpConfigurable = true });
                var handler = Plugin.GetDataHandler(model, null);
                handler.Script = Plugin.GetScript("sy31465", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                Assert.Equal("+" + Set.MtpIndoor.TempValues, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(Set.MtpIndoor.TempValues);
                var read = ((MTPIndoorViewModelData)handler.TempModel).Schedule;
                Assert.Equal(new[] { 80, 90, 100 }, new[] { read.RStartDim.Value, read.RStopDim.Value, read.RTurnOff.Value });
            }
        }

        [Fact]
        public void SavedScheduleLoadsBack()
        {
            // The temperature points' limits come from the NTC resistance at hidden temperatures
            // (ConstantTable.aae; as keys they close to one value), so validation moves the points
            // into them: what loads back is the schedule as validated and saved.
            var model = NewModel();
            model.Schedule.RStartDim.Value = 80;
            model.Schedule.RStopDim.Value = 95;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model, null)).GetFeatureData(true);

            var loaded = (MTPIndoorViewModelData)((IFileDataHandler)Plugin.GetDataHandler(NewModel(), null)).SetFeatureData(data, true, true);
            var saved = data.ItemData[Set.MtpIndoor.Values].FeatureData.Rows[0];
            Assert.Equal(new[] { model.Schedule.RStartDim.Value, model.Schedule.RStopDim.Value, model.Schedule.DimLevel.Value },
                new[] { (int)saved["RStartDim"], (int)saved["RStopDim"], (int)saved["DimLevel"] });
            Assert.Equal(new[] { model.Schedule.RStartDim.Value, model.Schedule.RStopDim.Value, model.Schedule.DimLevel.Value },
                new[] { loaded.Schedule.RStartDim.Value, loaded.Schedule.RStopDim.Value, loaded.Schedule.DimLevel.Value });
        }
    }
}
