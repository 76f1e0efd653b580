/*
 * Key strings for enable, mode, polarity, active and inactive dim levels, fade on and off times,
 * hold-off and switch-off delays and output-off enable. Each is fetched from cg.pw on every read,
 * with its own number.
 */
namespace Utility
{

    public class ZenmetixFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(19800);
        public string LongName => cg.pw(19804);
        public string ShortName => cg.pw(19783);
        public string Enabled => cg.pw(19643);
        public string Mode => cg.pw(19635);
        public string ActiveDimLevel => cg.pw(19638);
        public string InactiveDimLevel => cg.pw(19623);
        public string Polarity => cg.pw(19606);
        public string FadeOnTime => cg.pw(19597);
        public string HoldOffDelay => cg.pw(19706);
        public string FadeOffTime => cg.pw(19701);
        public string SwitchOffDelay => cg.pw(19681);
        public string EnableOutputOff => cg.pw(19666);
    }
}
