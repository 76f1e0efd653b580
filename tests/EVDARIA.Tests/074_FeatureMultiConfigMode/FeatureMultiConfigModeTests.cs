using FeatureGenerics.DataHandler;
using FeatureMultiConfigMode;
using Xunit;

namespace EVDARIA.Tests.FeatureMultiConfigMode
{
    public class FeatureMultiConfigModeTests
    {
        [Fact]
        public void SavedConfigurationModeLoadsBack()
        {
            var plugin = new global::FeatureMultiConfigMode.FeatureMultiConfigMode();
            var model = (MultiConfigModeViewModelData)plugin.GetViewModel(1);
            model.ConfigurationMode.Value = (byte)MultiConfigModeMode.TwoOf209TC;
            // Supported modes as read from a device.
            model.OneOf207.Value = 1;
            model.TwoOf209TC.Value = 1;
            model.Validate();
            var data = ((IFileDataHandler)plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (MultiConfigModeViewModelData)((IFileDataHandler)plugin.GetDataHandler(plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal((byte)MultiConfigModeMode.TwoOf209TC, loaded.ConfigurationMode.Value);
            Assert.Equal(new byte[] { 1, 0, 1 }, new[] { loaded.OneOf207.Value, loaded.TwoOf207.Value, loaded.TwoOf209TC.Value });
        }
    }
}
