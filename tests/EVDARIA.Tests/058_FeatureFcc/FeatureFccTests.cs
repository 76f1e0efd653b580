using FeatureFcc;
using FeatureGenerics.DataHandler;
using Xunit;

namespace EVDARIA.Tests.FeatureFcc
{
    public class FeatureFccTests
    {
        private static readonly global::FeatureFcc.FeatureFcc Plugin = new global::FeatureFcc.FeatureFcc();

        [Fact]
        public void SavedFccTestSettingsLoadBack()
        {
            // The device read/write rests on hidden bank numbers and sizes (ConfigValues.nv tokens), so the job is tested through the file.
            var model = (FccViewModel)Plugin.GetViewModel(1);
            model.TestId.Value = (int)FccTestFid.ApplySetForWiFi;
            model.ZigBeeChannel.Value = 20;
            model.LightLevel.Value = 3;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (FccViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal((int)FccTestFid.ApplySetForWiFi, loaded.TestId.Value);
            Assert.Equal(20, loaded.ZigBeeChannel.Value);
            Assert.Equal(3, loaded.LightLevel.Value);
        }

        [Fact]
        public void ZigBeeChannelChoicesNameEachChannelBesideTheParameterName()
        {
            // The choice label format and the parameter name once had keys differing only in case, which one resource can't hold.
            var channels = FccViewModelDefaults.FccZigbeeChannels;
            Assert.Equal(8, channels.Count);
            Assert.Contains("22", channels[22]);
            Assert.False(string.IsNullOrEmpty(((FccViewModel)Plugin.GetViewModel(1)).ZigBeeChannel.ReadableName));
        }
    }
}
