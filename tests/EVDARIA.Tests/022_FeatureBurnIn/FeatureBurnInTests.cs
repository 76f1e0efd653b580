using EVDARIA.Tests.FeatureAlo;
using FeatureBurnIn;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureBurnIn
{
    /// <summary>
    /// Bank and locations are hidden values (ProtocolConstants.Value(n) passes through as n: bank 9 = bank 0 /
    /// sub 9 to the stand-in, which never writes bank 0), so the device job is the read. The script queues its
    /// reads as ReadWriteStatus.Operational, which 005 maps to Write (asked to be Read), so they end as
    /// FeatureWritten; SimulatedDaliBus.Run listens to both.
    /// </summary>
    [Collection("CommunicationManager")]
    public class FeatureBurnInTests
    {
        private static readonly global::FeatureBurnIn.FeatureBurnIn Plugin = new global::FeatureBurnIn.FeatureBurnIn();

        [Fact]
        public void ReadsBurnInStateLevelAndTimeFromTheDevice()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"9\" data=\"0F 00 14 00 00 01 00 00 00 00 02 03 00\" />"))
            {
                var model = (BurnInViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("BurnInScriptId", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var enabled = global::Utility.FeatureSet.BurnIn.BurnInEnabled;
                Assert.Equal("+" + enabled, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                // An enabled burn-in reads its four items next.
                var items = bus.Run(handler.Script, () => handler.HandleFeatureDataReceived(enabled), 4);
                items.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));

                var device = (BurnInViewModelData)handler.TempModel;
                Assert.True(device.FeatureEnabled);
                Assert.Equal(20, device.BurnInLevel.Value);
                Assert.Equal(13 * 2 + 3, device.BurnInTime.Value);
            }
        }

        [Fact]
        public void ABurnInLevelFromTheSliderRangeIsQueuedForWriting()
        {
            using (var bus = new SimulatedDaliBus(""))
            {
                var model = (BurnInViewModel)Plugin.GetViewModel(1);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("BurnInScriptId", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                model.BurnInLevel.Max = 254; // the level slider runs from 229 to 254
                model.BurnInLevel.Value = 250;

                var written = bus.Run(handler.Script, handler.WriteConfiguration, 2);
                Assert.Contains(global::Utility.FeatureSet.BurnIn.BurnInLevel, written.ConvertAll(n => n.Substring(1)));
            }
        }

        [Fact]
        public void SavedBurnInLoadsBack()
        {
            var model = (BurnInViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(null, model);
            model.FeatureEnabled = true;
            model.BurnInTime.Value = model.BurnInTime.Max;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            Assert.Equal(5, data.ItemData.Count);
            var loaded = (BurnInViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.True(loaded.FeatureEnabled);
            Assert.Equal(model.BurnInTime.Max, loaded.BurnInTime.Value);
        }
    }
}
