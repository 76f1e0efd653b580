/*
 * Key strings for field task tuning, namely id, names and the tuning value, each fetched from
 * cg.pw on every read.
 */
namespace Utility
{
    public class FieldTaskTuning : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(18793);
        public string LongName => cg.pw(18777);
        public string ShortName => cg.pw(18767);
        public string FieldTaskTuningValue => cg.pw(18621);
    }
}
