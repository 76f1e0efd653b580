/*
 * Quick lamp start keys: the enable flag plus id and names, each fetched from cg.pw on every read.
 */
namespace Utility
{

    public class QuickLampStartFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(30973);
        public string QuickLampStartEnabled => cg.pw(30958);
        public string LongName => cg.pw(30928);
        public string ShortName => cg.pw(30919);
    }
}
