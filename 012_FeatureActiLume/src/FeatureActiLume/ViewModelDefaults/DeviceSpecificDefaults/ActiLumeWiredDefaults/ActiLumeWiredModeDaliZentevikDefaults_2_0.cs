/*
 * Supplies default parameter values for each mode of a wired device configuration, one method per
 * parameter, every one taking an integer mode. Both the mode keys being matched and the values
 * returned come from ConstantTable.arr, so behaviour depends entirely on that table's entries. The
 * scalar methods pick a result through ordered equality tests or inclusive range tests, with a
 * final fallback. The per-group methods build a fresh dictionary from mode to array on every call,
 * look up the mode, then index the array by group. Nothing is shared between calls and no call
 * order is required.
 */
using System.Collections.Generic;

namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWiredDefaults
{
    public partial class ActiLumeWiredModeDaliPhilipsDefaults_2_0 : IActiLumeWiredModeDeviceSpecificDefaults
    {
        /// <summary>
        /// Maps the mode to a hold timer default by testing two pairs of modes in order; any mode
        /// in neither pair gets the arr(17) fallback. For example, a mode equal to arr(40) matches
        /// the first test and returns arr(4).
        /// </summary>
        public int GetHoldTimer(int mode)
        {
            if (mode == ConstantTable.arr(39) || mode == ConstantTable.arr(40))
            {
                return ConstantTable.arr(4);
            }
            // Reached only when the first pair did not match, so a mode equal to both arr(39) and
            // arr(41) would still take the first branch.
            if (mode == ConstantTable.arr(41) || mode == ConstantTable.arr(1))
            {
                return ConstantTable.arr(5);
            }
            return ConstantTable.arr(17);
        }

        /// <summary>
        /// Ignores the mode; every caller gets arr(4).
        /// </summary>
        public int GetGraceTimer(int mode)
        {
            return ConstantTable.arr(4);
        }

        /// <summary>
        /// The explicit list arr(10), arr(9), arr(13) and the inclusive range arr(39)..arr(1) both
        /// give arr(2); all other modes get arr(0).
        /// </summary>
        public int GetLightStatus(int mode)
        {
            if (mode == ConstantTable.arr(10) || mode == ConstantTable.arr(9) || mode == ConstantTable.arr(13))
            {
                return ConstantTable.arr(2);
            }
            // Inclusive on both ends. If arr(39) is greater than arr(1), this range matches
            // nothing and only the explicit list above can give arr(2).
            if (mode >= ConstantTable.arr(39) && mode <= ConstantTable.arr(1))
            {
                return ConstantTable.arr(2);
            }
            return ConstantTable.arr(0);
        }

        /// <summary>
        /// Virtual, unlike the other methods here, so a subclass can override this one default. It
        /// uses the same inclusive range as GetLightStatus, but the results are reversed: modes
        /// inside the range get arr(0), all others get arr(2).
        /// </summary>
        public virtual int GetRetentionTime(int mode)
        {
            if (mode >= ConstantTable.arr(39) && mode <= ConstantTable.arr(1))
            {
                return ConstantTable.arr(0);
            }
            return ConstantTable.arr(2);
        }

        /// <summary>
        /// Tests run top to bottom and the first match wins. The five-mode list returns arr(42),
        /// the pairs arr(39)/arr(40) and arr(41)/arr(1) return arr(24) and arr(43), and any other
        /// mode returns arr(13).
        /// </summary>
        public int GetBackgroundLevel(int mode)
        {
            if (mode == ConstantTable.arr(4) || mode == ConstantTable.arr(7) || mode == ConstantTable.arr(10)
                || mode == ConstantTable.arr(12) || mode == ConstantTable.arr(15))
            {
                return ConstantTable.arr(42);
            }
            if (mode == ConstantTable.arr(39) || mode == ConstantTable.arr(40))
            {
                return ConstantTable.arr(24);
            }
            if (mode == ConstantTable.arr(41) || mode == ConstantTable.arr(1))
            {
                return ConstantTable.arr(43);
            }
            return ConstantTable.arr(13);
        }

        /// <summary>
        /// Ignores the mode. The int from the table is turned into a bool by comparing it with
        /// zero, so the result is true exactly when arr(2) is nonzero.
        /// </summary>
        public bool GetGraceFading(int mode)
        {
            return ConstantTable.arr(2) != 0;
        }

        /// <summary>
        /// Ignores the mode and returns arr(0) for every caller.
        /// </summary>
        public int GetDwellTime(int mode)
        {
            return ConstantTable.arr(0);
        }

        /// <summary>
        /// Maps the mode to a setpoint in four tiers: arr(7) alone gives arr(44), a six-mode list
        /// gives arr(39), a four-mode list gives arr(22), and everything else gives arr(38). The
        /// result values reuse table entries that other methods use as mode keys.
        /// </summary>
        public int GetCalibratedSetpoint(int mode)
        {
            if (mode == ConstantTable.arr(7))
            {
                return ConstantTable.arr(44);
            }
            if (mode == ConstantTable.arr(10) || mode == ConstantTable.arr(11) || mode == ConstantTable.arr(13)
                || mode == ConstantTable.arr(14) || mode == ConstantTable.arr(39) || mode == ConstantTable.arr(40))
            {
                return ConstantTable.arr(39);
            }
            if (mode == ConstantTable.arr(9) || mode == ConstantTable.arr(12)
                || mode == ConstantTable.arr(41) || mode == ConstantTable.arr(1))
            {
                return ConstantTable.arr(22);
            }
            return ConstantTable.arr(38);
        }

        /// <summary>
        /// Returns the linking array for a mode. Every array has arr(4) elements, and the arrays
        /// not filled explicitly stay all zero. The dictionary is rebuilt on every call, so a
        /// caller may change the returned array without affecting later calls.
        /// </summary>
        public int[] GetGroupBasedLinkingValues(int mode)
        {
            int j;
            int[] values;
            Dictionary<int, int[]> dict = new Dictionary<int, int[]>();
            // Keys must be distinct. Dictionary.Add throws ArgumentException if any two keys in
            // this sequence, including those the loop adds below, evaluate to the same table
            // value.
            dict.Add(ConstantTable.arr(2), new int[ConstantTable.arr(4)]);
            // The values variable is reused: each time it is reassigned a new array, so entries
            // already added keep their own array and are not overwritten.
            values = new int[ConstantTable.arr(4)];
            // In the filled entries, index arr(0) and/or index arr(2) are set to arr(2). The key
            // arr(10) entry sets only index arr(2).
            values[ConstantTable.arr(0)] = ConstantTable.arr(2);
            values[ConstantTable.arr(2)] = ConstantTable.arr(2);
            dict.Add(ConstantTable.arr(4), values);
            dict.Add(ConstantTable.arr(5), new int[ConstantTable.arr(4)]);
            dict.Add(ConstantTable.arr(8), new int[ConstantTable.arr(4)]);
            values = new int[ConstantTable.arr(4)];
            values[ConstantTable.arr(0)] = ConstantTable.arr(2);
            values[ConstantTable.arr(2)] = ConstantTable.arr(2);
            dict.Add(ConstantTable.arr(7), values);
            values = new int[ConstantTable.arr(4)];
            values[ConstantTable.arr(2)] = ConstantTable.arr(2);
            dict.Add(ConstantTable.arr(10), values);
            dict.Add(ConstantTable.arr(9), new int[ConstantTable.arr(4)]);
            dict.Add(ConstantTable.arr(11), new int[ConstantTable.arr(4)]);
            values = new int[ConstantTable.arr(4)];
            values[ConstantTable.arr(0)] = ConstantTable.arr(2);
            values[ConstantTable.arr(2)] = ConstantTable.arr(2);
            dict.Add(ConstantTable.arr(12), values);
            values = new int[ConstantTable.arr(4)];
            values[ConstantTable.arr(0)] = ConstantTable.arr(2);
            values[ConstantTable.arr(2)] = ConstantTable.arr(2);
            dict.Add(ConstantTable.arr(13), values);
            dict.Add(ConstantTable.arr(14), new int[ConstantTable.arr(4)]);
            values = new int[ConstantTable.arr(4)];
            values[ConstantTable.arr(0)] = ConstantTable.arr(2);
            values[ConstantTable.arr(2)] = ConstantTable.arr(2);
            dict.Add(ConstantTable.arr(15), values);
            dict.Add(ConstantTable.arr(3), new int[ConstantTable.arr(4)]);
            dict.Add(ConstantTable.arr(16), new int[ConstantTable.arr(4)]);
            dict.Add(ConstantTable.arr(17), new int[ConstantTable.arr(4)]);
            dict.Add(ConstantTable.arr(18), new int[ConstantTable.arr(4)]);

            // Adds zero-filled arrays for every key from arr(45) to arr(33) inclusive, stepping by
            // arr(2). If arr(45) is greater than arr(33), the loop adds nothing.
            for (j = ConstantTable.arr(45); j <= ConstantTable.arr(33); j += ConstantTable.arr(2))
            {
                dict.Add(j, new int[ConstantTable.arr(4)]);
            }
            // The indexer throws KeyNotFoundException for a mode that no Add call or loop
            // iteration inserted. There is no fallback value.
            return dict[mode];
        }

        /// <summary>
        /// Builds a table from mode to an arr(7)-length flag array and returns the flag at position
        /// group. A group outside 0..arr(7)-1 throws IndexOutOfRangeException, and an unknown mode
        /// throws KeyNotFoundException.
        /// </summary>
        public bool GetDaylightOverride(int mode, int group)
        {
            int j;
            int k;
            bool[] flags;
            Dictionary<int, bool[]> dict = new Dictionary<int, bool[]>();
            // A new bool array starts all false, so only the positions assigned below become true,
            // and only if arr(2) is nonzero.
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(2), flags);
            dict.Add(ConstantTable.arr(4), new bool[ConstantTable.arr(7)]);
            dict.Add(ConstantTable.arr(5), new bool[ConstantTable.arr(7)]);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(8), flags);
            dict.Add(ConstantTable.arr(7), new bool[ConstantTable.arr(7)]);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(2)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(10), flags);
            dict.Add(ConstantTable.arr(9), new bool[ConstantTable.arr(7)]);
            dict.Add(ConstantTable.arr(11), new bool[ConstantTable.arr(7)]);
            dict.Add(ConstantTable.arr(12), new bool[ConstantTable.arr(7)]);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            flags[ConstantTable.arr(2)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(13), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(14), flags);
            dict.Add(ConstantTable.arr(15), new bool[ConstantTable.arr(7)]);
            dict.Add(ConstantTable.arr(3), new bool[ConstantTable.arr(7)]);
            dict.Add(ConstantTable.arr(16), new bool[ConstantTable.arr(7)]);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(17), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(18), flags);
            // The first loop covers keys arr(45)..arr(46). After it, the four keys arr(39),
            // arr(40), arr(41) and arr(1) are added by hand with their own flags, and then a
            // second loop covers arr(47)..arr(33).
            for (j = ConstantTable.arr(45); j <= ConstantTable.arr(46); j += ConstantTable.arr(2))
            {
                dict.Add(j, new bool[ConstantTable.arr(7)]);
            }
            // Of these four keys, only arr(40) and arr(1) get true flags, at positions arr(0) and
            // arr(2).
            dict.Add(ConstantTable.arr(39), new bool[ConstantTable.arr(7)]);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            flags[ConstantTable.arr(2)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(40), flags);
            dict.Add(ConstantTable.arr(41), new bool[ConstantTable.arr(7)]);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            flags[ConstantTable.arr(2)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(1), flags);
            // This loop must not produce a key already added above, or Add throws
            // ArgumentException.
            for (k = ConstantTable.arr(47); k <= ConstantTable.arr(33); k += ConstantTable.arr(2))
            {
                dict.Add(k, new bool[ConstantTable.arr(7)]);
            }
            // Two lookups in sequence: first the mode selects the flag array, then group selects
            // one flag from it.
            return dict[mode][group];
        }

        /// <summary>
        /// Has the same key layout and array length as GetDaylightOverride, but more entries are
        /// nonzero. Every hand-built key from arr(2) through arr(18) sets position arr(0), and keys
        /// arr(5) and arr(10) also set position arr(2).
        /// </summary>
        public bool GetDaylightSwitching(int mode, int group)
        {
            int j;
            int k;
            bool[] flags;
            Dictionary<int, bool[]> dict = new Dictionary<int, bool[]>();
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(2), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(4), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            flags[ConstantTable.arr(2)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(5), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(8), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(7), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            flags[ConstantTable.arr(2)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(10), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(9), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(11), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(12), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(13), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(14), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(15), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(3), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(16), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(17), flags);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(18), flags);
            // Matches GetDaylightOverride from here on: the loop adds all-false arrays for keys
            // arr(45)..arr(46), then arr(40) and arr(1) get flags at positions arr(0) and arr(2).
            for (j = ConstantTable.arr(45); j <= ConstantTable.arr(46); j += ConstantTable.arr(2))
            {
                dict.Add(j, new bool[ConstantTable.arr(7)]);
            }
            dict.Add(ConstantTable.arr(39), new bool[ConstantTable.arr(7)]);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            flags[ConstantTable.arr(2)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(40), flags);
            dict.Add(ConstantTable.arr(41), new bool[ConstantTable.arr(7)]);
            flags = new bool[ConstantTable.arr(7)];
            flags[ConstantTable.arr(0)] = ConstantTable.arr(2) != 0;
            flags[ConstantTable.arr(2)] = ConstantTable.arr(2) != 0;
            dict.Add(ConstantTable.arr(1), flags);
            for (k = ConstantTable.arr(47); k <= ConstantTable.arr(33); k += ConstantTable.arr(2))
            {
                dict.Add(k, new bool[ConstantTable.arr(7)]);
            }
            // The same failure rules apply: an unknown mode throws KeyNotFoundException, and an
            // out-of-range group throws IndexOutOfRangeException.
            return dict[mode][group];
        }

        /// <summary>
        /// Returns a per-group offset from arr(7)-length int arrays. Most hand-built keys set
        /// position arr(2) to arr(8), and position arr(4) is set to arr(10), arr(4) or arr(9)
        /// depending on the key. Unset positions read as zero.
        /// </summary>
        public int GetDaylightRegulationOffset(int mode, int group)
        {
            int j;
            int[] offsets;
            Dictionary<int, int[]> dict = new Dictionary<int, int[]>();
            // A new array is made for every key, so two keys given the same numbers still hold
            // separate arrays.
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(10);
            dict.Add(ConstantTable.arr(2), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(4);
            dict.Add(ConstantTable.arr(4), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            // The key arr(5) entry sets only position arr(2), leaving position arr(4) at zero.
            // Keys arr(10) and arr(9) below do the same.
            dict.Add(ConstantTable.arr(5), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(9);
            dict.Add(ConstantTable.arr(8), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(9);
            dict.Add(ConstantTable.arr(7), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            dict.Add(ConstantTable.arr(10), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            dict.Add(ConstantTable.arr(9), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(10);
            dict.Add(ConstantTable.arr(11), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(4);
            dict.Add(ConstantTable.arr(12), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(4);
            dict.Add(ConstantTable.arr(13), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(10);
            dict.Add(ConstantTable.arr(14), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(4);
            dict.Add(ConstantTable.arr(15), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(10);
            dict.Add(ConstantTable.arr(3), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(10);
            dict.Add(ConstantTable.arr(16), offsets);
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(2)] = ConstantTable.arr(8);
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(10);
            dict.Add(ConstantTable.arr(17), offsets);
            // Key arr(18) is the one hand-built entry that leaves position arr(2) at zero and sets
            // only position arr(4), to arr(10).
            offsets = new int[ConstantTable.arr(7)];
            offsets[ConstantTable.arr(4)] = ConstantTable.arr(10);
            dict.Add(ConstantTable.arr(18), offsets);
            // A single loop from arr(45) to arr(33) gives every remaining key an all-zero array.
            // This is a wider span than the split loops used in the two flag methods.
            for (j = ConstantTable.arr(45); j <= ConstantTable.arr(33); j += ConstantTable.arr(2))
            {
                dict.Add(j, new int[ConstantTable.arr(7)]);
            }
            // For example, for mode arr(8) with group equal to arr(4), the stored array has arr(9)
            // at that position, so arr(9) is returned.
            return dict[mode][group];
        }
    }
}
