using System;
using System.Collections.Generic;
using System.Linq;

// Option tables the rules, the view model data and 110's view read. The
// device stores the battery capacity as a code (0 up to the parameter's Max, 61); no code-to-capacity
// table is known, so each chemistry's table lists the codes as their numbers.
namespace FeatureSelfContainedEmergency
{
    public static class SelfContainedEmergencyViewModelDefaults
    {
        private const int MAX_BATTERY_CAPACITY_CODE = 61;

        public static Dictionary<byte, string> BatteryCapacityForNimhDefaults { get; } = CapacityCodes();

        public static Dictionary<byte, string> BatteryCapacityForNmcDefaults { get; } = CapacityCodes();

        public static Dictionary<byte, string> BatteryCapacityForLfpDefaults { get; } = CapacityCodes();

        public static Dictionary<byte, string> BatteryTypeDefaults { get; } = Options<SelfContainedEmergencyBatteryType>();

        public static Dictionary<byte, string> RegionDefaults { get; } = Options<SelfContainedEmergencyRegionEnum>();

        public static Dictionary<byte, string> SelfTestModeDefaults { get; } = Options<SelfContainedEmergencyModesEnum>();

        private static Dictionary<byte, string> CapacityCodes()
        {
            return Enumerable.Range(0, MAX_BATTERY_CAPACITY_CODE + 1).ToDictionary(code => (byte)code, code => code.ToString());
        }

        private static Dictionary<byte, string> Options<T>() where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>().ToDictionary(value => Convert.ToByte(value), value => value.ToString());
        }
    }
}
