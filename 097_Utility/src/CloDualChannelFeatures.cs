/*
 * Constant strings for a dual-channel feature: identifier, display names, an enabled flag name, a
 * values name and one settings name per channel.
 */
namespace Utility
{
    public class CloDualChannelFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string Enabled => "Enabled";
        public string FeatureId => "4119098798483411861";
        public string LongName => "CityTouchLink Dual Channel";
        public string ShortName => "CLO DC";
        public string Values => "Values";
        /// <summary>
        /// The two channel names return the same literals as the first two channel names in
        /// CloMultiChannelFeatures.
        /// </summary>
        public string ChannelOneSettings => "ChannelOneSettings";
        public string ChannelTwoSettings => "ChannelTwoSettings";
        #endregion
    }
}
