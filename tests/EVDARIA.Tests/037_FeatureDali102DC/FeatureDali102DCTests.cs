using FeatureGenerics.DataHandler;
using FeatureDali102DC;
using Xunit;

namespace EVDARIA.Tests.FeatureDali102DC
{
    /// <summary>
    /// The channel reads index replies through hidden values (ConfigKeyResolver.nf(n): rows of length 0), so no device job runs here.
    /// </summary>
    public class FeatureDali102DCTests
    {
        private static readonly global::FeatureDali102DC.FeatureDali102DC Plugin = new global::FeatureDali102DC.FeatureDali102DC();

        [Fact]
        public void PluginServesTheFeatureAndItsSavedSettingsLoadBack()
        {
            Assert.Equal(global::Utility.FeatureSet.Dali102DC.FeatureId, Plugin.FeatureId);
            var model = (Dali102DCViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(null, model);
            model.PowerOnLevel_2.Value = 150;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            Assert.NotEmpty(data.ItemData);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1));
            var loaded = (Dali102DCViewModelData)loader.SetFeatureData(data, true, true);
            Assert.Equal(150, loaded.PowerOnLevel_2.Value);
        }
    }
}
