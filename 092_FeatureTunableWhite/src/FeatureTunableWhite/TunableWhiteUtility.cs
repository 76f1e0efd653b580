using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureTunableWhite
{
    /// <summary>
    /// Utility class for calculating TC and duty cycle parameters for the given driver and LED.
    /// </summary>
    public static class TunableWhiteUtility
    {
        /// <summary>
        /// One reference row: a colour temperature and its x and y chromaticity coordinates.
        /// </summary>
        private struct ReferencePoint
        {
            public int Tc { get; set; }
            public double X { get; set; }
            public double Y { get; set; }
        }
        /// <summary>
        /// Reference chromaticity points keyed by colour temperature. The key must equal the
        /// point's own Tc, because GetReferenceEntries looks entries up again by Tc. Interpolation
        /// also assumes the insertion order is by ascending Tc.
        /// </summary>
        private static readonly Dictionary<int, ReferencePoint> _tcReferenceTable = new Dictionary<int, ReferencePoint>()
        {
            { CalibrationConstants.qu(105), new ReferencePoint { Tc = CalibrationConstants.qu(105), X = CalibrationConstants.yb(11), Y = CalibrationConstants.yb(12) } },
            { CalibrationConstants.qu(113), new ReferencePoint { Tc = CalibrationConstants.qu(113), X = CalibrationConstants.yb(13), Y = CalibrationConstants.yb(14) } },
            { CalibrationConstants.qu(114), new ReferencePoint { Tc = CalibrationConstants.qu(114), X = CalibrationConstants.yb(15), Y = CalibrationConstants.yb(16) } },
            { CalibrationConstants.qu(115), new ReferencePoint { Tc = CalibrationConstants.qu(115), X = CalibrationConstants.yb(17), Y = CalibrationConstants.yb(18) } },
            { CalibrationConstants.qu(116), new ReferencePoint { Tc = CalibrationConstants.qu(116), X = CalibrationConstants.yb(19), Y = CalibrationConstants.yb(20) } },
            { CalibrationConstants.qu(117), new ReferencePoint { Tc = CalibrationConstants.qu(117), X = CalibrationConstants.yb(21), Y = CalibrationConstants.yb(22) } },
            { CalibrationConstants.qu(107), new ReferencePoint { Tc = CalibrationConstants.qu(107), X = CalibrationConstants.yb(23), Y = CalibrationConstants.yb(24) } },
            { CalibrationConstants.qu(118), new ReferencePoint { Tc = CalibrationConstants.qu(118), X = CalibrationConstants.yb(25), Y = CalibrationConstants.yb(26) } },
            { CalibrationConstants.qu(119), new ReferencePoint { Tc = CalibrationConstants.qu(119), X = CalibrationConstants.yb(27), Y = CalibrationConstants.yb(28) } },
            { CalibrationConstants.qu(120), new ReferencePoint { Tc = CalibrationConstants.qu(120), X = CalibrationConstants.yb(29), Y = CalibrationConstants.yb(30) } },
            { CalibrationConstants.qu(121), new ReferencePoint { Tc = CalibrationConstants.qu(121), X = CalibrationConstants.yb(31), Y = CalibrationConstants.yb(32) } },
            { CalibrationConstants.qu(122), new ReferencePoint { Tc = CalibrationConstants.qu(122), X = CalibrationConstants.yb(33), Y = CalibrationConstants.yb(34) } },
            { CalibrationConstants.qu(123), new ReferencePoint { Tc = CalibrationConstants.qu(123), X = CalibrationConstants.yb(35), Y = CalibrationConstants.yb(36) } },
            { CalibrationConstants.qu(124), new ReferencePoint { Tc = CalibrationConstants.qu(124), X = CalibrationConstants.yb(37), Y = CalibrationConstants.yb(38) } },
            { CalibrationConstants.qu(125), new ReferencePoint { Tc = CalibrationConstants.qu(125), X = CalibrationConstants.yb(39), Y = CalibrationConstants.yb(40) } },
            { CalibrationConstants.qu(126), new ReferencePoint { Tc = CalibrationConstants.qu(126), X = CalibrationConstants.yb(41), Y = CalibrationConstants.yb(42) } },
            { CalibrationConstants.qu(127), new ReferencePoint { Tc = CalibrationConstants.qu(127), X = CalibrationConstants.yb(43), Y = CalibrationConstants.yb(44) } },
            { CalibrationConstants.qu(128), new ReferencePoint { Tc = CalibrationConstants.qu(128), X = CalibrationConstants.yb(45), Y = CalibrationConstants.yb(46) } },
            { CalibrationConstants.qu(129), new ReferencePoint { Tc = CalibrationConstants.qu(129), X = CalibrationConstants.yb(47), Y = CalibrationConstants.yb(48) } },
            { CalibrationConstants.qu(130), new ReferencePoint { Tc = CalibrationConstants.qu(130), X = CalibrationConstants.yb(49), Y = CalibrationConstants.yb(50) } },
            { CalibrationConstants.qu(131), new ReferencePoint { Tc = CalibrationConstants.qu(131), X = CalibrationConstants.yb(51), Y = CalibrationConstants.yb(52) } },
            { CalibrationConstants.qu(132), new ReferencePoint { Tc = CalibrationConstants.qu(132), X = CalibrationConstants.yb(53), Y = CalibrationConstants.yb(54) } },
            { CalibrationConstants.qu(133), new ReferencePoint { Tc = CalibrationConstants.qu(133), X = CalibrationConstants.yb(55), Y = CalibrationConstants.yb(56) } },
            { CalibrationConstants.qu(134), new ReferencePoint { Tc = CalibrationConstants.qu(134), X = CalibrationConstants.yb(57), Y = CalibrationConstants.yb(58) } },
            { CalibrationConstants.qu(135), new ReferencePoint { Tc = CalibrationConstants.qu(135), X = CalibrationConstants.yb(59), Y = CalibrationConstants.yb(60) } },
            { CalibrationConstants.qu(136), new ReferencePoint { Tc = CalibrationConstants.qu(136), X = CalibrationConstants.yb(61), Y = CalibrationConstants.yb(62) } },
            { CalibrationConstants.qu(108), new ReferencePoint { Tc = CalibrationConstants.qu(108), X = CalibrationConstants.yb(63), Y = CalibrationConstants.yb(64) } },
            { CalibrationConstants.qu(137), new ReferencePoint { Tc = CalibrationConstants.qu(137), X = CalibrationConstants.yb(65), Y = CalibrationConstants.yb(66) } },
            { CalibrationConstants.qu(138), new ReferencePoint { Tc = CalibrationConstants.qu(138), X = CalibrationConstants.yb(67), Y = CalibrationConstants.yb(68) } },
            { CalibrationConstants.qu(106), new ReferencePoint { Tc = CalibrationConstants.qu(106), X = CalibrationConstants.yb(69), Y = CalibrationConstants.yb(70) } },
        };

        #region Reference Table Functions

        /// <summary>
        /// Calculates the estimated x value for the given color temperature.
        /// </summary>
        /// <param name="tc">The color temperature to calculate the x value for.</param>
        /// <returns>The estimated x value for the give color temperature.</returns>
        public static double ApproximateX(int tc) => CalculateFromTable(tc, point => point.X, (point1, point2) => new Tuple<double, double>(point1.X, point2.X));

        /// <summary>
        /// Calculates the estimated y value for the given color temperature.
        /// </summary>
        /// <param name="tc">The color temperature to calculate the y value for.</param>
        /// <returns>The estimated y value for theg given color temperature.</returns>
        public static double ApproximateY(int tc) => CalculateFromTable(tc, point => point.Y, (point1, point2) => new Tuple<double, double>(point1.Y, point2.Y));

        /// <summary>
        /// Calculates the color temperature from the given x and y coordinates.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <returns>The color temperature for the given coordinates.</returns>
        /// <remarks>Based on McCamy's Approximation.</remarks>
        public static double ColorTemperatureApproximation(double x, double y)
        {
            // McCamy-style form. n is the slope from a fixed epicentre to (x, y), and the cubic in
            // n yields the colour temperature in kelvin. y equal to the epicentre's y divides by
            // zero, giving infinity or NaN.
            double n = (x - CalibrationConstants.yb(0)) / (CalibrationConstants.yb(1) - y);

            return CalibrationConstants.yb(2) * System.Math.Pow(n, CalibrationConstants.yb(3)) + CalibrationConstants.yb(4) * System.Math.Pow(n, CalibrationConstants.yb(5)) + CalibrationConstants.yb(6) * n + CalibrationConstants.yb(7);
        }

        #endregion

        #region Duty Cycle TC Table

        /// <summary>
        /// A struct representing a dutycycle TC table row.
        /// </summary>
        public struct DutyCycleTc
        {
            /// <summary>
            /// 1-based row number in the generated table.
            /// </summary>
            public int Point { get; set; }
            public byte DutyCycle { get; set; }
            /// <summary>
            /// Colour temperature as mirek times the scale factor. A value of 0 here is not a
            /// temperature but the fallback written when the mix could not be evaluated.
            /// </summary>
            public ushort DeciMirek { get; set; }
        }

        /// <summary>
        /// Calculates the duty cycle TC table for the given values.
        /// </summary>
        /// <param name="viewModel">The values to base the calculation on.</param>
        /// <returns>The duty cycle TC table.</returns>
        public static List<DutyCycleTc> CalculateDutyCycleTcTable(TunableWhiteViewModelData viewModel)
        {
            // Both channels' coordinates are resolved once, before the loop, because they do not
            // depend on the duty cycle.
            GetCoolWarmXY(viewModel, out double coolX, out double coolY, out double warmX, out double warmY);

            var list = new List<DutyCycleTc>(CalibrationConstants.qu(29));

            for (int point = 0; point < CalibrationConstants.qu(29); point++)
            {
                var entry = new DutyCycleTc();
                // The duty cycle falls by a fixed step per row, starting from the top value. The
                // byte cast wraps rather than clamps, so the start value, step and row count must
                // keep every row within 0 to 255.
                entry.DutyCycle = (byte)(CalibrationConstants.qu(7) - (point * CalibrationConstants.qu(13)));
                // Point numbers are 1-based, while the loop index is 0-based.
                entry.Point = (point + 1);
                // Efficacies come from the rated lumen and current. A rated current of zero gives
                // infinity or NaN, which can reach the NaN fallback in CalculateDeciMirek. All
                // four .Value reads require those view-model values to be set.
                entry.DeciMirek = CalculateDeciMirek(entry.DutyCycle, coolX, coolY, warmX, warmY, Efficacy(viewModel.CoolRatedLm.Value, viewModel.CoolRatedCurrent.Value), Efficacy(viewModel.WarmRatedLm.Value, viewModel.WarmRatedCurrent.Value));

                list.Add(entry);
            }

            return list;
        }

        /// <summary>
        /// Calculates the duty cycle TC table for the given values.
        /// </summary>
        /// <param name="viewModel">The values to base the calculation on.</param>
        /// <returns>The duty cycle TC table.</returns>
        public static List<DutyCycleTc> CalculateDutyCycleTcTable(TunableWhiteWithoutDALI209ViewModelData viewModel)
        {
            // Same algorithm as the other overload, for the view-model type without DALI-209 data.
            GetCoolWarmXY(viewModel, out double coolX, out double coolY, out double warmX, out double warmY);

            var list = new List<DutyCycleTc>(CalibrationConstants.qu(29));

            for (int point = 0; point < CalibrationConstants.qu(29); point++)
            {
                var entry = new DutyCycleTc();
                // Same row stepping as the overload above. The two overloads must stay in step so
                // both view-model types produce identical tables.
                entry.DutyCycle = (byte)(CalibrationConstants.qu(7) - (point * CalibrationConstants.qu(13)));
                entry.Point = (point + 1);
                entry.DeciMirek = CalculateDeciMirek(entry.DutyCycle, coolX, coolY, warmX, warmY, Efficacy(viewModel.CoolRatedLm.Value, viewModel.CoolRatedCurrent.Value), Efficacy(viewModel.WarmRatedLm.Value, viewModel.WarmRatedCurrent.Value));

                list.Add(entry);
            }

            return list;
        }

        #endregion

        #region LED calculation helpers

        /// <summary>
        /// Converts the LED AOC value to lumen.
        /// </summary>
        /// <param name="warmLedAoc">The warm LED AOC value.</param>
        /// <param name="warmRatedLm">The warm LED rated lumen.</param>
        /// <param name="warmRatedCurrent">The warm LED rated current.</param>
        /// <returns>The converted lumen for the given AOC.</returns>
        public static double WarmLedLm(ushort warmLedAoc, ushort warmRatedLm, ushort warmRatedCurrent) => warmLedAoc * Efficacy(warmRatedLm, warmRatedCurrent);

        /// <summary>
        /// Converts the LED AOC value to lumen.
        /// </summary>
        /// <param name="coolLedAoc">The cool LED AOC value.</param>
        /// <param name="coolRatedLm">The cool LED rated lumen.</param>
        /// <param name="coolRatedCurrent">The cool LED rated current.</param>
        /// <returns>The converted lumen for the given AOC.</returns>
        public static double CoolLedLm(ushort coolLedAoc, ushort coolRatedLm, ushort coolRatedCurrent) => coolLedAoc * Efficacy(coolRatedLm, coolRatedCurrent);

        /// <summary>
        /// Converts the LED lumen to AOC value.
        /// </summary>
        /// <param name="warmLedLm">The warm LED lumen.</param>
        /// <param name="warmRatedLm">The warm LED rated lumen.</param>
        /// <param name="warmRatedCurrent">The warm LED rated current.</param>
        /// <returns>The converted AOC for the given lumen.</returns>
        public static double WarmLedAoc(ushort warmLedLm, ushort warmRatedLm, ushort warmRatedCurrent) => warmLedLm / Efficacy(warmRatedLm, warmRatedCurrent);

        /// <summary>
        /// Calculates the cool LED AOC min value.
        /// </summary>
        /// <param name="driverAocMin">The driver AOC min value.</param>
        /// <param name="eff1">The first efficacy.</param>
        /// <param name="eff2">The secound efficacy.</param>
        /// <returns>Calculated cool LED AOC min value.</returns>
        public static ushort CoolAocMin(ushort driverAocMin, double eff1, double eff2) => (ushort)Math.Max((driverAocMin * (eff2 / eff1)), driverAocMin);

        /// <summary>
        /// Calculates the cool LED AOC max value.
        /// </summary>
        /// <param name="driverAocMax">The driver AOC max value.</param>
        /// <param name="eff1">The first efficacy.</param>
        /// <param name="eff2">The secound efficacy.</param>
        /// <returns>Calculated cool LED AOC max.</returns>
        public static ushort CoolAocMax(ushort driverAocMax, double eff1, double eff2) => (ushort)Math.Min((driverAocMax * (eff2 / eff1)), driverAocMax);

        /// <summary>
        /// Calculates the warm LED AOC min value.
        /// </summary>
        /// <param name="driverAocMin">The driver AOC min value.</param>
        /// <param name="eff1">The first efficacy.</param>
        /// <param name="eff2">The secound efficacy.</param>
        /// <returns>Calculated warm LED AOC min.</returns>
        public static ushort WarmAocMin(ushort driverAocMin, double eff1, double eff2) => (ushort)Math.Max((driverAocMin * (eff1 / eff2)), driverAocMin);

        /// <summary>
        /// Calculates the warm LED AOC max value.
        /// </summary>
        /// <param name="driverAocMax">The driver AOC max value.</param>
        /// <param name="eff1">The first efficacy.</param>
        /// <param name="eff2">The secound efficacy.</param>
        /// <returns>Calculated warm LED AOC max.</returns>
        public static ushort WarmAocMax(ushort driverAocMax, double eff1, double eff2) => (ushort)Math.Min((driverAocMax * (eff1 / eff2)), driverAocMax);

        /// <summary>
        /// Calculates the Efficacy for the given ratedLumen and ratedCurrent.
        /// </summary>
        /// <param name="ratedLumen">The LED rated lumen.</param>
        /// <param name="ratedCurrent">The LED rated current.</param>
        /// <returns>The Efficacy.</returns>
        public static double Efficacy(int ratedLumen, int ratedCurrent) => ratedLumen / (double)ratedCurrent;

        #endregion

        /// <summary>
        /// Uses interpolation to approximate an X or Y value for the given TC.
        /// </summary>
        /// <param name="tc">The color temperature the calculate the coordinate for.</param>
        /// <param name="onPointAccess">Predicate for returning the x or y value for a reference table entry.</param>
        /// <param name="calculateAccess">Predicate for returning the x or y tuple value for 2 reference table entries.</param>
        /// <returns>The X or Y value for the given color temperature.</returns>
        private static double CalculateFromTable(int tc, Func<ReferencePoint, double> onPointAccess, Func<ReferencePoint, ReferencePoint, Tuple<double, double>> calculateAccess)
        {
            // The reference table contains an entry for the exact color temperature we need the coordinate for.
            if (_tcReferenceTable.ContainsKey(tc))
            {
                // An exact hit returns the stored coordinate directly. This also keeps keys on the
                // range edges out of GetReferenceEntries, whose strict comparisons would not match
                // them.
                return onPointAccess(_tcReferenceTable[tc]);
            }
            else
            {
                // Calculate the result from the reference color temperatures by using approximation.
                var tuple = GetReferenceEntries(tc);
                ReferencePoint x1 = tuple.Item1;
                int targetTCStart = x1.Tc;
                ReferencePoint x2 = tuple.Item2;
                int targetTCEnd = x2.Tc;
                // The selector is called twice to get both coordinates from the same pair. It must
                // return the lower-Tc point's value as Item1 and the higher-Tc point's value as
                // Item2, matching targetTCStart and targetTCEnd.
                double result2 = calculateAccess(tuple.Item1, tuple.Item2).Item2;
                double result1 = calculateAccess(tuple.Item1, tuple.Item2).Item1;

                // Linear interpolation between the two bracketing points. For example, with points
                // 3000 → 0.44 and 3500 → 0.41, a tc of 3200 gives (0.41 - 0.44) / 500 * 200 + 0.44
                // = 0.428. The divisor is never zero because GetReferenceEntries only returns
                // pairs with Min < tc < Max.
                return ((result2 - result1) / (targetTCEnd - targetTCStart) * (tc - targetTCStart) + result1);
            }
        }

        /// <summary>
        /// Calculates a duty cycle diremek value.
        /// </summary>
        /// <param name="d1">The duty cycle to convert to decimirek.</param>
        /// <param name="x1">The current cool LED X coordinate.</param>
        /// <param name="y1">The current cool LED Y coordinate.</param>
        /// <param name="x2">The current warm LED X coordinate.</param>
        /// <param name="y2">The current warm LED Y coordinate.</param>
        /// <param name="eff1">The cool light efficacy.</param>
        /// <param name="eff2">The warm light efficacy.</param>
        /// <returns>A calculated decimirek value for the given duty cycle.</returns>
        private static ushort CalculateDeciMirek(double d1, double x1, double y1, double x2, double y2, double eff1, double eff2)
        {
            // d2 is the warm channel's share of the cycle, taken as the complement of the cool
            // duty cycle d1.
            double d2 = CalibrationConstants.yb(8) - d1;

            // Mixes the two LED colour points weighted by their on-times. The warm share d2 is
            // scaled by eff2 / eff1, so the weighting follows light output rather than time alone.
            // x and y share one denominator. When that denominator is zero, the result is NaN, or
            // infinity if only the denominator is zero.
            double y = ((y1 * y2 * (d1 + (d2 * (eff2 / eff1)))) / ((y2 * d1) + (y1 * d2 * (eff2 / eff1))));
            double x = ((x1 * y2 * d1) + (x2 * y1 * d2 * (eff2 / eff1))) / ((y2 * d1) + (y1 * d2 * (eff2 / eff1)));

            // A zero-over-zero mix gives NaN. In that case the colour-temperature step is skipped
            // and the fixed fallback value is returned instead.
            if (!(double.IsNaN(x) || double.IsNaN(y)))
            {
                double tc = ColorTemperatureApproximation(x, y);
                // Converts kelvin to mirek, then scales to the table's decimirek unit. The
                // (ushort) cast after rounding does not clamp, so a result outside 0 to 65535 does
                // not saturate.
                double mirek = CalibrationConstants.yb(9) / tc;
                double result = mirek * CalibrationConstants.yb(10);

                return (ushort)Math.Round(result);
            }

            // Fallback decimirek for a duty cycle whose mix could not be evaluated.
            return (ushort)CalibrationConstants.qu(6);
        }

        /// <summary>
        /// Retrieves the x and y coordinates from the given viewmodel as double values.
        /// </summary>
        /// <param name="viewModel">The viewmodel to get the coordinates from.</param>
        /// <param name="coolX">Receives the cool x value.</param>
        /// <param name="coolY">Receives the cool y value.</param>
        /// <param name="warmX">Receives the warm x value.</param>
        /// <param name="warmY">Receives the warm y value.</param>
        private static void GetCoolWarmXY(TunableWhiteViewModelData viewModel, out double coolX, out double coolY, out double warmX, out double warmY)
        {
            // Configuration method 0 takes the coordinates as entered, stored as integers scaled
            // by XYMultiplyFactor. Method 1 derives them from the physical coolest and warmest
            // colour temperatures through the reference table. Any other value throws.
            if (viewModel.ConfigurationMethod.Value == 0)
            {
                // The double cast forces floating-point division. Without it, integer division
                // would truncate every coordinate to 0.
                coolX = ((double)viewModel.CoolX.Value) / viewModel.XYMultiplyFactor;
                coolY = ((double)viewModel.CoolY.Value) / viewModel.XYMultiplyFactor;
                warmX = ((double)viewModel.WarmX.Value) / viewModel.XYMultiplyFactor;
                warmY = ((double)viewModel.WarmY.Value) / viewModel.XYMultiplyFactor;
            }
            else if (viewModel.ConfigurationMethod.Value == 1)
            {
                // Each of these calls throws ArgumentOutOfRangeException when the colour
                // temperature lies outside the reference table range.
                coolX = ApproximateX(viewModel.TcPhysicalCoolest.Value);
                coolY = ApproximateY(viewModel.TcPhysicalCoolest.Value);
                warmX = ApproximateX(viewModel.TcPhysicalWarmest.Value);
                warmY = ApproximateY(viewModel.TcPhysicalWarmest.Value);
            }
            else
            {
                // Only methods 0 and 1 are handled, so an unknown method fails here rather than
                // producing a table from unset coordinates.
                throw new ArgumentException(ErrorMessages.qr(13208));
            }
        }

        /// <summary>
        /// Retrieves the x and y coordinates from the given viewmodel as double values.
        /// </summary>
        /// <param name="viewModel">The viewmodel to get the coordinates from.</param>
        /// <param name="coolX">Receives the cool x value.</param>
        /// <param name="coolY">Receives the cool y value.</param>
        /// <param name="warmX">Receives the warm x value.</param>
        /// <param name="warmY">Receives the warm y value.</param>
        private static void GetCoolWarmXY(TunableWhiteWithoutDALI209ViewModelData viewModel, out double coolX, out double coolY, out double warmX, out double warmY)
        {
            // Mirrors the other GetCoolWarmXY overload and must keep the same method codes.
            if (viewModel.ConfigurationMethod.Value == 0)
            {
                coolX = ((double)viewModel.CoolX.Value) / viewModel.XYMultiplyFactor;
                coolY = ((double)viewModel.CoolY.Value) / viewModel.XYMultiplyFactor;
                warmX = ((double)viewModel.WarmX.Value) / viewModel.XYMultiplyFactor;
                warmY = ((double)viewModel.WarmY.Value) / viewModel.XYMultiplyFactor;
            }
            else if (viewModel.ConfigurationMethod.Value == 1)
            {
                coolX = ApproximateX(viewModel.TcPhysicalCoolest.Value);
                coolY = ApproximateY(viewModel.TcPhysicalCoolest.Value);
                warmX = ApproximateX(viewModel.TcPhysicalWarmest.Value);
                warmY = ApproximateY(viewModel.TcPhysicalWarmest.Value);
            }
            else
            {
                throw new ArgumentException(ErrorMessages.qr(13265));
            }
        }

        /// <summary>
        /// Gets the 2 points in the reference color temperature table referencing the two points the given tc lies in-between.
        /// </summary>
        /// <param name="tc">The color temperature to get the entries for.</param>
        /// <returns>A <see cref="Tuple{TItem1, TItem2}"/> containing the two reference points.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the given tc lies outside the reference list TC range.</exception>
        private static Tuple<ReferencePoint, ReferencePoint> GetReferenceEntries(int tc)
        {
            // Range guard. A tc below the smallest or above the largest table key cannot be
            // bracketed, so this throws instead of letting First() fail with a less specific
            // error.
            if (_tcReferenceTable.Keys.Min() > tc)
                throw new ArgumentOutOfRangeException(ErrorMessages.qr(13078), tc, string.Format(Strings.LocalizedText11, _tcReferenceTable.Keys.Min(), _tcReferenceTable.Keys.Max()));
            if (_tcReferenceTable.Keys.Max() < tc)
                throw new ArgumentOutOfRangeException(ErrorMessages.qr(13078), tc, string.Format(Strings.LocalizedText11, _tcReferenceTable.Keys.Min(), _tcReferenceTable.Keys.Max()));

            var referenceList = _tcReferenceTable.Values.ToList();
            // Pairs each entry with its successor, so this only finds a bracket if Values
            // enumerates in insertion order and the table is listed by ascending Tc. Any new
            // reference point must go in its sorted place. Both the Min and Max comparisons are
            // strict, so a tc equal to a key finds nothing here. That case never reaches this
            // method because CalculateFromTable checks ContainsKey first.
            var range = referenceList.GetRange(0, referenceList.Count - 1)
                .Select((x, i) => new { Min = x.Tc, Max = referenceList[i + 1].Tc })
                .Where((x, i) => (x.Min < tc) && (x.Max > tc)).First();

            return new Tuple<ReferencePoint, ReferencePoint>(_tcReferenceTable[range.Min], _tcReferenceTable[range.Max]);
        }
    }
}
