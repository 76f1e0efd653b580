using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureTunableWhite;
using Xunit;
using Set = Utility.FeatureSet;

namespace EVDARIA.Tests.FeatureTunableWhite
{
    [Collection("CommunicationManager")]
    public class FeatureTunableWhiteTests
    {
        private static readonly global::FeatureTunableWhite.FeatureTunableWhite Plugin = new global::FeatureTunableWhite.FeatureTunableWhite();

        /// <summary>As SimulatedDaliBus.Run, also counting reset reports: the record read is queued under
        /// the hidden status qu(3), which as a key is ReadWriteStatus.Reset.</summary>
        private static List<string> Run(IFeatureScript script, Action start, int items)
        {
            var names = new List<string>();
            var done = new ManualResetEventSlim();
            EventHandler<FeatureEventArgs> onDone = (s, e) => { lock (names) { names.Add((e.Result ? "+" : "-") + e.FeatureName); if (names.Count == items) done.Set(); } };
            script.FeatureReceived += onDone;
            script.FeatureWritten += onDone;
            script.FeatureReset += onDone;
            start();
            Assert.True(done.Wait(10000), "items done: " + string.Join(", ", names));
            return names.OrderBy(n => n.Length).ToList();
        }

        [Fact]
        public void ViewModelTakesTheDevicePropertiesAndOffersOnlyTheOutputOptionsItSupports()
        {
            var model = (TunableWhiteWithoutDALI209ViewModel)Plugin.GetViewModel(0);
            Plugin.InitializeViewModel(new global::DeviceLayerInterface.DeviceProperties
            {
                CctMinimumAoc = 100, CctMaximumAoc = 700, CctLightOutputControlOptions = 1, FlexTuneProperties = 1
            }, model);

            Assert.Equal(Set.TunableWhite.FeatureId, Plugin.FeatureId);
            Assert.Equal(new[] { 100, 700 }, new int[] { model.CctMinimumAoc, model.CctMaximumAoc });
            Assert.Equal(1, model.FlexTuneProperties.Value);
            Assert.Equal(0, Assert.Single(model.LightOutputOverTcList).Key);
        }

        [Fact]
        public void ReadsTheCalibrationFromTheDeviceAndWritesItBack()
        {
            // Bank and offsets are hidden (CalibrationConstants.qu): as keys they give bank 110 from
            // offset 12 (record) and bank 111 from offset 12 (Tc offset).
            var record = Enumerable.Repeat("00", 120).ToArray();
            record[0] = "77"; record[12] = "01"; record[13] = "0B"; record[14] = "B8";
            var offsets = "0F 00 55 00 00 00 00 00 00 00 00 00 FF F6 00 00";
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"110\" data=\"" + string.Join(" ", record) + "\" />" +
                "<Bank number=\"0\" sub=\"111\" data=\"" + offsets + "\" />"))
            {
                var model = (TunableWhiteWithoutDALI209ViewModel)Plugin.GetViewModel(0);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("XXX_UPDATE_STATUS_SCRIPT_TO_DO_XXX", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var items = new[] { "+" + Set.TunableWhite.Values, "+" + Set.TunableWhite.TcOffsetValues };
                Assert.Equal(items, Run(handler.Script, handler.ReadConfiguration, 2));
                handler.HandleFeatureDataReceived(Set.TunableWhite.Values);
                handler.HandleFeatureDataReceived(Set.TunableWhite.TcOffsetValues);
                var read = (TunableWhiteWithoutDALI209ViewModelData)handler.TempModel;
                Assert.Equal(new[] { 1, 3000, -10 }, new int[] { read.ConfigurationMethod.Value, read.CoolX.Value, read.TcOffset.Value });
                Assert.Equal(21, read.DutyCycles.Parameters.Count);

                // The write goes out (unlock, write, lock) but, as a key, bank 110 is DALI bank 0,
                // which a device never lets be written: the device keeps its record.
                model.CoolX.Value = 3100;
                Assert.Equal(items, Run(handler.Script, handler.WriteConfiguration, 2));
                Assert.Equal(new byte[] { 0x01, 0x0B, 0xB8 }, bus.Read(110, 12, 3));
            }
        }

        [Fact]
        public void SavingStopsAtTheHiddenDefaultLimitsAndLoadingAtTheHiddenVersionRange()
        {
            var model = (TunableWhiteWithoutDALI209ViewModel)Plugin.GetViewModel(0);
            var handler = Plugin.GetDataHandler(model);
            string error = null;
            handler.ErrorMessage += (s, e) => error = e.Message;

            model.Validate();
            var data = ((IFileDataHandler)handler).GetFeatureData(true);
            Assert.False(model.IsValid);
            Assert.Empty(data.ItemData);
            Assert.NotNull(error);

            Assert.Null(((IFileDataHandler)handler).SetFeatureData(data, true, true));
        }
    }
}
