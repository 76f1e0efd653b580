using EVDARIA.Tests.FeatureAlo;
using Xunit;

namespace EVDARIA.Tests.FeatureCodedLightRandomize
{
    [Collection("CommunicationManager")]
    public class FeatureCodedLightRandomizeTests
    {
        private static readonly global::FeatureCodedLightRandomize.FeatureCodedLightRandomize Plugin =
            new global::FeatureCodedLightRandomize.FeatureCodedLightRandomize();

        [Fact]
        public void WritesTheRandomizeFlagWithTheScript083AsksForAndLocksTheBankAfter()
        {
            // Bank 0x64 / sub 0x17 (0x6417), lock byte (location 2) locked; location 8 holds the flag.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x64\" sub=\"0x17\" data=\"0F 00 FF 00 00 00 00 00 00 00 00 00 00 00 00 00\" />"))
            {
                var model = Plugin.GetViewModel(4);
                var handler = Plugin.GetDataHandler(model);
                // 083 passes "Version4" for feature version 4 and "" for every other version.
                Assert.NotNull(Plugin.GetScript("", bus.Manager));
                handler.Script = Plugin.GetScript("Version4", bus.Manager);
                handler.WriteNode = bus.Node;

                model.FeatureEnabled = true;
                Assert.Equal("+Enabled", Assert.Single(bus.Run(handler.Script, handler.WriteEnabled, 1)));
                // unlocked, written, locked again
                Assert.Equal(new byte[] { 0xFF, 0, 0, 0, 0, 0, 1 }, bus.Read(0x6417, 2, 7));
            }
        }
    }
}
