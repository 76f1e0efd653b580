/*
 * OWP keys: enable flag, enabled features and password, each fetched from cg.pw on every read.
 */
namespace Utility
{

    public class OwpFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(31728);
        public string LongName => cg.pw(31732);
        public string ShortName => cg.pw(31711);
        public string Enabled => cg.pw(31699);
        public string EnabledFeatures => cg.pw(31691);
        public string Password => cg.pw(31547);
    }
}
