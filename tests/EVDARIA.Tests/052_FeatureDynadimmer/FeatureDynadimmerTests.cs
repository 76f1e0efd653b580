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
        public void LedScriptReadsTheFourScenesOfBank5F()
        {
            // Bank 0x5F (bank 0/sub 0x5F to the stand-in): four 6-byte slots from address 3: hour, minute, level.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"0x5F\" data=\"1F 00 FF " +
                "01 00 64 00 00 00 05 1E 32 00 00 00 05 1E 32 00 00 00 16 00 0A 00 00 00\" />"))
            {
                IFeaturePlugin led = new FeatureDynadimmerLed();
                var model = (DynadimmerViewModelData)led.GetViewModel(1);
                var handler = led.GetDataHandler(model);
                handler.Script = led.GetScript("DynadimLedAlgorithm", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 2);
                Assert.Contains("+" + global::Utility.FeatureSet.Dynadim.Scenes, read);
                var scenes = handler.Script.GetData(global::Utility.FeatureSet.Dynadim.Scenes).Rows.Cast<DataRow>()
                    .Select(r => (int)r["TimeH"] + ":" + (int)r["TimeM"] + "=" + (int)r["DimLevel"]).ToArray();
                // Level 100 is scaled by 0.99; the repeated neighbour slot (padding) is dropped.
                Assert.Equal(new[] { "1:0=99", "5:30=50", "22:0=10" }, scenes);
            }
        }

        [Fact]
        public void UnknownScriptIdGivesNoScript()
        {
            Assert.Null(Plugin.GetScript("AloScript", null));
        }
    }
}
