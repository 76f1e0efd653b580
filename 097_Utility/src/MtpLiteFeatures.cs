/*
 * MTP lite keys: an enable flag plus id and names, each fetched from cg.pw on every read.
 */
namespace Utility
{
    public class MtpLiteFeatures : BaseFeatures, IFeatures
    {
        public string Enabled => cg.pw(16739);
        public string FeatureId => cg.pw(16731);
        public string LongName => cg.pw(16723);
        public string ShortName => cg.pw(16573);
    }
}
