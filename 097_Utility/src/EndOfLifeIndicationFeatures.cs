/*
 * Key strings for end-of-life indication, an enable flag and a value, each fetched from cg.pw on
 * every read.
 */
namespace Utility
{
    public class EndOfLifeIndicationFeatures : BaseFeatures, IFeatures
    {
        public string Enabled => cg.pw(19048);
        public string Value => cg.pw(19040);
        public string FeatureId => cg.pw(19034);
        public string LongName => cg.pw(19038);
        public string ShortName => cg.pw(19015);
    }
}
