/*
 * Key strings for the emergency feature: its enable flags, the emergency level and that level in
 * arc power, plus id and names, each fetched from cg.pw on every read.
 */
namespace Utility
{
    public class EmergencyFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(19173);
        public string EmergencyLevel => cg.pw(19155);
        public string EmergencyEnabled => cg.pw(19148);
        public string EmergencyDimmingEnabled => cg.pw(18995);
        public string EmergencyLevelInArcPower => cg.pw(18971);
        public string LongName => cg.pw(18946);
        public string ShortName => cg.pw(19069);
    }
}
