/*
 * Provides the transmit power feature's id, names, one value key and the values key, each decoded
 * by Code.Decrypt on every read.
 */
namespace Utility
{
    public class TxPowerFeatures : BaseFeatures, IFeatures
    {
        #region FeatureValues
        public string FeatureId => Code.Decrypt(Code.TxPowerFeature);

        public string LongName => Code.Decrypt(Code.TxPowerFeatureLongName);
        public string ShortName => Code.Decrypt(Code.TxPowerFeatureShortName);
        public string TxPower => Code.Decrypt(Code.TxPowerFeatureValuesTxPower);
        public string Values => Code.Decrypt(Code.TxPowerFeatureValues);

        #endregion

    }
}
