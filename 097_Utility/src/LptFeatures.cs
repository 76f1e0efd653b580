/*
 * Key strings for the LPT feature: a values group, execution state, test result and test id, each
 * fetched from cg.pw on every read.
 */
namespace Utility
{

    public class LptFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(19650);
        public string LongName => cg.pw(19498);
        public string ShortName => cg.pw(19472);
        public string Values => cg.pw(19476);
        public string ExecutionState => cg.pw(19469);
        public string TestResult => cg.pw(19582);
        public string TestId => cg.pw(19563);
    }
}
