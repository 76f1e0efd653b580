/*
 * Supplies the option tables and setpoint bounds offered by a general-settings view model, each as
 * a static read-only property. Every dictionary maps an integer value, fetched by index from
 * ConstantTable.arr, to a display label from the Labels namespace or from StringTable. Each getter
 * builds its result on every access, so callers share no state and no call order is needed. The
 * same few arr indices recur across tables, so one integer serves as a key in several unrelated
 * lists.
 */
using System.Collections.Generic;
using FeatureActiLume.Labels;
namespace FeatureActiLume.ViewModelDefaults
{
    /// <summary>
    /// Defines the <see cref="ActiLumeWiredGeneralViewModelDefaults" />
    /// </summary>
    public static class ActiLumeWiredGeneralViewModelDefaults
    {
        #region Properties

        /// <summary>
        /// Gets the Configurations
        /// </summary>
        public static Dictionary<int, string> Configurations
        {
            // Because the dictionary is built inside the getter, each read allocates a fresh copy.
            // A caller may add or remove entries without changing what the next reader sees, but
            // two reads never return the same instance.
            get
            {
                // The collection initializer calls Add for each pair. If two arr indices yield the
                // same integer, the getter throws ArgumentException on every access instead of
                // keeping one entry.
                return new Dictionary<int, string>()
                {
                    { ConstantTable.arr(0), ConfigurationStrings.AutoFactoryDefaults },
                    { ConstantTable.arr(2), ConfigurationStrings.CustomFactoryDefaults },
                    { ConstantTable.arr(4), ConfigurationStrings.UserSettings }
                };
            }
        }

        /// <summary>
        /// Gets the IrChannels
        /// </summary>
        public static Dictionary<int, string> IrChannels
        {
            get
            {
                // Indices run 0, 2, 4, 5, 8, 7, 10 while the labels run Off, channels 1 to 4,
                // AllChannels, Plus. So Channel4 is keyed by arr(8) and AllChannels by arr(7), and
                // editing an index changes which stored value selects that label.
                return new Dictionary<int, string>()
                {
                    { ConstantTable.arr(0), IrChannelStrings.Off },
                    { ConstantTable.arr(2), StringConstants.Channel1 },
                    { ConstantTable.arr(4), StringConstants.Channel2 },
                    { ConstantTable.arr(5), StringConstants.Channel3 },
                    { ConstantTable.arr(8), StringConstants.Channel4 },
                    { ConstantTable.arr(7), IrChannelStrings.AllChannels },
                    { ConstantTable.arr(10), IrChannelStrings.Plus }
                };
            }
        }

        /// <summary>
        /// Gets the Regions
        /// </summary>
        public static Dictionary<int, string> Regions
        {
            get
            {
                // Only two regions are offered, so a value matching neither key has no label in
                // this table.
                return new Dictionary<int, string>()
                {
                    { ConstantTable.arr(0), RegionStrings.USA },
                    { ConstantTable.arr(2),RegionStrings.Canada }
                };
            }
        }

        /// <summary>
        /// Gets the OccupancyModes
        /// </summary>
        public static Dictionary<int, string> OccupancyModes
        {
            get
            {
                return new Dictionary<int, string>()
                {
                    { ConstantTable.arr(0), OccupancyModeStrings.OccupiedFirst  },
                    { ConstantTable.arr(2), OccupancyModeStrings.Nighttime  },
                    {ConstantTable.arr(4), OccupancyModeStrings.BarrierGate}
                    
                };
            }
        }

        /// <summary>
        /// Gets the PresenceSensorSensitivityValues
        /// </summary>
        public static Dictionary<int, string> PresenceSensorSensitivityValues
        {
            get
            {
                // Only arr(0) and arr(4) are keys and arr(2) is skipped, so a value equal to
                // arr(2) finds no sensitivity label here.
                return new Dictionary<int, string>()
                {
                    {ConstantTable.arr(0), PresenceSensorSensitivityValuesStrings.HighestSensitivity },
                    { ConstantTable.arr(4), PresenceSensorSensitivityValuesStrings.MediumSensitivity }
                };
            }
        }

