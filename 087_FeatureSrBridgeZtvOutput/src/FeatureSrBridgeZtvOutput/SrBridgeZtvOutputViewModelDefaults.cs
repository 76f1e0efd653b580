/*
 * Supplies fixed lookup data for the ZTV output view models: a byte-to-label map of curve choices,
 * and an ordered list of byte-code and number pairs. Each property builds a new collection on
 * every read, so a caller may change what it gets without affecting what later callers see.
 */
using System;
using System.Collections.Generic;

namespace FeatureSrBridgeZtvOutput
{
    public static class SrBridgeZtvOutputViewModelDefaults
    {
        /// <summary>
        /// ZTVカーブのグリッド属性
        /// </summary>
        public static Dictionary<byte, string> ZtvCurves
        {
            get
            {
                // Labels are returned exactly as written. The keys are not consecutive, and 0x02
                // is added last.
                return new Dictionary<byte, string>
                {
                    [0x00] = "リニア",
                    [0x01] = "'SRQ003-. リニア",
                    [0x03] = "ノーマル",
                    [0x0b] = "10ビット",
                    [0x02] = "指定カーブ"
                };
            }
        }

        public static List<Tuple<byte, double>> DefaultUserSelectedCurve
        {
            get
            {
                // The pairs keep this list order. The numbers rise from first to last while the
                // byte codes do not, so look up by the field that matters rather than by position
                // or code order.
                return new List<Tuple<byte, double>>
                {
                    Tuple.Create((byte)0x01,13.333333),
                    Tuple.Create((byte)0x0c,20.000000),
                    Tuple.Create((byte)0x0d,26.666667),
                    Tuple.Create((byte)0x08,320.000000),
                    Tuple.Create((byte)0x0e,533.333333),
                    Tuple.Create((byte)0x0f,600.000000),
                    Tuple.Create((byte)0x10,666.666667),
                    Tuple.Create((byte)0x11,733.333333),
                    Tuple.Create((byte)0x12,800.000000),
                    Tuple.Create((byte)0x13,866.666667),
                    Tuple.Create((byte)0x14,933.333333),
                    Tuple.Create((byte)0x15,1000.000000),
                    Tuple.Create((byte)0x16,1066.666667),
                    Tuple.Create((byte)0x17,1133.333333),
                    Tuple.Create((byte)0x18,1200.000000),
                    Tuple.Create((byte)0x19,1266.666667),
                    Tuple.Create((byte)0x1a,1333.333333),
                    Tuple.Create((byte)0x1b,1400.000000),
                    Tuple.Create((byte)0x0a,1466.666667),
                };
            }
        }
    }
}
