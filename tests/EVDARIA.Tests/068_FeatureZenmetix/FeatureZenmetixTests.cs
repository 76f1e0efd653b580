using System;
using System.Threading;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureZenmetix;
using Xunit;
using Set = Utility.FeatureSet;

namespace EVDARIA.Tests.FeatureZenmetix
{
    [Collection("CommunicationManager")]
    public class FeatureZenmetixTests
    {
        private static readonly global::FeatureZenmetix.FeatureZenmetix Plugin = new global::FeatureZenmetix.FeatureZenmetix();

        [Fact]
        public void TheDeviceReadStopsAtTheModeWhoseHiddenReadLengthIsEmpty()
        {
            // Every item sits in bank pd(11) (ColumnIndexer, hidden). The mode, read first, asks for
            // pd(0) bytes and takes byte pd(1) of the reply: as keys an empty read, so the mode never
            // completes and the items queued behind it are never read.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"11\" data=\"0F 00 00 00 00 01 02 05 01 03 00 00 00 00 00 00\" />"))
            {
                var model = (ZenmetixViewModelData)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("ScriptZenmetix", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();
                var reported = 0;
                EventHandler<FeatureEventArgs> onDone = (s, e) => Interlocked.Increment(ref reported);
                handler.Script.FeatureReceived += onDone;
                handler.Script.FeatureWritten += onDone;

                handler.ReadConfiguration();
                Thread.Sleep(2000);
                Assert.Equal(0, reported);
                Assert.Equal(9, handler.FeaturesPending.Count);
            }
        }

        [Fact]
        public void SavedSettingsLoadBack()
        {
            var model = (ZenmetixViewModelData)Plugin.GetViewModel(1);
            model.FeatureEnabled = true;
            model.Mode.Value = 1;
            model.ActiveDimLevel.Value = model.ActiveDimLevel.Max;
            model.EnableOutputOff.Value = true;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (ZenmetixViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.True(loaded.FeatureEnabled);
            Assert.Equal(new[] { 1, model.ActiveDimLevel.Max }, new[] { loaded.Mode.Value, loaded.ActiveDimLevel.Value });
            Assert.True(loaded.EnableOutputOff.Value);
        }

        [Fact]
        public void SettingsSavedWithoutAnEnabledFlagLoadBack()
        {
            var model = (ZenmetixViewModelData)Plugin.GetViewModel(1);
            model.HasEnabled = false;
            model.Mode.Value = 1;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (ZenmetixViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.NotNull(loaded);
            Assert.Equal(1, loaded.Mode.Value);
        }
    }
}
