/*
 * Maps byte codes 0x00 through 0x0F to speed-unit display strings. The expression-bodied property
 * builds a new dictionary on every read, so a caller can change its copy without affecting other
 * callers.
 */
namespace FeatureMotorControl
{
    using System.Collections.Generic;

    public static class MotorControlViewModelDefaults
    {
        public static Dictionary<byte, string> SpeedUnitsDefaults => new Dictionary<byte, string>
        {
            { 0x00, Strings.sn },
            { 0x01, Strings.so },
            { 0x02, Strings.sv },
            { 0x03, Strings.sw },
            { 0x04, Strings.sx },
            { 0x05, Strings.sy },
            { 0x06, Strings.sz },
            { 0x07, Strings.ta },
            { 0x08, Strings.tb },
            { 0x09, Strings.tc },
            { 0x0a, Strings.sp },
            { 0x0b, Strings.sq },
            { 0x0c, Strings.sr },
            { 0x0d, Strings.ss },
            { 0x0e, Strings.st },
            { 0x0f, Strings.su }
        };
    }
}
