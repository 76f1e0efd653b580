/*
 * Supplies two fixed lookup tables that map integer keys to English text, one with 28 entries
 * keyed 0 through 27 and one with two entries keyed 0 and 1. Each property getter builds and fills
 * a new dictionary on every access, so the two tables share no state, and a caller that changes a
 * returned dictionary leaves later reads unaffected.
 */
using System.Collections.Generic;

namespace FeatureDali207
{
    public static class Dali207ViewModelDefaults
    {
        /// <summary>
        /// Keys run contiguously from 0 to 27 in the order they are added, so a caller looks an
        /// entry up directly by its number; for example, DefaultConfigurations[10] gives "Device
        /// Type".
        /// </summary>
        public static Dictionary<int, string> DefaultConfigurations
        {
            get
            {
                // Built fresh on each get, so every read allocates and fills all 28 entries again.
                var defaultConfigurations = new Dictionary<int, string>();

                // Dictionary.Add throws ArgumentException on a repeated key, so giving two lines
                // the same number makes every read of this property throw.
                defaultConfigurations.Add(0, "Desired Fade time in seconds");
                defaultConfigurations.Add(1, "This value represents the fast fade time value set in the dimmer");
                defaultConfigurations.Add(2, "Time out in seconds");
                defaultConfigurations.Add(3, "This value represents the time to switch off after the configured timeout");
                defaultConfigurations.Add(4, "Temperature timeout in seconds");
                defaultConfigurations.Add(5, "Returning time");
                defaultConfigurations.Add(6, "Cooling down time/Max Heating time in s");
                defaultConfigurations.Add(7, "Hysteresis interval for temperature");
                defaultConfigurations.Add(8, "Override time in seconds");
                defaultConfigurations.Add(9, "Reset Setting");
                defaultConfigurations.Add(10, "Device Type");
                defaultConfigurations.Add(11, "This value represents the type of device connected");
                defaultConfigurations.Add(12, "Upper Limit");
                defaultConfigurations.Add(13, "This value is the upper limit of broadcast");
                defaultConfigurations.Add(14, "Lower Limit");
                defaultConfigurations.Add(15, "This value is the lower limit of broadcast");
                defaultConfigurations.Add(16, "Override Level");
                defaultConfigurations.Add(17, "The power level to which device is to be overridden, in percent");
                defaultConfigurations.Add(18, "Override Off");
                defaultConfigurations.Add(19, "Temperature setpoint level");
                defaultConfigurations.Add(20, "The default Temperature setpoint to use, in degree celcious");
                defaultConfigurations.Add(21, "TappingMode");
                defaultConfigurations.Add(22, "Change the the dimming type");
                defaultConfigurations.Add(23, "Fault Check");
                defaultConfigurations.Add(24, "Fault setting");
                defaultConfigurations.Add(25, "Reset");
                defaultConfigurations.Add(26, "Permanent failure level");
                defaultConfigurations.Add(27, "When internal bus power failure occurs, and this happens repeatedly, only this failure permanent level shall be taken into account");

                return defaultConfigurations;
            }
        }

        public static Dictionary<int, string> DimmingCurveConfigurations
        {
            get
            {
                // This table starts its keys again at 0, so key 0 here and key 0 in
                // DefaultConfigurations name different texts.
                var defaultConfigurations = new Dictionary<int, string>();

                defaultConfigurations.Add(0, "Dimming Curve");
                defaultConfigurations.Add(1, "Set Dimming Curve");

                return defaultConfigurations;
            }
        }
    }
}
