using FeatureGenerics.DataHandler;
using FeatureComBox;
using Xunit;

namespace EVDARIA.Tests.FeatureComBox
{
    /// <summary>
    /// The ComBox bank (11) is bank 0 / sub 11 to the stand-in, which never writes bank 0, and the read's row layout is hidden (ConfigValues.mq(n)), so no device job runs here.
    /// </summary>
    public class FeatureComBoxTests
    {
        private static readonly global::FeatureComBox.FeatureComBox Plugin = new global::FeatureComBox.FeatureComBox();

        [Fact]
        public void PluginServesTheFeatureAndItsSavedSettingsLoadBack()
        {
            Assert.Equal(global::Utility.FeatureSet.ComBox.FeatureId, Plugin.FeatureId);
            var model = (ComBoxViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(null, model);
            model.IntelligentLuminaire.Value = 1;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            Assert.NotEmpty(data.ItemData);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1));
            var loaded = (ComBoxViewModelData)loader.SetFeatureData(data, true, true);
            Assert.Equal(1, loaded.IntelligentLuminaire.Value);
        }
    }
}