        /// <summary>
        /// Gets the MinCalibratedSetpoint
        /// </summary>
        public static int MinCalibratedSetpoint { get { return ConstantTable.arr(0); } }

        /// <summary>
        /// Gets the MaxCalibratedSetpoint
        /// </summary>
        public static int MaxCalibratedSetpoint { get { return ConstantTable.arr(19); } }

        /// <summary>
        /// Gets the NightModeHoldTimes
        /// </summary>
        public static Dictionary<int, string> NightModeHoldTimes
        {
            get
            {
                // Unlike the other tables in this class, this one has no arr(0) entry; the minimum
                // hold time is keyed by arr(2).
                return new Dictionary<int, string>()
                {
                    {ConstantTable.arr(2), NightModeHoldTimesStrings.MinimumHoldTime },
                    {ConstantTable.arr(4), NightModeHoldTimesStrings.TenSeconds },
                    { ConstantTable.arr(5), NightModeHoldTimesStrings.ThirtySeconds },
                    { ConstantTable.arr(8), NightModeHoldTimesStrings.OneMinute },
                    { ConstantTable.arr(7), NightModeHoldTimesStrings.TwoMinutes },
                    { ConstantTable.arr(10), NightModeHoldTimesStrings.FourMinutes },
                    {ConstantTable.arr(9), NightModeHoldTimesStrings.SixMinutes },
                    {ConstantTable.arr(11), NightModeHoldTimesStrings.EightMinutes }
                };

            }
        }

        /// <summary>
        /// Gets the NightModeBackgroundLevels
        /// </summary>
        public static Dictionary<int, string> NightModeBackgroundLevels {
            get
            {
                // Eight levels keyed from arr(0) upward through the same index order as the other
                // lists, ending with arr(9) for the Two label.
                return new Dictionary<int, string>()
                {
                    { ConstantTable.arr(0), NightModeBackgroundLevelsStrings.OneFiftieth},
                    { ConstantTable.arr(2), NightModeBackgroundLevelsStrings.OneTwentyFifth },
                    { ConstantTable.arr(4), NightModeBackgroundLevelsStrings.OneTwelfth},
                    {  ConstantTable.arr(5), NightModeBackgroundLevelsStrings.OneSixth   },
                    {  ConstantTable.arr(8), NightModeBackgroundLevelsStrings.OneFourth   },
                    { ConstantTable.arr(7), NightModeBackgroundLevelsStrings.OneSecond   },
                    { ConstantTable.arr(10), NightModeBackgroundLevelsStrings.One   },
                    { ConstantTable.arr(9), NightModeBackgroundLevelsStrings.Two   }
                };
            }
        }

        /// <summary>
        /// Gets the NightModeProlongTimes
        /// </summary>
        public static Dictionary<int, string> NightModeProlongTimes
        {
            get
            {
                // The first label comes from StringTable by numeric id rather than from a named
                // label class. The last entry uses arr(20), an index that no other table in this
                // class uses.
                return new Dictionary<int, string>()
                {
                    {ConstantTable.arr(0), StringTable.Get(11767)},
                    { ConstantTable.arr(2), NightModeProlongTimesStrings.MinimumProlongTime },
                    { ConstantTable.arr(4), NightModeProlongTimesStrings.ThirtySeconds },
                    { ConstantTable.arr(5), NightModeProlongTimesStrings.OneMinute   },
                    {  ConstantTable.arr(8), NightModeProlongTimesStrings.FourMinutes  },
                    { ConstantTable.arr(7), NightModeProlongTimesStrings.EightMinutes   },
                    { ConstantTable.arr(10), NightModeProlongTimesStrings.SixteenMinutes   },
                    { ConstantTable.arr(20), NightModeProlongTimesStrings.FourHours  }
                };
            }
        }
        #endregion
    }
}
