/*
 * Only the id and name keys, each fetched from cg.pw on every read.
 */
namespace Utility
{
    public class FttOsdh : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(18592);
        public string LongName => cg.pw(18584);
        public string ShortName => cg.pw(18656);
    }
}
