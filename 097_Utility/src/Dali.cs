/*
 * Converts between control values using fixed tables. A fade index maps to a double through a
 * switch. Arc power and light level convert through one shared dictionary keyed by arc power.
 * ArcPowerToLightLevel reads that dictionary directly, LightLevelToArcPower searches its values
 * for the nearest one, and ArcPowerToLinearPercentage uses it only to check its input before
 * scaling by arithmetic. Every constant comes from cj.vx or cj.pz and every error message from
 * cg.pw. Nothing here changes the dictionary after it is built.
 */
using System;
using System.Collections.Generic;

namespace Utility
{
    public static class Dali
    {
        /// <summary>
        /// Returns the value of cj.vx for a fixed argument chosen by index. Indexes 0 to 15 each
        /// have their own case, and any other index, negative ones included, gets the same result
        /// as index 0.
        /// </summary>
        public static double FadeIndexToSecond(int index)
        {
            switch (index)
            {
                // The first five cases use the arguments 4, 7, 2, 8 and 5. From index 5 on, the
                // argument is index plus 4, running 9 to 19.
                case 0:
                    return cj.vx(4);
                case 1:
                    return cj.vx(7);
                case 2:
                    return cj.vx(2);
                case 3:
                    return cj.vx(8);
                case 4:
                    return cj.vx(5);
                case 5:
                    return cj.vx(9);
                case 6:
                    return cj.vx(10);
                case 7:
                    return cj.vx(11);
                case 8:
                    return cj.vx(12);
                case 9:
                    return cj.vx(13);
                case 10:
                    return cj.vx(14);
                case 11:
                    return cj.vx(15);
                case 12:
                    return cj.vx(16);
                case 13:
                    return cj.vx(17);
                case 14:
                    return cj.vx(18);
                case 15:
                    return cj.vx(19);
                // An out-of-range index falls back to the index 0 value rather than throwing, so
                // callers cannot tell a bad index from a real 0.
                default:
                    return cj.vx(4);
            }
        }

        /// <summary>
        /// 弧光灯功率转亮度值
        /// </summary>
        public static int ArcPowerToLightLevel(int arcPower)
        {
            // Clamps into the range from cj.pz(1) to cj.pz(30), which are the first and last keys
            // of the dictionary. Max comes first, so an input below the floor is raised to it
            // before the ceiling applies.
            arcPower = Math.Max(arcPower, cj.pz(1));
            arcPower = Math.Min(arcPower, cj.pz(30));
            // Clamping alone does not guarantee a key. Any value inside the range that the table
            // lacks throws here.
            if (!_arcPowerToLightLevelDict.ContainsKey(arcPower))
                throw new ArgumentException(cg.pw(6295));

            // Math.Round uses banker's rounding by default. For example, a stored 2.5 becomes 2
            // and a stored 3.5 becomes 4, so halves do not always round up.
            return (int)Math.Round(_arcPowerToLightLevelDict[arcPower]);
        }

        /// <summary>
        /// 弧光灯功率线性百分比
        /// </summary>
        public static int ArcPowerToLinearPercentage(int arcPower)
        {
            // Uses the same clamp as ArcPowerToLightLevel, so both methods accept and reject
            // exactly the same inputs.
            arcPower = Math.Max(arcPower, cj.pz(1));
            arcPower = Math.Min(arcPower, cj.pz(30));
            // The lookup only checks the input here; the stored light level is never read. An arc
            // power missing from the table throws even though the formula below could handle it.
            if (!_arcPowerToLightLevelDict.ContainsKey(arcPower))
                throw new ArgumentException(cg.pw(6388));

            // The result is a straight linear scale of arcPower and does not follow the table's
            // values. Whether the division is fractional depends on the type cj.vx returns.
            return (int)Math.Round(arcPower / cj.vx(20) * cj.vx(21));
        }

        /// <summary>
        /// 亮度值转弧光灯功率
        /// </summary>
        public static int LightLevelToArcPower(int lightLevel)
        {
            // Clamps the light level into the range from cj.pz(1) to cj.pz(31) before searching,
            // so out-of-range input snaps to an end of that range.
            lightLevel = Math.Max(cj.pz(1), lightLevel);
            lightLevel = Math.Min(cj.pz(31), lightLevel);
            if (lightLevel < cj.pz(1))
                throw new ArgumentException(cg.pw(6345));
            else if (lightLevel > cj.pz(31))
                throw new ArgumentException(cg.pw(6345));

            // Keeps this key as the result if no entry passes the first distance test.
            int arcPower = cj.pz(1);
            // The starting distance is the same cj.vx(21) used as the percentage scale; every
            // first entry must lie within it, or the loop breaks at once and arcPower stays at
            // cj.pz(1).
            double closestOffset = cj.vx(21);
            // Walks the entries in the order the dictionary enumerates them and stops at the first
            // entry whose distance is larger than the best so far. So it finds the nearest value
            // only when, in that order, the distances fall and then rise. For example, if three
            // entries held 10, 20 and 30 and lightLevel were 22, the distances 12, 2 and 8 would
            // keep the 20 entry and stop at the 30 entry.
            foreach (KeyValuePair<int, double> pair in _arcPowerToLightLevelDict)
            {
                double offset = Math.Abs(lightLevel - pair.Value);
                // An equal distance does not stop the loop. On a tie the later key replaces the
                // earlier one.
                if (offset > closestOffset) break;
                // Records the key, not the value, because the caller wants an arc power back.
                arcPower = pair.Key;
                closestOffset = offset;
            }

            // The result is always a key of the table, or cj.pz(1) if nothing matched.
            return arcPower;
        }

