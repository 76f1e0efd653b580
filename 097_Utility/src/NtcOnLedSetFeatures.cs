/*
 * NTC on LED set keys: an enable flag plus id and names, each fetched from cg.pw on every read.
 */
namespace Utility
{

    public class NtcOnLedSetFeatures : BaseFeatures, IFeatures
    {
        public string Enabled => cg.pw(16486);
        public string FeatureId => cg.pw(16478);
        public string LongName => cg.pw(16458);
        public string ShortName => cg.pw(16452);
    }
}
