/*
 * Declares the two-channel auto output calibration descriptor, a stateless BaseFeatures subclass
 * implementing IFeatures whose getters return fixed text.
 */
namespace Utility
{
    public class AocDualChannelFeatures : BaseFeatures, IFeatures
    {
        public string Enabled
        {
            get
            {
                return "Enabled";
            }
        }

        public string FeatureId
        {
            get
            {
                return "AOC_DUAL_CHANNEL";
            }
        }

        public string LongName
        {
            get
            {
                return "Auto Output Calibration";
            }
        }

        public string ShortName
        {
            get
            {
                return "AOC DC";

            }
        }

        public string NumberOfActiveChannels
        {
            get
            {
                // Returns the property's own name as its text, not a shortened label.
                return "NumberOfActiveChannels";
            }
        }

        public string Channels
        {
            get
            {
                // Two channel labels, matching the two entries in Values; AocMultiChannelFeatures
                // has three of each.
                return "AOC CH 1,AOC CH 2"; 
            }
        }

        public string Values
        {
            get
            {
                return "1700K,3500K";
            }
        }

        public string Current
        {
            get
            {
                return "Current";
            }
        }
    }
}
