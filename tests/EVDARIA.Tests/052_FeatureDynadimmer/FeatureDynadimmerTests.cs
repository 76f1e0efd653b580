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
    }
}
