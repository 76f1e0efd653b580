/*
 * Provides option dictionaries and numeric bounds for the wireless mode settings, each read
 * through a static getter that rebuilds its value on every call. Dictionary getters pair a
 * ConstantTable.arr key with a StringTable.Get label. Bound getters return 0 for every minimum and
 * a ConstantTable.arr value for each maximum. Nothing is cached between calls beyond those two
 * tables.
 */
using System;
using System.Collections.Generic;

namespace FeatureActiLume.ViewModelDefaults
{
    public static class ActiLumeWirelessModeViewModelDefaults
    {
        #region OccupancyModes
        public static Dictionary<int, String> OccupancyModes
        {
            get
            {
                // Each read gets a fresh instance, and a duplicate key from two arr calls would
                // make Add throw ArgumentException.
                Dictionary<int, String> values = new Dictionary<int, String>();

                values.Add(ConstantTable.arr(0), StringTable.Get(11382));
                values.Add(ConstantTable.arr(2), StringTable.Get(11296));
                values.Add(ConstantTable.arr(4), StringTable.Get(11291));

                return values;
            }
        }
        #endregion

        #region LightStatus
        public static Dictionary<int, String> LightStatusValues
        {
            get
            {
                Dictionary<int, String> values = new Dictionary<int, String>();

                values.Add(ConstantTable.arr(0), StringTable.Get(11389));
                // There are only two entries here, unlike the three in OccupancyModes above.
                values.Add(ConstantTable.arr(2), StringTable.Get(11363));

                return values;
            }
        }
        #endregion

        #region RetentionTime
        public static Dictionary<int, String> RetentionTime
        {
            get
            {
                // Eight entries: the key lookups repeat the IrChannels sequence in
                // ActiLumeWirelessGeneralViewModelDefaults and add arr(9) as the last one.
                Dictionary<int, String> values = new Dictionary<int, String>();

                values.Add(ConstantTable.arr(0), StringTable.Get(11319));
                values.Add(ConstantTable.arr(2), StringTable.Get(12233));
                values.Add(ConstantTable.arr(4), StringTable.Get(12234));
                values.Add(ConstantTable.arr(5), StringTable.Get(12239));
                values.Add(ConstantTable.arr(8), StringTable.Get(12224));
                values.Add(ConstantTable.arr(7), StringTable.Get(12229));
                values.Add(ConstantTable.arr(10), StringTable.Get(12249));
                values.Add(ConstantTable.arr(9), StringTable.Get(12253));

                return values;
            }
        } 
        #endregion

        #region HoldTimer
        public static int MinHoldTimer
        {
            get { return 0; }
        }

        public static int MaxHoldTimer
        {
            get { return ConstantTable.arr(22); }
        }
        #endregion

        #region ProlongTimer
        public static int MinProlongTimer
        {
            get { return 0; }
        }

        public static int MaxProlongTimer
        {
            get { return ConstantTable.arr(23); }
        }
        #endregion

        #region BackgroundLevel
        public static int MinBackgroundLevel
        {
            get { return 0; }
        }

        /// <summary>
        /// The upper bound uses arr(21), the same lookup as MaxSetpointCorrectionFactor in the
        /// general defaults.
        /// </summary>
        public static int MaxBackgroundLevel
        {
            get { return ConstantTable.arr(21); }
        }
        #endregion

        #region CalibratedSetpoint
        public static int MinCalibratedSetpoint
        {
            get { return 0; }
        }

        /// <summary>
        /// This matches the calibrated setpoint range in the general defaults, so changing one
        /// without the other makes the two classes report different limits.
        /// </summary>
        public static int MaxCalibratedSetpoint
        {
            get { return ConstantTable.arr(19); }
        }
        #endregion
    }
}
