/*
 * Key strings for the LED variant of Dynadim, each fetched from cg.pw on every read. The names
 * match DynadimFeatures but the numbers differ, so each is a separate lookup.
 */
namespace Utility
{
    public class DynadimLedFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(21653);
        public string MinDimLevel => cg.pw(21639);
        public string Scenes => cg.pw(21747);
        public string MidnightLine => cg.pw(21748);
        public string TimeBased => cg.pw(21735);
        public string Override => cg.pw(21725);
        public string LongName => cg.pw(21716);
        public string ShortName => cg.pw(21697);
        public string LightLevel => cg.pw(21566);
    }
}
