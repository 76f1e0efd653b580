/*
 * Supplies the value ranges and option tables used by a mode view model. Paired Min and Max
 * properties give numeric bounds, and dictionaries map integer values to display labels. Every
 * number comes from ConstantTable.arr by index except InfiniteTimeValue, a literal 255 that sits
 * outside those lookups. The daylight cutoff bounds are cast to byte, which under C#'s default
 * unchecked arithmetic keeps only the low eight bits. Each getter computes its result on every
 * call, so callers share no state and may change the dictionaries they receive.
 */
using System.Collections.Generic;
using FeatureActiLume.Labels;
namespace FeatureActiLume.ViewModelDefaults
{
    /// <summary>
    /// Defines the <see cref="ActiLumeWiredModeViewModelDefaults" />
    /// </summary>
    public static class ActiLumeWiredModeViewModelDefaults
    {
        #region Properties

        /// <summary>
        /// Gets the MinHoldTimer
        /// </summary>
        /// <summary>
        /// Prolong timer value that stands for an infinite prolong time (WiredModeDataHandler.PROLONG_TIME_INFINITE_VALUE).
        /// </summary>
        public static int InfiniteTimeValue { get { return 255; } }

        /// <summary>
        /// All three minimum timers read arr(0). MaxHoldTimer and MaxSmartTimer share arr(22) while
        /// MaxProlongTimer uses arr(23), so hold and smart timers have identical ranges and only
        /// the prolong range ends elsewhere.
        /// </summary>
        public static int MinHoldTimer { get { return ConstantTable.arr(0); } }

        /// <summary>
        /// Gets the MaxHoldTimer
        /// </summary>
        public static int MaxHoldTimer { get { return ConstantTable.arr(22); } }

        /// <summary>
        /// Gets the MinProlongTimer
        /// </summary>
        public static int MinProlongTimer { get { return ConstantTable.arr(0); } }

        /// <summary>
        /// Gets the MaxProlongTimer
        /// </summary>
        public static int MaxProlongTimer { get { return ConstantTable.arr(23); } }

        /// <summary>
        /// Gets the MinSmartTimer
        /// </summary>
        public static int MinSmartTimer { get { return ConstantTable.arr(0); } }

        /// <summary>
        /// Gets the MaxSmartTimer
        /// </summary>
        public static int MaxSmartTimer { get { return ConstantTable.arr(22); } }

        /// <summary>
        /// Gets the LightStatusValues
        /// </summary>
        public static Dictionary<int, string> LightStatusValues
        {
            // Built with explicit Add calls instead of an initializer; the behaviour is the same,
            // a new two-entry dictionary on each read.
            get
            {
                var statusValues = new Dictionary<int, string>();
                // Add throws ArgumentException if arr(2) returns the same integer as arr(0), so
                // these two indices must stay distinct.
                statusValues.Add(ConstantTable.arr(0), LightStatusValueStrings.AlwaysOn);
                statusValues.Add(ConstantTable.arr(2), LightStatusValueStrings.AlwaysOff);
                return statusValues;
            }
        }

        /// <summary>
        /// Gets the MinBackgroundLevel
        /// </summary>
        public static int MinBackgroundLevel { get { return ConstantTable.arr(0); } }

        /// <summary>
        /// Gets the MaxBackgroundLevel
        /// </summary>
        public static int MaxBackgroundLevel { get { return ConstantTable.arr(21); } }

        /// <summary>
        /// Gets the MinDwellTime
        /// </summary>
        public static int MinDwellTime { get { return ConstantTable.arr(0); } }

        /// <summary>
        /// Gets the MaxDwellTime
        /// </summary>
        public static int MaxDwellTime { get { return ConstantTable.arr(17); } }

        /// <summary>
        /// Gets the MinCalibratedSetpoint
        /// </summary>
        public static int MinCalibratedSetpoint { get { return ConstantTable.arr(0); } }

        /// <summary>
        /// Gets the MaxCalibratedSetpoint
        /// </summary>
        public static int MaxCalibratedSetpoint { get { return ConstantTable.arr(19); } }

        /// <summary>
        /// Gets the MinDaylightRegulationCutoff
        /// </summary>
        public static byte MinDaylightRegulationCutoff { get { return (byte)ConstantTable.arr(0); } }

        /// <summary>
        /// Gets the MaxDaylightRegulationCutoff
        /// </summary>
        public static byte MaxDaylightRegulationCutoff { get { return (byte)ConstantTable.arr(24); } }

        /// <summary>
        /// Gets the OccupancyModes
        /// </summary>
        public static Dictionary<int, string> OccupancyModes
        {
            get
            {
                // Labels here come from StringTable by numeric id, not from OccupancyModeStrings
                // as in the general defaults class. The two OccupancyModes tables therefore share
                // the keys arr(0), arr(2) and arr(4) but can show different text.
                return new Dictionary<int, string>()
                {
                    { ConstantTable.arr(0), StringTable.Get(11616) },
                    { ConstantTable.arr(2), StringTable.Get(11546) },
                    { ConstantTable.arr(4), StringTable.Get(11637) }
                };
            }
        }

