using System;
using System.Collections.Generic;
using System.Threading;
using FeatureGenerics.Scripts;
using EVDARIA.Tests.FeatureAlo;
using FeatureCorridor;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureCorridor
{
    /// <summary>
    /// The scripts' value limits are hidden values (IntLookup.oa(n) passes through: levels 1..4, times
    /// 1..5 or 1..8); the values used stay inside them.
    /// </summary>
    [Collection("CommunicationManager")]
    public class FeatureCorridorTests
    {
        private static readonly global::FeatureCorridor.FeatureCorridor Plugin = new global::FeatureCorridor.FeatureCorridor();

        private static FeatureDataHandlerBase Handler(SimulatedDaliBus bus, CorridorViewModel model)
        {
            var handler = Plugin.GetDataHandler(model);
            handler.Script = Plugin.GetScript("CorridorModeFeature", bus.Manager);
            handler.ReadNode = handler.WriteNode = bus.Node;
            handler.TempModel = (FeatureViewModel)model.Clone();
            return handler;
        }

        [Fact]
        public void ReadsCorridorModeAndWritesChangedValuesBack()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x64\" sub=\"6\" data=\"0F 00 FF 00 03 01 02 FF 04 06 01 00\" />"))
            {
                Assert.Equal(global::Utility.FeatureSet.CorridorMode.FeatureId, Plugin.FeatureId);
                var model = (CorridorViewModel)Plugin.GetViewModel(4);
                Plugin.InitializeViewModel(null, model);
                model.HasFadeDelayTime = true;
                var handler = Handler(bus, model);

                // The value reads are queued as ReadWriteable (= Reset in 005) and so end in FeatureReset.
                var read = new List<string>();
                EventHandler<FeatureEventArgs> onReset = (s, e) => { lock (read) read.Add((e.Result ? "+" : "-") + e.FeatureName); };
                handler.Script.FeatureReset += onReset;
                read.AddRange(bus.Run(handler.Script, () => { handler.ReadEnabled(); handler.ReadConfiguration(); }, 2));
                for (int i = 0; i < 100 && read.Count < 7; i++) Thread.Sleep(50);
                handler.Script.FeatureReset -= onReset;
                Assert.Equal(7, read.Count);
                Assert.All(read, n => Assert.StartsWith("+", n));
                read.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));
                var device = (CorridorViewModelData)handler.TempModel;
                Assert.True(device.FeatureEnabled);
                Assert.Equal(new[] { 3, 1, 2, 4, 6 }, new[] { device.NormalLevel.Value, device.BackGroundLevel.Value, device.FadeTime.Value, device.ActivationTime.Value, device.FadeDelayTime.Value });
                Assert.True(device.ProlongTimeInfinite);

                model.Copy(device);
                model.NormalLevel.Value = 4;
                model.ProlongTime.Value = 5;
                model.ProlongTimeInfinite = false;
                Assert.All(bus.Run(handler.Script, handler.WriteConfiguration, 6), n => Assert.StartsWith("+", n));
                Assert.Equal(new byte[] { 4, 1, 2, 5, 4, 6 }, bus.Read(0x6406, 4, 6));
            }
        }

        [Fact]
        public void SavedCorridorLoadsBackAndInfiniteProlongSurvives()
        {
            var model = (CorridorViewModel)Plugin.GetViewModel(4);
            model.FeatureEnabled = true;
            model.NormalLevel.Value = 3;
            model.ProlongTimeInfinite = true;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            Assert.Equal(255, (int)data.ItemData["ProlongTime"].FeatureData.Rows[0][0]);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(4));
            var loaded = (CorridorViewModelData)loader.SetFeatureData(data, true, true);
            Assert.True(loaded.FeatureEnabled);
            Assert.True(loaded.ProlongTimeInfinite);
            Assert.Equal(3, loaded.NormalLevel.Value);
            data.ItemData.Remove("FadeTime");
            Assert.Null(loader.SetFeatureData(data, true, true));
        }

        [Fact]
        public void ScriptRejectsALevelOutsideItsRangeBeforeQueueing()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x64\" sub=\"6\" data=\"0F 00 FF 00 03 01 02 FF 04 06 01 00\" />"))
            {
                var model = (CorridorViewModel)Plugin.GetViewModel(4);
                model.NormalLevel.Value = 0;
                var handler = Handler(bus, model);
                Assert.Throws<System.ArgumentException>(() => handler.WriteConfiguration());
            }
        }
    }
}
