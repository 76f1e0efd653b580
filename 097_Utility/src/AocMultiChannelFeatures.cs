/*
 * Declares the three-channel auto output calibration descriptor, a stateless BaseFeatures subclass
 * implementing IFeatures with fixed text.
 */
namespace Utility
{
    public class AocMultiChannelFeatures : BaseFeatures, IFeatures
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
                return "AOC_MULTI_CHANNEL";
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
                return "AOC MC";

            }
        }

        public string NumberOfActiveChannels
        {
            get
            {
                // Same text as in AocDualChannelFeatures: the property's own name.
                return "NumberOfActiveChannels";
            }
        }

        public string Channels
        {
            get
            {
                // Three channel labels and three Values entries, one more of each than
                // AocDualChannelFeatures, which otherwise declares the same properties.
                return "AOC CH 1,AOC CH 2,AOC CH 3";
            }
        }

        public string Values
        {
            get
            {
                return "1700K,3500K,6500K";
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
