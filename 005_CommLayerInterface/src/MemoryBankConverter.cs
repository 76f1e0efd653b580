/*
 * Converts memory bank numbers to and from sub memory bank numbers through one static table of
 * number pairs. ConvertMemorybankNumber is the entry point. When sub banks are supported, it first
 * hands back numbers inside a fixed range unchanged. Otherwise it builds the table if it is still
 * null, then scans it in one of two directions chosen by subMbToMb. initLookupTable fills the
 * shared list by calling six group methods in a fixed order, each appending its pairs to the end.
 * A number with no matching entry comes back unchanged in either direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommLayerInterface
{
    /// <summary>
    /// Static, so every caller shares the single lazily built table and its pair order.
    /// </summary>
    public static class MemoryBankConverter
    {
        private const UInt16 MIN_SUBMB_AVAILABLE_RANGE = 0xBE00; //48640
        private const UInt16 MAX_SUBMB_AVAILABLE_RANGE = 0xc7FF; //51199

        /// <summary>
        /// Lookup table between sub memorybank numbers and memorybank numbers.
        /// key: sub memorybank number.
        /// value: memorybank number.
        /// </summary>
        private static List<KeyValuePair<UInt16, UInt16>> _subMemorybankMemorybankLookupTable;

        /// <summary>
        /// Returns the mapped number, or memorybankNumber itself when the early range check applies
        /// or no pair matches. With a pair (A, B) in the table and no earlier pair sharing those
        /// numbers, (A, true, false) returns B, (B, false, false) returns A, and a number C found
        /// in neither column returns C.
        /// </summary>
        public static UInt16 ConvertMemorybankNumber(UInt16 memorybankNumber, bool subMbToMb, bool supportSubMb)
        {
            // The bounds come from bb.ko(8) and bb.ko(9) and are inclusive. This path returns
            // before the table is read or built, and it ignores subMbToMb, so a number in range
            // comes back unchanged in both directions.
            if ((supportSubMb)
                && (memorybankNumber >= bb.ko(8))
                && (memorybankNumber <= bb.ko(9)))
            {
                return memorybankNumber;
            }
            else
            {
                // The null check is the only guard against building the table twice; since the
                // group methods append, a second initLookupTable run would add every pair again.
                if (_subMemorybankMemorybankLookupTable == null)
                {
                    // The empty list must exist before initLookupTable runs, because each group
                    // method appends to this field rather than assigning it.
                    _subMemorybankMemorybankLookupTable = new List<KeyValuePair<UInt16, UInt16>>();

                    initLookupTable();
                }
            }
            
            // True matches on Key and returns Value; false matches on Value and returns Key.
            if (subMbToMb)
            {
                // The query is deferred, so nothing is scanned until the foreach below, which
                // walks the list in insertion order.
                var ranges = from keyValuePair in _subMemorybankMemorybankLookupTable
                             where keyValuePair.Key == memorybankNumber
                             select keyValuePair.Value;

                // Returns on the first match, so if a key appears in more than one pair, the pair
                // added earliest wins and the rest are never read.
                foreach (var value in ranges)
                {
                    return value;
                }
                // No key matched, so the input is handed back as is; a caller cannot tell this
                // apart from a pair that maps a number to itself.
                return memorybankNumber;
            }
            else
            {
                // Reverse direction, which scans the Value column and yields the Key of each
                // match.
                var ranges = from keyValuePair in _subMemorybankMemorybankLookupTable
                             where keyValuePair.Value == memorybankNumber
                             select keyValuePair.Key;

                // Reverse lookup by value. If several keys share one value, the key added earliest
                // wins, so the group order in initLookupTable decides which one is returned.
                foreach (var key in ranges)
                {
                    return key;
                }
                // No value matched, so the same fallback applies as in the forward direction.
                return memorybankNumber;
            }
        }

        /// <summary>
        /// Builds the whole table by appending groups. The call order below fixes the order of
        /// entries, and so which pair wins when a number repeats.
        /// </summary>
        private static void initLookupTable()
        {
            // Group 1 goes first, so its pairs are checked before all others in both lookup
            // directions.
            initLookupTableGroup1();
            initLookupTableGroup2();
            initLookupTableGroup3();
            initLookupTableGroup4();
            initLookupTableGroup5();
            initLookupTableGroup6();
        }

        /// <summary>
        /// Each pair takes bb.ko(n) as key and bb.ko(n + 1) as value, for even n from 72 through
        /// 148, giving 39 pairs.
        /// </summary>
        private static void initLookupTableGroup1()
        {
            List<KeyValuePair<UInt16, UInt16>> ranges = new List<KeyValuePair<UInt16, UInt16>>();
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(72), (UInt16)bb.ko(73)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(74), (UInt16)bb.ko(75)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(76), (UInt16)bb.ko(77)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(78), (UInt16)bb.ko(79)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(80), (UInt16)bb.ko(81)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(82), (UInt16)bb.ko(83)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(84), (UInt16)bb.ko(85)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(86), (UInt16)bb.ko(87)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(88), (UInt16)bb.ko(89)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(90), (UInt16)bb.ko(91)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(92), (UInt16)bb.ko(93)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(94), (UInt16)bb.ko(95)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(96), (UInt16)bb.ko(97)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(98), (UInt16)bb.ko(99)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(100), (UInt16)bb.ko(101)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(102), (UInt16)bb.ko(103)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(104), (UInt16)bb.ko(105)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(106), (UInt16)bb.ko(107)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(108), (UInt16)bb.ko(109)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(110), (UInt16)bb.ko(111)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(112), (UInt16)bb.ko(113)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(114), (UInt16)bb.ko(115)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(116), (UInt16)bb.ko(117)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(118), (UInt16)bb.ko(119)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(120), (UInt16)bb.ko(121)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(122), (UInt16)bb.ko(123)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(124), (UInt16)bb.ko(125)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(126), (UInt16)bb.ko(127)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(128), (UInt16)bb.ko(129)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(130), (UInt16)bb.ko(131)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(132), (UInt16)bb.ko(133)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(134), (UInt16)bb.ko(135)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(136), (UInt16)bb.ko(137)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(138), (UInt16)bb.ko(139)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(140), (UInt16)bb.ko(141)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(142), (UInt16)bb.ko(143)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(144), (UInt16)bb.ko(145)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(146), (UInt16)bb.ko(147)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(148), (UInt16)bb.ko(149)));

            // Appends after anything already in the table rather than replacing it, keeping the
            // pairs in the order listed here.
            _subMemorybankMemorybankLookupTable.AddRange(ranges);
        }

        /// <summary>
        /// Same pattern as group 1, with n from 50 through 70, giving 11 pairs appended after group
        /// 1.
        /// </summary>
        private static void initLookupTableGroup2()
        {
            List<KeyValuePair<UInt16, UInt16>> ranges = new List<KeyValuePair<UInt16, UInt16>>();
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(50), (UInt16)bb.ko(51)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(52), (UInt16)bb.ko(53)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(54), (UInt16)bb.ko(55)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(56), (UInt16)bb.ko(57)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(58), (UInt16)bb.ko(59)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(60), (UInt16)bb.ko(61)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(62), (UInt16)bb.ko(63)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(64), (UInt16)bb.ko(65)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(66), (UInt16)bb.ko(67)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(68), (UInt16)bb.ko(69)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(70), (UInt16)bb.ko(71)));

            _subMemorybankMemorybankLookupTable.AddRange(ranges);
        }

        /// <summary>
        /// Same pattern, with n from 44 through 48, giving 3 pairs.
        /// </summary>
        private static void initLookupTableGroup3()
        {
            List<KeyValuePair<UInt16, UInt16>> ranges = new List<KeyValuePair<UInt16, UInt16>>();
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(44), (UInt16)bb.ko(45)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(46), (UInt16)bb.ko(47)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(48), (UInt16)bb.ko(49)));

            _subMemorybankMemorybankLookupTable.AddRange(ranges);
        }

        /// <summary>
        /// Same pattern, with n from 36 through 42, giving 4 pairs.
        /// </summary>
        private static void initLookupTableGroup4()
        {
            List<KeyValuePair<UInt16, UInt16>> ranges = new List<KeyValuePair<UInt16, UInt16>>();
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(36), (UInt16)bb.ko(37)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(38), (UInt16)bb.ko(39)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(40), (UInt16)bb.ko(41)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(42), (UInt16)bb.ko(43)));

            _subMemorybankMemorybankLookupTable.AddRange(ranges);
        }

        /// <summary>
        /// Same pattern, with n from 20 through 34, giving 8 pairs.
        /// </summary>
        private static void initLookupTableGroup5()
        {
            List<KeyValuePair<UInt16, UInt16>> ranges = new List<KeyValuePair<UInt16, UInt16>>();
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(20), (UInt16)bb.ko(21)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(22), (UInt16)bb.ko(23)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(24), (UInt16)bb.ko(25)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(26), (UInt16)bb.ko(27)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(28), (UInt16)bb.ko(29)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(30), (UInt16)bb.ko(31)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(32), (UInt16)bb.ko(33)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(34), (UInt16)bb.ko(35)));

            _subMemorybankMemorybankLookupTable.AddRange(ranges);
        }

        /// <summary>
        /// Last group, with n from 10 through 18, giving 5 pairs. The six groups together hold 70
        /// pairs, and none of them uses bb.ko(8) or bb.ko(9), which bound the early range check
        /// instead.
        /// </summary>
        private static void initLookupTableGroup6()
        {
            List<KeyValuePair<UInt16, UInt16>> ranges = new List<KeyValuePair<UInt16, UInt16>>();
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(10), (UInt16)bb.ko(11)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(12), (UInt16)bb.ko(13)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(14), (UInt16)bb.ko(15)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(16), (UInt16)bb.ko(17)));
            ranges.Add(new KeyValuePair<UInt16, UInt16>((UInt16)bb.ko(18), (UInt16)bb.ko(19)));

            // Final append. After this the table is complete, and ConvertMemorybankNumber never
            // rebuilds it because the field is no longer null.
            _subMemorybankMemorybankLookupTable.AddRange(ranges);
        }
    }
}
