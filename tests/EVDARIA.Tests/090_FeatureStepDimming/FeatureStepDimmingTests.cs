using FeatureGenerics.DataHandler;
using FeatureStepDimming;
using Xunit;

namespace EVDARIA.Tests.FeatureStepDimming
{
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
    }
}
