using System.Collections.Generic;
using System.Text;
using Utility;

namespace FeatureAuxPowerSupply
{
    /// <summary>
    /// Maps the aux supply voltage byte values to their display text from StringTable.
    /// </summary>
    public static class AuxPowerSupplyDefaults
    {
        public static Dictionary<byte, string> AuxSupplyVoltageList
        {
            get
            {
                // A new dictionary is built on every access, so callers can change it without
                // affecting others; keys 0 and 1 are the selectable byte values.
                return new Dictionary<byte, string>
                {
                    {
                        0,
                        StringTable.GetString(25477)
                    },
                    {
                        1,
                        StringTable.GetString(25473)
                    }
                };
            }
        }
    }
}