        /// <summary>
        /// Gets the GraceTimerValues
        /// </summary>
        public static Dictionary<int, string> GraceTimerValues
        {
            // As with every dictionary getter here, the table is rebuilt per read. Comparing two
            // reads with == tests reference identity and is false, so compare contents instead.
            get
            {
                // Six entries keyed in the order arr(0), 2, 4, 5, 8, 7. Looking up arr(8) gives
                // FiveMinutes and arr(7) gives SevenAndAHalfMinutes.
                return new Dictionary<int, string>()
                {
                    { ConstantTable.arr(0), GraceTimerValueStrings.OffSeconds },
                    { ConstantTable.arr(2), GraceTimerValueStrings.ThirtySeconds },
                    { ConstantTable.arr(4), GraceTimerValueStrings.OneMinute },
                    { ConstantTable.arr(5), GraceTimerValueStrings.TwoMinutes },
                    { ConstantTable.arr(8), GraceTimerValueStrings.FiveMinutes},
                    { ConstantTable.arr(7), GraceTimerValueStrings.SevenAndAHalfMinutes},
                };

            }
        }

        /// <summary>
        /// Gets the RetentionTimes
        /// </summary>
        public static Dictionary<int, string> RetentionTimes
        {
            get
            {
                // Eight entries over indices 0, 2, 4, 5, 8, 7, 10, 9. A value equal to arr(10)
                // resolves to ThirtyMinutes, and arr(9) resolves to OneHourTwentyMinutes.
                return new Dictionary<int, string>()
                {
                    { ConstantTable.arr(0), RetentionTimesStrings.TwelveSeconds },
                    { ConstantTable.arr(2), RetentionTimesStrings.FifteenSeconds },
                    { ConstantTable.arr(4), RetentionTimesStrings.ThirtyOneSeconds },
                    { ConstantTable.arr(5), RetentionTimesStrings.OneMinute},
                    { ConstantTable.arr(8), RetentionTimesStrings.FiveMinutes},
                    { ConstantTable.arr(7), RetentionTimesStrings.TenMinutes},
                    { ConstantTable.arr(10), RetentionTimesStrings.ThirtyMinutes},
                    { ConstantTable.arr(9), RetentionTimesStrings.OneHourTwentyMinutes}
                };

            }
        }

        /// <summary>
        /// Gets the DaylightRegulationOffsets
        /// </summary>
        public static Dictionary<int, string> DaylightRegulationOffsets
        {
            get
            {
                // The eight offset labels reuse the retention-time keys exactly. One integer
                // therefore names a retention time in RetentionTimes and an offset here, and its
                // meaning depends on which table the caller queries.
                return new Dictionary<int, string>()
                {
                    { ConstantTable.arr(0), DaylightRegulationOffsetsStrings.OneOverFiftyPointOneSeven},
                    { ConstantTable.arr(2), DaylightRegulationOffsetsStrings.OneOverTwentyFivePointOneTwo},
                    { ConstantTable.arr(4), DaylightRegulationOffsetsStrings.OneOverTwelvePointOneSix},
                    { ConstantTable.arr(5), DaylightRegulationOffsetsStrings.OneOverSixPointOneSeven},
                    { ConstantTable.arr(8), DaylightRegulationOffsetsStrings.OneOverThreePointTwentySeven},
                    { ConstantTable.arr(7), DaylightRegulationOffsetsStrings.OneOverOnePointCeroThree},
                    { ConstantTable.arr(10), DaylightRegulationOffsetsStrings.OneDividedByFiftyPointTwentySeven},
                    { ConstantTable.arr(9), DaylightRegulationOffsetsStrings.OneDividedByTwentyFivePointOneSeven},
                };

            }
        }

        /// <summary>
        /// Gets the LinkingOptions
        /// </summary>
        public static Dictionary<int, string> LinkingOptions
        {
            get
            {
                // Three linking options on keys arr(0), arr(2) and arr(4), the same keys as
                // OccupancyModes. The trailing comma after the last pair is allowed by C# and adds
                // no entry.
                return new Dictionary<int, string>()
                {
                    { ConstantTable.arr(0), LinkingOptionsStrings.OneWayLinkReceiveOnly},
                    { ConstantTable.arr(2), LinkingOptionsStrings.TwoWayLinkDimLevelOnly},
                    { ConstantTable.arr(4), LinkingOptionsStrings.TwoWayLinkDimAndTrimLevel},
                };
            }
        }
        
        /// <summary>
        /// Gets the MinSwitchOnLevel
        /// </summary>
        public static int MinSwitchOnLevel { get { return ConstantTable.arr(0); } }

        /// <summary>
        /// Gets the MaxSwitchOnLevel
        /// </summary>
        public static int MaxSwitchOnLevel { get { return ConstantTable.arr(21); } } 
        #endregion
    }
}
