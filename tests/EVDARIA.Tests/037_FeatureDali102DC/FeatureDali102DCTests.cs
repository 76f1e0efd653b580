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
            // The level limits are hidden values (ConfigKeyResolver.nf(n) passes through); with them the
            // corrector keeps moving levels on a live model, so the model is not subscribed here.
            model.UnsubscribeEvents();
            model.Validate();
            // Some defaults lie outside limits that are hidden values (pass-through keys): bring those to their minimum.
            foreach (var p in model.Parameters.Values)
            {
                if (!p.IsValid && p is FeatureGenerics.ViewModel.Parameter<byte> b) b.Value = b.Min;
            }
            model.PowerOnLevel_2.Value = model.PowerOnLevel_2.Max;
            model.Validate();
            Assert.True(model.IsValid);
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            Assert.NotEmpty(data.ItemData);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1));
            var loaded = (Dali102DCViewModelData)loader.SetFeatureData(data, true, true);
            Assert.Equal(model.PowerOnLevel_2.Max, loaded.PowerOnLevel_2.Value);
        }
    }
}
