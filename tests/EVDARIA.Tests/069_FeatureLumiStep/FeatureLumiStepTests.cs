using System;
using System.Threading;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureLumiStep;
using Xunit;
using Set = Utility.FeatureSet;

namespace EVDARIA.Tests.FeatureLumiStep
{
    [Collection("CommunicationManager")]
    public class FeatureLumiStepTests
    {
        private static readonly global::FeatureLumiStep.FeatureLumiStep Plugin = new global::FeatureLumiStep.FeatureLumiStep();

        [Fact]
        public void TheDeviceMinimumDimLevelBoundsTheDimLevel()
        {
            var model = (LumiStepViewModelData)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(new global::DeviceLayerInterface.DeviceProperties { MinimumDimLevel = 20 }, model, null);
            Assert.Equal(20, model.DimLevel.Min);
        }

        [Fact]
        public void TheSceneReadStopsAtItsHiddenEmptyReadLength()
        {
            // The scene count is read from bank oo(8) at oo(15), oo(0) bytes, and taken from byte oo(1)
            // (AddressConstants, hidden): as keys an empty read, so the scenes are never reported.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"8\" data=\"1F 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 02 00\" />"))
            {
                var model = (LumiStepViewModelData)Plugin.GetViewModel(1);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript(Set.LumiStep.ScriptIdForLumiStepV1, bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();
                var reported = 0;
                EventHandler<FeatureEventArgs> onDone = (s, e) => Interlocked.Increment(ref reported);
                handler.Script.FeatureReceived += onDone;

                handler.ReadConfiguration();
                Thread.Sleep(2000);
                Assert.Equal(0, reported);
                Assert.Contains(Set.LumiStep.Scenes, handler.FeaturesPending);
            }
        }

        [Fact]
        public void SavedScheduleLoadsBack()
        {
            var model = (LumiStepViewModelData)Plugin.GetViewModel(1);
            model.FeatureEnabled = true;
            model.DimPeriod.Value = 5;
            model.DimLevel.Value = 40;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (LumiStepViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.True(loaded.FeatureEnabled);
            Assert.Equal(new[] { 5, 40 }, new[] { loaded.DimPeriod.Value, loaded.DimLevel.Value });

            // A device without an enabled state saves no enabled item, and its file still loads back.
            model.HasEnabled = false;
            var withoutEnabled = Plugin.GetViewModel(1);
            withoutEnabled.HasEnabled = false;
            data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            loaded = (LumiStepViewModelData)((IFileDataHandler)Plugin.GetDataHandler(withoutEnabled)).SetFeatureData(data, true, true);
            Assert.Equal(new[] { 5, 40 }, new[] { loaded.DimPeriod.Value, loaded.DimLevel.Value });
        }
    }
}
