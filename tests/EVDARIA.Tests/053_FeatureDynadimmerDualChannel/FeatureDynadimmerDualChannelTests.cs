using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using FeatureDynadimmerDualChannel;
using FeatureGenerics.Interfaces;
using Xunit;
using FeatureSet = Utility.FeatureSet;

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

        [Fact]
        public void SceneRowsOfBothChannelsLandInTheirNamedColumns()
        {
            var script = Plugin.GetScript("360935", null);
            var scenes = new List<DynadimmerDualChannelScriptScene> { new DynadimmerDualChannelScriptScene(300, 50, 22, 30) };
            foreach (var channel in new[] { "One", "Two" })
            {
                script.GetType().GetMethod("AddChannel" + channel + "Rows").Invoke(script, new object[] { scenes, true });
                var row = script.GetData(channel == "One" ? FeatureSet.DynadimmerDualChannel.ChannelOneScenes : FeatureSet.DynadimmerDualChannel.ChannelTwoScenes).Rows[0];
                Assert.Equal(new object[] { 22, 30, 50, 300, true }, new[] { row["hour"], row["minute"], row["dimLevel"], row["fade"], row["configurationValid"] });
            }
        }
    }
}
