using EVDARIA.Tests.FeatureAlo;
using FeatureDtlUnlock;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureDtlUnlock
{
    [Collection("CommunicationManager")]
    public class FeatureDtlUnlockTests
    {
        private static readonly global::FeatureDtlUnlock.FeatureDtlUnlock Plugin = new global::FeatureDtlUnlock.FeatureDtlUnlock();

        [Fact]
        public void ReadsUnlockCommandAndLockBitAndWritesTheCommand()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x87\" sub=\"0\" data=\"0F 00 FF 00 05 03 00\" />"))
            {
                var model = (DtlUnlockViewModelData)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("DtlUnlock", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 1);
                Assert.StartsWith("+", Assert.Single(read));
                handler.HandleFeatureDataReceived(global::Utility.FeatureSet.DtlUnlock.Values);
                var device = (DtlUnlockViewModelData)handler.TempModel;
                Assert.Equal(5, device.UnlockCommandValue.Value);
                Assert.Equal(1, device.LockStatusValue.Value); // only bit 0 of 0x03

                model.UnlockCommandValue.Value = 0;
                Assert.StartsWith("+", Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal(new byte[] { 0, 3 }, bus.Read(0x8700, 4, 2));
            }
        }

        [Fact]
        public void EnabledUnlockCommandWarnsOnlyWhileTheDeviceIsLocked()
        {
            foreach (var lockByte in new[] { "00", "01" })
            {
                using (var bus = new SimulatedDaliBus("<Bank number=\"0x87\" sub=\"0\" data=\"0F 00 FF 00 01 " + lockByte + " 00\" />"))
                {
                    var model = (DtlUnlockViewModelData)Plugin.GetViewModel(1);
                    Plugin.InitializeViewModel(null, model);
                    var handler = Plugin.GetDataHandler(model);
                    handler.Script = Plugin.GetScript("DtlUnlock", bus.Manager);
                    handler.ReadNode = bus.Node;
                    handler.TempModel = (FeatureViewModel)model.Clone();

                    Assert.StartsWith("+", Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                    handler.HandleFeatureDataReceived(global::Utility.FeatureSet.DtlUnlock.Values);
                    var device = (DtlUnlockViewModelData)handler.TempModel;
                    device.ValidateAndCorrect();
                    Assert.Equal(lockByte == "00", device.UnlockCommandValue.IsValid);
                }
            }
        }

        [Fact]
        public void OtherScriptIdGivesNoScript()
        {
            Assert.Null(Plugin.GetScript("DtlLock", null));
        }

        [Fact]
        public void SavedUnlockCommandLoadsBack()
        {
            var model = (DtlUnlockViewModelData)Plugin.GetViewModel(1);
            model.UnlockCommandValue.Value = 1;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (DtlUnlockViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(1, loaded.UnlockCommandValue.Value);
        }
    }
}
