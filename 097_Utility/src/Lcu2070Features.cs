/*
 * Key strings for the Lcu2070 feature: a group values key plus one settings key for each colour
 * group (red, purple, green and yellow), each fetched from cg.pw on every read.
 */
namespace Utility
{
    public class Lcu2070Features : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(20462);
        public string LongName => cg.pw(20454);
        public string ShortName => cg.pw(20429);
        public string GroupValues => cg.pw(20421);
        public string RedGroupSettings => cg.pw(20272);
        public string PurpleGroupSettings => cg.pw(20261);
        public string GreenGroupSettings => cg.pw(20239);
        public string YellowGroupSettings => cg.pw(20338);
    }
}
