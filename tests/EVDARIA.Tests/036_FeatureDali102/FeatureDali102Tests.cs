using FeatureGenerics.DataHandler;
using FeatureDali102;
using Xunit;

namespace EVDARIA.Tests.FeatureDali102
{
    /// <summary>
    /// The DALI 102 bank layout is read through hidden values; this covers the plug-in and the save/load job.
    /// </summary>
    public class FeatureDali102Tests
    {
        private static readonly global::FeatureDali102.FeatureDali102 Plugin = new global::FeatureDali102.FeatureDali102();

        [Fact]
        public void PluginServesTheFeatureAndItsSavedSettingsLoadBack()
        {
            Assert.Equal(global::Utility.FeatureSet.Dali102.FeatureId, Plugin.FeatureId);
            var model = (Dali102ViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(null, model);
            model.PowerOnLevel.Value = 200;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            Assert.NotEmpty(data.ItemData);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1));
            var loaded = (Dali102ViewModelData)loader.SetFeatureData(data, true, true);
            Assert.Equal(200, loaded.PowerOnLevel.Value);
        }
    }
}
