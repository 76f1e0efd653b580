/*
 * Supplies the option lists that view models show: each property maps an integer setting code,
 * taken from ConstantTable, to a display string looked up in StringTable by id. Every getter
 * builds a new dictionary on each read, so a caller can change what it gets without affecting
 * later reads or other callers. BackgroundLevels is the one list that is computed; its entries,
 * apart from the first, are labelled with numbers instead of table strings. Keys must be distinct
 * in every list, because a repeated key makes the collection initializer or Add throw
 * ArgumentException.
 */
using System.Collections.Generic;
using System.Globalization;

namespace FeatureActiLume.ViewModelDefaults
{
    public static class ActiLumeModeViewModelDefaults
    {
        /// <summary>
        /// Eight choices. The expression body runs on every access, so all eight lookups run again
        /// each time the property is read.
        /// </summary>
        public static Dictionary<int, string> HoldTimerValues => new Dictionary<int, string>
        {
            { ConstantTable.arr(0), StringTable.Get(11193) },
            { ConstantTable.arr(2), StringTable.Get(11195) },
            { ConstantTable.arr(4), StringTable.Get(11182) },
            { ConstantTable.arr(5), StringTable.Get(11171) },
            { ConstantTable.arr(8), StringTable.Get(11172) },
            { ConstantTable.arr(7), StringTable.Get(11181) },
            { ConstantTable.arr(10), StringTable.Get(11197) },
            { ConstantTable.arr(9), StringTable.Get(11198) }
        };

        /// <summary>
        /// Its first seven codes match the hold list, but the last entry uses arr(20) instead of
        /// arr(9).
        /// </summary>
        public static Dictionary<int, string> ProlongTimerValues => new Dictionary<int, string>
        {
            { ConstantTable.arr(0), StringTable.Get(11085) },
            { ConstantTable.arr(2), StringTable.Get(11188) },
            { ConstantTable.arr(4), StringTable.Get(11098) },
            { ConstantTable.arr(5), StringTable.Get(11187) },
            { ConstantTable.arr(8), StringTable.Get(11103) },
            { ConstantTable.arr(7), StringTable.Get(11081) },
            { ConstantTable.arr(10), StringTable.Get(11087) },
            { ConstantTable.arr(20), StringTable.Get(11075) }
        };

        /// <summary>
        /// Only the first four codes of the shared sequence are offered here.
        /// </summary>
        public static Dictionary<int, string> SmartTimerValues => new Dictionary<int, string>
        {
            { ConstantTable.arr(0), StringTable.Get(11095) },
            { ConstantTable.arr(2), StringTable.Get(11088) },
            { ConstantTable.arr(4), StringTable.Get(11090) },
            { ConstantTable.arr(5), StringTable.Get(11113) }
        };

        /// <summary>
        /// Six choices, using the same first six codes as the hold list.
        /// </summary>
        public static Dictionary<int, string> GraceTimerValues => new Dictionary<int, string>
        {
            { ConstantTable.arr(0), StringTable.Get(11111) },
            { ConstantTable.arr(2), StringTable.Get(11104) },
            { ConstantTable.arr(4), StringTable.Get(11114) },
            { ConstantTable.arr(5), StringTable.Get(11119) },
            { ConstantTable.arr(8), StringTable.Get(11129) },
            { ConstantTable.arr(7), StringTable.Get(11106) }
        };
        
        /// <summary>
        /// Only two states are offered.
        /// </summary>
        public static Dictionary<int, string> LightStatusValues => new Dictionary<int, string>
        {
            { ConstantTable.arr(0), StringTable.Get(11124) },
            { ConstantTable.arr(2), StringTable.Get(11130) }
        };

        /// <summary>
        /// Combines one labelled entry with a run of generated numeric entries.
        /// </summary>
        public static Dictionary<int, string> BackgroundLevels
        {
            get
            {
                // The arr(0) entry gets a StringTable label and is added before the loop, so no
                // key the loop produces may equal it, or Add throws.
                var bgValuesDictionary = new Dictionary<int, string> { { ConstantTable.arr(0), StringTable.Get(11009) } };
                // The loop starts at arr(2), steps by arr(2) and includes arr(9), so the step must
                // be positive for the loop to end. With a start s and a limit L, the keys are s,
                // 2s, 3s and so on, up to the largest multiple not above L.
                for (var i = ConstantTable.arr(2); i <= ConstantTable.arr(9); i += ConstantTable.arr(2))
                {
                    // The label is the key multiplied by arr(13), written as digits.
                    // InvariantCulture makes the text independent of the current culture.
                    bgValuesDictionary.Add(i, (i * ConstantTable.arr(13)).ToString(CultureInfo.InvariantCulture));
                }

                return bgValuesDictionary;
            }
        }
        
        /// <summary>
        /// Eight choices that use the same code sequence as the hold list.
        /// </summary>
        public static Dictionary<int, string> RetentionTimes => new Dictionary<int, string>
        {
            { ConstantTable.arr(0), StringTable.Get(11015) },
            { ConstantTable.arr(2), StringTable.Get(11037) },
            { ConstantTable.arr(4), StringTable.Get(11027) },
            { ConstantTable.arr(5), StringTable.Get(11038) },
            { ConstantTable.arr(8), StringTable.Get(11028) },
            { ConstantTable.arr(7), StringTable.Get(11049) },
            { ConstantTable.arr(10), StringTable.Get(11011) },
            { ConstantTable.arr(9), StringTable.Get(11033) }
        };

        /// <summary>
        /// Three choices, keyed by the first three codes.
        /// </summary>
        public static Dictionary<int, string> LinkingOptions => new Dictionary<int, string>()
        {
            { ConstantTable.arr(0), StringTable.Get(11068) },
            { ConstantTable.arr(2), StringTable.Get(11053) },
            { ConstantTable.arr(4), StringTable.Get(10956) }
        };

        /// <summary>
        /// Three modes, keyed by the same three codes as the linking options.
        /// </summary>
        public static Dictionary<int, string> OccupancyModes => new Dictionary<int, string>()
        {
            { ConstantTable.arr(0), StringTable.Get(10949) },
            { ConstantTable.arr(2), StringTable.Get(11007) },
            { ConstantTable.arr(4), StringTable.Get(10966) }
        };

        /// <summary>
        /// Eight offsets, with the same key set as the hold and retention lists.
        /// </summary>
        public static Dictionary<int, string> DaylightRegulationOffsets => new Dictionary<int, string>
        {
            { ConstantTable.arr(0), StringTable.Get(10921) },
            { ConstantTable.arr(2), StringTable.Get(10882) },
            { ConstantTable.arr(4), StringTable.Get(10900) },
            { ConstantTable.arr(5), StringTable.Get(10909) },
            { ConstantTable.arr(8), StringTable.Get(10904) },
            { ConstantTable.arr(7), StringTable.Get(10887) },
            { ConstantTable.arr(10), StringTable.Get(10899) },
            { ConstantTable.arr(9), StringTable.Get(10910) }
        };
    }
}
