/*
 * Key strings for the factory link feature, including the luminaire and its version, each fetched
 * from cg.pw on every read.
 */
namespace Utility
{
    public class EcoFactoryLinkFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(21547);
        public string LongName => cg.pw(21540);
        public string ShortName => cg.pw(21524);
        public string Luminaire => cg.pw(21508);
        public string LuminaireVersion => cg.pw(21618);
    }
}
