/*
 * Builds lookup tables mapping Fcc test ids and ZigBee channel numbers to display labels; each
 * getter builds a new dictionary on every access, so callers may change their copy.
 */
using System.Collections.Generic;

namespace FeatureFcc
{
    public static class FccViewModelDefaults
    {
        public static Dictionary<int, string> FccTestIds
        {
            get
            {
                return new Dictionary<int, string>
                {
                    {(int)FccTestFid.IDLE_Test, Strings.FirstTestIdLabel},
                    {(int)FccTestFid.ApplySetForWiFi, Strings.SecondTestIdLabel},
                    {(int)FccTestFid.ApplySetForBleRF4CE, Strings.ThirdTestIdLabel},
                    {(int)FccTestFid.ApplySetForZBRF4CE_Test, Strings.FourthTestIdLabel}
                };

            }
        }

        public static Dictionary<int, string> FccZigbeeChannels
        {
            get
            {
                var dict = new Dictionary<int, string>();
                // Keys cover the inclusive range that SetParameterDefaults gives ZigBeeChannel as
                // Min and Max, and the label format gets the raw channel number.
                for (int i = (int)FccTestChannelFid.Channel_15; i <= (int)FccTestChannelFid.Channel_22; i++)
                {
                    dict.Add(i, string.Format(Strings.ZigBeeChannelLabelFormat, i));
                }
                return dict;
            }
        }
    }
}
