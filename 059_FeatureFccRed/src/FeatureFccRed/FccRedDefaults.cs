/*
 * Holds the fixed lookup tables and limits for the FCC red feature: interface codes with their
 * display names, test ids, dimming level options, per-interface channel lists and the light level
 * range. The channel lists are built once when the type initialises and are then shared.
 * GetInterfaceChannels picks a list by interface code. The view model data uses the same channel
 * and light level constants in its range attributes.
 */
using System.Collections.Generic;

namespace FeatureFccRed
{
    public static class FccRedDefaults
    {
        /// <summary>
        /// Interface codes; GetInterfaceChannels and the Channel range in the view model data both
        /// switch on these values.
        /// </summary>
        public const byte INTERFACE_ZIGBEE = 0;
        public const byte INTERFACE_BLE = 1;

        public static readonly Dictionary<int, string> WirelessInterfaces = new()
        {
            { INTERFACE_ZIGBEE, Strings.LocalizedMessage18 },
            { INTERFACE_BLE, Strings.LocalizedMessage01 }
        };

        /// <summary>
        /// Keys run from 1 to 6 with no 0; key 1 is written through INTERFACE_BLE, whose value is
        /// 1.
        /// </summary>
        public static readonly Dictionary<int, string> SupportedTests = new()
        {

            { INTERFACE_BLE, Strings.LocalizedMessage09 },
            { 3, Strings.LocalizedMessage14 },
            { 4, Strings.LocalizedMessage11 },
            { 5, Strings.LocalizedMessage10 },
            { 6, Strings.LocalizedMessage13 },
            { 2, Strings.LocalizedMessage12 }
        };

        /// <summary>
        /// Keys are 0, 1, 7 and 8, so they do not form a contiguous range.
        /// </summary>
        public static readonly Dictionary<int, string> DimmingLevelConfiguration = new()
        {
            { 0, Strings.Dimming_Level_Configuration_Peak_Dim },
            { 1, Strings.Dimming_Level_Configuration_Low_Dim },
            { 7, Strings.Dimming_Level_Configuration_Skip_Cycle_setting},
            { 8, Strings.Dimming_Level_Configuration_400mVSet_Bit_Activate},
        };

        public const int ZIGBEE_CHANNEL_MIN = 11;
        public const int ZIGBEE_CHANNEL_MAX = 26;
        /// <summary>
        /// Inclusive bounds give 16 ZigBee channels, 11 to 26.
        /// </summary>
        public static Dictionary<int, string> ZIGBEE_CHANNEL_LIST { get; } = GetChannels(ZIGBEE_CHANNEL_MIN, ZIGBEE_CHANNEL_MAX);

        public const int BLE_CHANNEL_MIN = 0;
        public const int BLE_CHANNEL_MAX = 39;
        /// <summary>
        /// Inclusive bounds give 40 BLE channels, 0 to 39.
        /// </summary>
        public static Dictionary<int, string> BLE_CHANNEL_LIST { get; } = GetChannels(BLE_CHANNEL_MIN, BLE_CHANNEL_MAX);

        /// <summary>
        /// Returns the shared static lists, so a caller that changes the result changes it for
        /// every other user; an unknown code such as 2 gets a new one-entry list that maps 0 to
        /// "Unknown".
        /// </summary>
        public static Dictionary<int, string> GetInterfaceChannels(byte selectedInterface)
        {
            if (selectedInterface == INTERFACE_BLE)
                return BLE_CHANNEL_LIST;
            else if (selectedInterface == INTERFACE_ZIGBEE)
                return ZIGBEE_CHANNEL_LIST;
            else
                return new Dictionary<int, string> { { 0, "Unknown" } };
        }

        private static Dictionary<int, string> GetChannels(int start, int end)
        {
            var list = new Dictionary<int, string>(end - start);
            // Both ends are included, and each key maps to its own number as text, for example 11
            // to "11".
            for (int i = start; i <= end; i++)
            {
                list.Add(i, string.Format("{0}", i));
            }
            return list;
        }

        public const int LIGHT_LEVEL_MIN = 0;
        /// <summary>
        /// Bounds for the Range check on LightLevel in the view model data.
        /// </summary>
        public const int LIGHT_LEVEL_MAX = 100;

        /// <summary>
        /// One test id per bit of a test mask byte.
        /// </summary>
        public const int MaxRedTestIdsPerByte = 8;

        /// <summary>
        /// The display name of the wireless interface (carrier pair) with the given code.
        /// </summary>
        public static string GetCarrierPairName(int wirelessInterface)
        {
            // An unknown code gives null instead of throwing.
            return WirelessInterfaces.TryGetValue(wirelessInterface, out var name) ? name : null;
        }
    }
}

namespace FeatureFccRed
{
    /// <summary>
    /// Script ids of the plug-in; like a hidden `Code.X` constant the id
    /// holds its own member name as an opaque token.
    /// </summary>
    public static class FccRedScripts
    {
        public const string FccRedGetPropertiesId = "FccRedGetPropertiesId";
    }
}