        /// <summary>
        /// Maps arc power to light level as a double. Its first key, cj.pz(1), and its last key,
        /// cj.pz(30), are the clamp bounds used by the two arc-power methods. The last value,
        /// cj.vx(21), is also the percentage scale and the search's starting distance. The
        /// initializer adds entries one by one, so a repeated key throws while the type initializes
        /// and makes every member of Dali unusable. LightLevelToArcPower depends on the order the
        /// entries are listed, so reordering them changes its results.
        /// </summary>
        private static readonly Dictionary<int, double> _arcPowerToLightLevelDict = new Dictionary<int, double>()
        {
            {cj.pz(1), cj.vx(4)},
            {cj.pz(2), cj.vx(22)},
            {cj.pz(4), cj.vx(23)},
            {cj.pz(6), cj.vx(24)},
            {cj.pz(5), cj.vx(25)},
            {cj.pz(32), cj.vx(26)},
            {cj.pz(33), cj.vx(27)},
            {cj.pz(34), cj.vx(28)},
            {cj.pz(16), cj.vx(29)},
            {cj.pz(35), cj.vx(30)},
            {cj.pz(36), cj.vx(31)},
            {cj.pz(37), cj.vx(32)},
            {cj.pz(10), cj.vx(33)},
            {cj.pz(38), cj.vx(34)},
            {cj.pz(39), cj.vx(35)},
            {cj.pz(12), cj.vx(36)},
            {cj.pz(24), cj.vx(37)},
            {cj.pz(40), cj.vx(38)},
            {cj.pz(41), cj.vx(39)},
            {cj.pz(42), cj.vx(40)},
            {cj.pz(43), cj.vx(41)},
            {cj.pz(44), cj.vx(42)},
            {cj.pz(45), cj.vx(43)},
            {cj.pz(46), cj.vx(44)},
            {cj.pz(27), cj.vx(45)},
            {cj.pz(47), cj.vx(46)},
            {cj.pz(48), cj.vx(47)},
            {cj.pz(49), cj.vx(48)},
            {cj.pz(50), cj.vx(49)},
            {cj.pz(51), cj.vx(50)},
            {cj.pz(52), cj.vx(51)},
            {cj.pz(3), cj.vx(52)},
            {cj.pz(53), cj.vx(53)},
            {cj.pz(54), cj.vx(54)},
            {cj.pz(55), cj.vx(55)},
            {cj.pz(0), cj.vx(56)},
            {cj.pz(56), cj.vx(57)},
            {cj.pz(57), cj.vx(58)},
            {cj.pz(58), cj.vx(59)},
            {cj.pz(59), cj.vx(60)},
            {cj.pz(60), cj.vx(61)},
            {cj.pz(61), cj.vx(62)},
            {cj.pz(62), cj.vx(63)},
            {cj.pz(63), cj.vx(64)},
            {cj.pz(29), cj.vx(65)},
            {cj.pz(64), cj.vx(66)},
            {cj.pz(65), cj.vx(67)},
            {cj.pz(66), cj.vx(68)},
            {cj.pz(25), cj.vx(69)},
            {cj.pz(67), cj.vx(70)},
            {cj.pz(68), cj.vx(71)},
            {cj.pz(69), cj.vx(72)},
            {cj.pz(70), cj.vx(73)},
            {cj.pz(71), cj.vx(74)},
            {cj.pz(72), cj.vx(75)},
            {cj.pz(73), cj.vx(76)},
            {cj.pz(74), cj.vx(77)},
            {cj.pz(26), cj.vx(78)},
            {cj.pz(75), cj.vx(79)},
            {cj.pz(76), cj.vx(80)},
            {cj.pz(7), cj.vx(81)},
            {cj.pz(77), cj.vx(82)},
            {cj.pz(78), cj.vx(83)},
            {cj.pz(79), cj.vx(84)},
            {cj.pz(80), cj.vx(85)},
            {cj.pz(81), cj.vx(86)},
            {cj.pz(82), cj.vx(87)},
            {cj.pz(83), cj.vx(88)},
            {cj.pz(84), cj.vx(89)},
            {cj.pz(85), cj.vx(90)},
            {cj.pz(86), cj.vx(91)},
            {cj.pz(87), cj.vx(92)},
            {cj.pz(88), cj.vx(93)},
            {cj.pz(89), cj.vx(94)},
            {cj.pz(90), cj.vx(95)},
            {cj.pz(91), cj.vx(96)},
            {cj.pz(92), cj.vx(97)},
            {cj.pz(93), cj.vx(98)},
            {cj.pz(94), cj.vx(99)},
            {cj.pz(95), cj.vx(100)},
            {cj.pz(96), cj.vx(101)},
            {cj.pz(97), cj.vx(102)},
            {cj.pz(98), cj.vx(103)},
            {cj.pz(11), cj.vx(104)},
            {cj.pz(99), cj.vx(105)},
            {cj.pz(100), cj.vx(106)},
            {cj.pz(101), cj.vx(107)},
            {cj.pz(102), cj.vx(108)},
            {cj.pz(103), cj.vx(109)},
            {cj.pz(104), cj.vx(110)},
            {cj.pz(105), cj.vx(111)},
            {cj.pz(106), cj.vx(112)},
            {cj.pz(107), cj.vx(113)},
            {cj.pz(108), cj.vx(114)},
            {cj.pz(109), cj.vx(115)},
            {cj.pz(110), cj.vx(116)},
            {cj.pz(111), cj.vx(117)},
            {cj.pz(112), cj.vx(118)},
            {cj.pz(113), cj.vx(119)},
            {cj.pz(114), cj.vx(120)},
            {cj.pz(31), cj.vx(121)},
            {cj.pz(115), cj.vx(122)},
            {cj.pz(116), cj.vx(123)},
            {cj.pz(117), cj.vx(124)},
            {cj.pz(118), cj.vx(125)},
            {cj.pz(119), cj.vx(126)},
            {cj.pz(120), cj.vx(127)},
            {cj.pz(121), cj.vx(128)},
            {cj.pz(122), cj.vx(129)},
            {cj.pz(123), cj.vx(130)},
            {cj.pz(124), cj.vx(131)},
            {cj.pz(125), cj.vx(132)},
            {cj.pz(126), cj.vx(133)},
            {cj.pz(127), cj.vx(134)},
            {cj.pz(128), cj.vx(135)},
            {cj.pz(129), cj.vx(136)},
            {cj.pz(130), cj.vx(137)},
            {cj.pz(131), cj.vx(138)},
            {cj.pz(132), cj.vx(139)},
            {cj.pz(133), cj.vx(140)},
            {cj.pz(134), cj.vx(141)},
            {cj.pz(135), cj.vx(142)},
            {cj.pz(136), cj.vx(143)},
            {cj.pz(137), cj.vx(144)},
            {cj.pz(138), cj.vx(145)},
            {cj.pz(139), cj.vx(146)},
            {cj.pz(140), cj.vx(147)},
            {cj.pz(141), cj.vx(148)},
            {cj.pz(13), cj.vx(149)},
            {cj.pz(142), cj.vx(150)},
            {cj.pz(143), cj.vx(151)},
            {cj.pz(144), cj.vx(152)},
            {cj.pz(145), cj.vx(153)},
            {cj.pz(146), cj.vx(154)},
            {cj.pz(147), cj.vx(155)},
            {cj.pz(148), cj.vx(156)},
            {cj.pz(149), cj.vx(157)},
            {cj.pz(150), cj.vx(158)},
            {cj.pz(151), cj.vx(159)},
            {cj.pz(152), cj.vx(160)},
            {cj.pz(153), cj.vx(161)},
            {cj.pz(154), cj.vx(162)},
            {cj.pz(155), cj.vx(163)},
            {cj.pz(156), cj.vx(164)},
            {cj.pz(157), cj.vx(165)},
            {cj.pz(158), cj.vx(166)},
            {cj.pz(159), cj.vx(167)},
            {cj.pz(160), cj.vx(168)},
            {cj.pz(161), cj.vx(169)},
            {cj.pz(162), cj.vx(170)},
            {cj.pz(163), cj.vx(171)},
            {cj.pz(164), cj.vx(172)},
            {cj.pz(165), cj.vx(173)},
            {cj.pz(166), cj.vx(174)},
            {cj.pz(167), cj.vx(175)},
            {cj.pz(168), cj.vx(176)},
            {cj.pz(169), cj.vx(177)},
            {cj.pz(170), cj.vx(178)},
            {cj.pz(171), cj.vx(179)},
            {cj.pz(172), cj.vx(180)},
            {cj.pz(173), cj.vx(181)},
            {cj.pz(174), cj.vx(182)},
            {cj.pz(175), cj.vx(183)},
            {cj.pz(176), cj.vx(184)},
            {cj.pz(177), cj.vx(185)},
            {cj.pz(178), cj.vx(186)},
            {cj.pz(179), cj.vx(187)},
            {cj.pz(180), cj.vx(188)},
            {cj.pz(181), cj.vx(189)},
            {cj.pz(182), cj.vx(190)},
            {cj.pz(183), cj.vx(191)},
            {cj.pz(184), cj.vx(192)},
            {cj.pz(185), cj.vx(193)},
            {cj.pz(186), cj.vx(194)},
            {cj.pz(187), cj.vx(195)},
            {cj.pz(188), cj.vx(196)},
            {cj.pz(189), cj.vx(197)},
            {cj.pz(190), cj.vx(198)},
            {cj.pz(191), cj.vx(199)},
            {cj.pz(192), cj.vx(200)},
            {cj.pz(193), cj.vx(201)},
            {cj.pz(194), cj.vx(202)},
            {cj.pz(195), cj.vx(203)},
            {cj.pz(196), cj.vx(204)},
            {cj.pz(197), cj.vx(205)},
            {cj.pz(198), cj.vx(206)},
            {cj.pz(199), cj.vx(207)},
            {cj.pz(200), cj.vx(208)},
            {cj.pz(201), cj.vx(209)},
            {cj.pz(202), cj.vx(210)},
            {cj.pz(203), cj.vx(211)},
            {cj.pz(204), cj.vx(212)},
            {cj.pz(205), cj.vx(213)},
            {cj.pz(206), cj.vx(214)},
            {cj.pz(207), cj.vx(215)},
            {cj.pz(208), cj.vx(216)},
            {cj.pz(209), cj.vx(217)},
            {cj.pz(210), cj.vx(218)},
            {cj.pz(211), cj.vx(219)},
            {cj.pz(212), cj.vx(220)},
            {cj.pz(213), cj.vx(221)},
            {cj.pz(214), cj.vx(222)},
            {cj.pz(215), cj.vx(223)},
            {cj.pz(216), cj.vx(224)},
            {cj.pz(217), cj.vx(225)},
            {cj.pz(218), cj.vx(226)},
            {cj.pz(219), cj.vx(227)},
            {cj.pz(220), cj.vx(228)},
            {cj.pz(221), cj.vx(229)},
            {cj.pz(222), cj.vx(230)},
            {cj.pz(223), cj.vx(231)},
            {cj.pz(224), cj.vx(232)},
            {cj.pz(225), cj.vx(233)},
            {cj.pz(226), cj.vx(234)},
            {cj.pz(227), cj.vx(235)},
            {cj.pz(228), cj.vx(236)},
            {cj.pz(229), cj.vx(237)},
            {cj.pz(230), cj.vx(238)},
            {cj.pz(231), cj.vx(239)},
            {cj.pz(232), cj.vx(240)},
            {cj.pz(233), cj.vx(241)},
            {cj.pz(234), cj.vx(242)},
            {cj.pz(235), cj.vx(243)},
            {cj.pz(236), cj.vx(244)},
            {cj.pz(17), cj.vx(245)},
            {cj.pz(237), cj.vx(246)},
            {cj.pz(238), cj.vx(247)},
            {cj.pz(239), cj.vx(248)},
            {cj.pz(240), cj.vx(249)},
            {cj.pz(241), cj.vx(250)},
            {cj.pz(242), cj.vx(251)},
            {cj.pz(243), cj.vx(252)},
            {cj.pz(244), cj.vx(253)},
            {cj.pz(245), cj.vx(254)},
            {cj.pz(246), cj.vx(255)},
            {cj.pz(247), cj.vx(256)},
            {cj.pz(248), cj.vx(257)},
            {cj.pz(249), cj.vx(258)},
            {cj.pz(250), cj.vx(259)},
            {cj.pz(251), cj.vx(260)},
            {cj.pz(252), cj.vx(261)},
            {cj.pz(253), cj.vx(262)},
            {cj.pz(254), cj.vx(263)},
            {cj.pz(255), cj.vx(264)},
            {cj.pz(256), cj.vx(265)},
            {cj.pz(257), cj.vx(266)},
            {cj.pz(258), cj.vx(267)},
            {cj.pz(259), cj.vx(268)},
            {cj.pz(260), cj.vx(269)},
            {cj.pz(261), cj.vx(270)},
            {cj.pz(262), cj.vx(271)},
            {cj.pz(263), cj.vx(272)},
            {cj.pz(264), cj.vx(273)},
            {cj.pz(265), cj.vx(274)},
            {cj.pz(30), cj.vx(21)},
        };
    }
}
