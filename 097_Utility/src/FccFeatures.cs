/*
 * Key strings for the FCC test feature: enable flag, test id, ZigBee channel, transmit power,
 * light level and CRC, each fetched from cg.pw on every read.
 */
namespace Utility
{
    public class FccFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(18875);
        public string LongName => cg.pw(18879);
        public string ShortName => cg.pw(18848);
        public string Enabled => cg.pw(18852);
        public string TestId => cg.pw(18844);
        public string ZigBeeChannel => cg.pw(18837);
        public string TxPower => cg.pw(18823);
        public string LightLevel => cg.pw(18943);
        public string Crc => cg.pw(18932);
    }
}
