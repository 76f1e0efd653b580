using System.Linq;
using DeviceLayerInterface;
using FeatureDynadimmerDualChannel;
using FeatureGenerics.Interfaces;
using Xunit;

namespace EVDARIA.Tests.FeatureDynadimmerDualChannel
{
    public class FeatureDynadimmerDualChannelTests
    {
        private static readonly IFeaturePlugin Plugin = new global::FeatureDynadimmerDualChannel.FeatureDynadimmerDualChannel();

        [Fact]
        public void DeviceInitialisationGivesBothChannelsTheirDefaultTwoSceneSchedule()
        {
            var model = (DynadimmerDualChannelViewModelData)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(new DeviceProperties(), model);
            foreach (var schedule in new[] { model.Schedule, model.ScheduleTwo })
            {
                Assert.Equal(new[] { 0, 1 }, schedule.Parameters.Select(s => s.Time.Value.Hour).ToArray());
                Assert.Equal(20, schedule.Parameters[1].DimLevel.Value);
                Assert.Equal((int)DynadimExtendedFadeTime.FadeTime2s, schedule.Parameters[1].FadeTime.Value);
            }
        }

        [Fact]
        public void OnlyTheDualChannelScriptIdGivesAScript()
        {
            Assert.NotNull(Plugin.GetScript("360935", null));
            Assert.Null(Plugin.GetScript("Version1", null));
        }
    }
}
