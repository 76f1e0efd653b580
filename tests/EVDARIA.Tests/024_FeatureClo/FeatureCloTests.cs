using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureClo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureClo
{
    [Collection("CommunicationManager")]
    public class FeatureCloTests
    {
        private static readonly global::FeatureClo.FeatureClo Plugin = new global::FeatureClo.FeatureClo();

        // CloMemoryScript: bank 0xCB6E, enabled flag at 3, 16 (time step, dim level) pairs from 4.
        private static string Bank(params byte[] pairs)
        {
            var data = new byte[40];
            data[0] = 0x27;
            data[2] = 0xFF;
            data[3] = 1;
            for (var i = 0; i < 32; i++) data[4 + i] = pairs[i < pairs.Length ? i : pairs.Length - 2 + i % 2];
            return "<Bank number=\"0xCB\" sub=\"0x6E\" data=\"" + string.Join(" ", data.Select(b => b.ToString("X2"))) + "\" />";
        }

        [Fact]
        public void ReadsTheScheduleAndWritesAChangedDimLevelBack()
        {
            using (var bus = new SimulatedDaliBus(Bank(0, 100, 1, 80)))
            {
                var model = (CLOViewModel)Plugin.GetViewModel(1, null, null);
                var handler = Plugin.GetDataHandler(model, null);
                // The script ids are the code's placeholders.
                handler.Script = Plugin.GetScript("<memory script id>", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, () => { handler.ReadEnabled(); handler.ReadConfiguration(); }, 2);
                Assert.Equal(new[] { "+Enabled", "+Values" }, read.ToArray());
                read.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));
                var device = (CLOViewModelData)handler.TempModel;
                Assert.True(device.FeatureEnabled);
                // padded repeats of the last scene are dropped; hours = step count x StepValue (15)
                Assert.Equal(new[] { 0, 15 }, device.Schedule.Parameters.Select(s => s.WorkingHours.Value).ToArray());
                Assert.Equal(new[] { 100, 80 }, device.Schedule.Parameters.Select(s => s.DimLevel.Value).ToArray());

                model.Schedule.Parameters = device.Schedule.Parameters;
                model.Schedule.Parameters[1].DimLevel.Value = 70;
                Assert.Equal("+Values", Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                var written = bus.Read(0xCB6E, 4, 6);
                Assert.Equal(new byte[] { 0, 100, 1, 70, 1, 70 }, written); // time, level pairs; padded with the last scene
            }
        }

        [Fact]
        public void SavedScheduleLoadsBackAndAMissingItemLoadsNothing()
        {
            var model = (CLOViewModel)Plugin.GetViewModel(1, null, null);
            var scene = new CLOScene(model.StepValue, model.MaxBurningHours, model.MaxDimLevel);
            scene.WorkingHours.Value = 15;
            scene.DimLevel.Value = 90;
            model.Schedule.Parameters.Add(scene);
            model.FeatureEnabled = true;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model, null)).GetFeatureData(true);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1, null, null), null);
            var loaded = (CLOViewModelData)loader.SetFeatureData(data, true, true);
            Assert.True(loaded.FeatureEnabled);
            var back = Assert.Single(loaded.Schedule.Parameters);
            Assert.Equal(15, back.WorkingHours.Value);
            Assert.Equal(90, back.DimLevel.Value);
            data.ItemData.Remove(global::Utility.FeatureSet.Clo.Values);
            Assert.Null(loader.SetFeatureData(data, true, true));
        }
        [Fact]
        public void CloLiteReadsItsScheduleAsMaximumHoursAndInitialLevel()
        {
            // CloNetworkScript: bank 0x6404, enabled at 4, 17 bytes from 5 (byte 0, then 8 time/level pairs).
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x64\" sub=\"0x04\" data=\"1F 00 FF 00 01 00 00 50 40 64 40 64 40 64 40 64 40 64 40 64 40 64 00 00\" />"))
            {
                var lite = new FeatureCloLite();
                var model = (CloLiteViewModel)lite.GetViewModel(1, null, null);
                var handler = lite.GetDataHandler(model, null);
                handler.Script = lite.GetScript("<lite script id>", bus.Manager);
                handler.ReadNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, () => { handler.ReadEnabled(); handler.ReadConfiguration(); }, 2);
                Assert.Equal(new[] { "+Enabled", "+Values" }, read.ToArray());
                read.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));
                var device = (CloLiteViewModelData)handler.TempModel;
                Assert.True(device.FeatureEnabled);
                Assert.Equal(64000, device.MaximumWorkingHours.Value); // 64 steps of 1000 h
                Assert.Equal(80, device.InitialPowerLevel.Value);
            }
        }
    }
}
