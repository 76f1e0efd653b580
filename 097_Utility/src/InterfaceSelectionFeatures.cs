/*
 * Key strings for interface selection, the chosen interface and the DALI dimming curve, each
 * fetched from cg.pw on every read.
 */
namespace Utility
{
    public class InterfaceSelectionFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(18440);
        public string SelectedInterface => cg.pw(18557);
        public string DaliDimmingCurve => cg.pw(18531);
        public string LongName => cg.pw(18514);
        public string ShortName => cg.pw(18496);
    }
}
