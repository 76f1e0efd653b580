/*
 * Key strings for the FCC RED test feature: execution state, test id, wireless interface, channel,
 * light level and a values group, each fetched from cg.pw on every read.
 */
namespace Utility
{
    public class FccRedFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(18920);
        public string LongName => cg.pw(18913);
        public string ShortName => cg.pw(18901);
        public string FRTExecutionState => cg.pw(18883);
        public string FRTTestId => cg.pw(18737);
        public string WirelessInterface => cg.pw(18735);
        public string Channel => cg.pw(18711);
        public string LightLevel => cg.pw(18689);
        public string Values => cg.pw(18800);
    }
}
