using System;
using System.Data;
using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureDynadimmer;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using Xunit;

namespace EVDARIA.Tests.FeatureDynadimmer
{
    [Collection("CommunicationManager")]
    public class FeatureDynadimmerTests
    {
        private static readonly IFeaturePlugin Plugin = new global::FeatureDynadimmer.FeatureDynadimmer();

        [Fact]
        public void UnknownScriptIdGivesNoScript()
        {
            Assert.Null(Plugin.GetScript("AloScript", null));
        }

        [Fact]
        public void ScriptScenesThatDifferOnlyInColourTemperatureAreNotEqual()
        {
            var scene = new DynadimScriptScene(300, 50, 22, 30, 2700, 1);
            Assert.True(scene.Equals(new DynadimScriptScene(300, 50, 22, 30, 2700, 1)));
            Assert.False(scene.Equals(new DynadimScriptScene(300, 50, 22, 30, 4000, 1)));
        }
    }
}
