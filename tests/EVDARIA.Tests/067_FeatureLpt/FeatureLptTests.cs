using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureLpt;
using Xunit;

namespace EVDARIA.Tests.FeatureLpt
{
    [Collection("CommunicationManager")]
    public class FeatureLptTests
    {
        private static readonly global::FeatureLpt.FeatureLpt Plugin = new global::FeatureLpt.FeatureLpt();

        [Fact]
        public void ReadsTheTestStateFromTheDevice()
        {
            // Bank/location/length are hidden ConstantTable keys (pass-through: bank 4 = DTR1 0/DTR2 4, from 3, 5 bytes):
            // run state, test result, test id.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"4\" data=\"00 00 00 01 02 05 00 00\" />"))
            {
                var model = Plugin.GetViewModel(1);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("LookupString10828", bus.Manager);
                handler.ReadNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 1).Single();
                Assert.StartsWith("+", read);
                handler.HandleFeatureDataReceived(read.Substring(1));
                var device = (LptViewModelData)handler.TempModel;
                Assert.Equal((byte)LptConstants.ExecutionState.STOP, device.ExecutionState.Value);
                Assert.Equal((byte)LptConstants.TestResult.Successful, device.TestResult.Value);
                Assert.Equal(5, device.TestId.Value);
            }
        }

        [Fact]
        public void SavedSettingsLoadBack()
        {
            var model = (LptViewModelData)Plugin.GetViewModel(1);
            model.ExecutionState.Value = (byte)LptConstants.ExecutionState.STOP;
            model.TestId.Value = 3;
            var saved = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (LptViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(saved, true, true);
            Assert.Equal((byte)LptConstants.ExecutionState.STOP, loaded.ExecutionState.Value);
            Assert.Equal(3, loaded.TestId.Value);
        }
    }
}
