/*
 * Constant strings for a multi-channel feature: identifier, display names, enabled flag, values,
 * an active channel count and a settings name for each of six channels.
 */
namespace Utility
{
    public class CloMultiChannelFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string Enabled => "Enabled";
        public string FeatureId => "11235533907727044451";
        public string LongName => "CityTouchLink Multi Channel";
        public string ShortName => "CLO MC";
        public string Values => "Values";
        /// <summary>
        /// Names the channel count setting. The six channel names below run from ChannelOneSettings
        /// to ChannelSixSettings, and the first two match the literals in CloDualChannelFeatures.
        /// </summary>
        public string NumberOfActiveChannels => "NumberOfActiveChannels";
        public string ChannelOneSettings => "ChannelOneSettings";
        public string ChannelTwoSettings => "ChannelTwoSettings";
        public string ChannelThreeSettings => "ChannelThreeSettings";
        public string ChannelFourSettings => "ChannelFourSettings";
        public string ChannelFiveSettings => "ChannelFiveSettings";
        public string ChannelSixSettings => "ChannelSixSettings";
        #endregion
    }
}
