using EVDARIA.Tests.FeatureAlo;
using FeatureDtlLock;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureDtlLock
{
    [Collection("CommunicationManager")]
    public class FeatureDtlLockTests
    {
        private static readonly global::FeatureDtlLock.FeatureDtlLock Plugin = new global::FeatureDtlLock.FeatureDtlLock();

        [Fact]
        public void ReadsTheLockByteAndWritesItBack()
        {
            // The bank and offset are hidden values (ConstantTable.lj(n) passes through as n): bank 0/sub 4 (ushort 4),
            // offset 3. The stand-in never writes bank 0, so the write is checked as sent and acknowledged only.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"4\" data=\"0F 00 FF 01 00\" />"))
            {
                var model = (FeatureViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                model.HasEnabled = true;
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("DTLLockFeatureScriptFooValue", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, handler.ReadEnabled, 1);
                Assert.Equal("+" + global::Utility.FeatureSet.DtlLock.Enabled, Assert.Single(read));
                handler.HandleFeatureDataReceived(global::Utility.FeatureSet.DtlLock.Enabled);
                Assert.True(handler.TempModel.FeatureEnabled);

                model.FeatureEnabled = false;
                Assert.StartsWith("+", Assert.Single(bus.Run(handler.Script, handler.WriteEnabled, 1)));
            }
        }

        [Fact]
        public void SavedLockStateLoadsBack()
        {
            var model = (FeatureViewModel)Plugin.GetViewModel(1);
            model.HasEnabled = true;
            model.FeatureEnabled = true;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var target = (FeatureViewModel)Plugin.GetViewModel(1);
            target.HasEnabled = true;
            var loaded = ((IFileDataHandler)Plugin.GetDataHandler(target)).SetFeatureData(data, true, true);
            Assert.True(loaded.FeatureEnabled);
        }
    }
}
