/*
 * Provides the relay-switched output feature's id, names and one value key, each decoded by
 * Code.Decrypt on every read.
 */
namespace Utility
{
    public class SrBridgeRelaySwitchedOutputFeature : BaseFeatures, IFeatures
    {
        #region Features
        public string FeatureId => Code.Decrypt(Code.SrBridgeRelaySwitchedOutputFeature);
        public string LongName => Code.Decrypt(Code.SrBridgeRelaySwitchedOutputFeatureLongName);
        public string ShortName => Code.Decrypt(Code.SrBridgeRelaySwitchedOutputFeatureShortName);
        #endregion

        #region FeatureValues
        /// <summary>
        /// This is the only value key in this class.
        /// </summary>
        public string RelayBehavior => Code.Decrypt(Code.SrBridgeRelaySwitchedOutputFeatureValuesRelayBehavior);
        #endregion
    }
}
