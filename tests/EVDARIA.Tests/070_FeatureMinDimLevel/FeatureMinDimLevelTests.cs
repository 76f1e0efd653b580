using FeatureGenerics.DataHandler;
using FeatureMinDimLevel;
using Xunit;

namespace EVDARIA.Tests.FeatureMinDimLevel
{
    public class FeatureMinDimLevelTests
    {
        private static readonly global::FeatureMinDimLevel.FeatureMinDimLevel Plugin = new global::FeatureMinDimLevel.FeatureMinDimLevel();

        // The scripts' banks, addresses and byte counts are hidden numbers (EncodedConstants passes through), so the
        // device read/write cannot run on the simulated bus; the plug-in, initialisation and save/load are tested.
        [Fact]
        public void DeviceMinimumBecomesTheLowerLimitAndSavedValueLoadsBack()
        {
            var model = (MinDimLevelViewModelData)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(new global::DeviceLayerInterface.DeviceProperties { MinimumDimLevel = 10 }, model);
            Assert.True(model.HadDeviceParameter);
            Assert.Equal(10, model.MinDimLevelValue.Min);
            Assert.Equal("MinDimLevelConfigScript", Plugin.GetScript(global::Utility.FeatureSet.MinDimLevel.ScriptNames.WriteMinDimLevel, null).GetType().Name);

            model.MinDimLevelValue.Value = 40;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (MinDimLevelViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(40, loaded.MinDimLevelValue.Value);
        }
    }
}
