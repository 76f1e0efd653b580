using FeatureClo;
using FeatureCloDualChannel;
using FeatureGenerics.DataHandler;
using Xunit;

namespace EVDARIA.Tests.FeatureCloDualChannel
{
    public class FeatureCloDualChannelTests
    {
        private static readonly global::FeatureCloDualChannel.FeatureCloDualChannel Plugin =
            new global::FeatureCloDualChannel.FeatureCloDualChannel();

        // The device job hinges on hidden values (ConfigValues.ld(n) passes n through: the values block is
        // 10 bytes, which the reply parser overruns and the 16-scene write overflows; the script ids are
        // the tokens of ResourceStrings.la(n)). What runs: the script choice and the saved-file round trip.
        [Fact]
        public void ChoosesTheScriptAndSavedSchedulesLoadBack()
        {
            Assert.Equal("CloDualChannelScriptV1", Plugin.GetScript("la22457", null).GetType().Name);
            Assert.Equal("CloDualChannelLegacyScript", Plugin.GetScript("la22432", null).GetType().Name);

            var model = (CloDualChannelViewModel)Plugin.GetViewModel(1);
            var scene = new CLOScene(model.StepValue, model.MaxBurningHours, model.MaxDimLevel);
            scene.WorkingHours.Value = 0;
            scene.DimLevel.Value = 10;
            model.ChannelTwoSchedule.Parameters.Add(scene);
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1));
            var loaded = (CloDualChannelViewModelData)loader.SetFeatureData(data, true, true);
            Assert.Empty(loaded.ChannelOneSchedule.Parameters);
            Assert.Equal(10, Assert.Single(loaded.ChannelTwoSchedule.Parameters).DimLevel.Value);
            data.FeatureVersion = 2; // only versions 0 and 1 convert
            Assert.Null(loader.SetFeatureData(data, true, true));
        }
    }
}
