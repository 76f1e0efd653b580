using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureStepDimming;
using Xunit;

namespace EVDARIA.Tests.FeatureStepDimming
{
    [Collection("CommunicationManager")]
    public class FeatureStepDimmingTests
    {
        private static readonly global::FeatureStepDimming.FeatureStepDimming Plugin = new global::FeatureStepDimming.FeatureStepDimming();

        [Fact]
        public void SavedStepDimmingSettingsLoadBack()
        {
            var model = (StepDimmingViewModelData)Plugin.GetViewModel(1);
            model.Mode.Value = 1;
            model.BiLevelActiveDimLevel.Value = 45;
            model.TriLevelLine2ActiveDimLevel.Value = 70;
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (StepDimmingViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(1, loaded.Mode.Value);
            Assert.Equal(45, loaded.BiLevelActiveDimLevel.Value);
            Assert.Equal(30, loaded.TriLevelLine1ActiveDimLevel.Value);
            Assert.Equal(70, loaded.TriLevelLine2ActiveDimLevel.Value);
        }

        [Fact]
        public void AnEnabledReadOnItsOwnGivesTheDevicesEnabledState()
        {
            // The bank and location are hidden values (ConstantProvider.lq(n) passes n through): the enabled
            // flag is read from bank 4 (bank 0 / sub 4 to the stand-in) location 3.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"4\" data=\"0F 00 FF 00 00 00 00 00 00 00\" />"))
            {
                var model = Plugin.GetViewModel(1);
                model.HasEnabled = true;
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("FSD", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                Assert.Equal("+" + global::Utility.FeatureSet.StepDimming.Enabled, Assert.Single(bus.Run(handler.Script, handler.ReadEnabled, 1)));
                handler.HandleFeatureDataReceived(global::Utility.FeatureSet.StepDimming.Enabled);
                Assert.False(handler.TempModel.FeatureEnabled);
            }
        }
    }
}
