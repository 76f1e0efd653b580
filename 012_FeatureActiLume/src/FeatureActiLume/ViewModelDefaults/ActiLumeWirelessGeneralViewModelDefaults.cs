/*
 * Supplies fixed option lists and numeric limits for the wireless general settings through static
 * getters. Each dictionary getter maps a ConstantTable.arr value to a StringTable.Get label, and
 * each range is a Min/Max pair whose lower bound is either 0 or another table value.
 */
using System;
using System.Collections.Generic;

namespace FeatureActiLume.ViewModelDefaults
{
    public static class ActiLumeWirelessGeneralViewModelDefaults
    {
        #region IrChannels
        public static Dictionary<int, String> IrChannels
        {
            get
            {
                // A new dictionary is built on every read, so a caller can change its copy without
                // affecting later reads; Add throws if two arr lookups return the same key.
                Dictionary<int, String> values = new Dictionary<int, String>();

                values.Add(ConstantTable.arr(0), StringTable.Get(11339));
                values.Add(ConstantTable.arr(2), StringTable.Get(11341));
                values.Add(ConstantTable.arr(4), StringTable.Get(11447));
                values.Add(ConstantTable.arr(5), StringTable.Get(11337));
                values.Add(ConstantTable.arr(8), StringTable.Get(11329));
                values.Add(ConstantTable.arr(7), StringTable.Get(11343));
                values.Add(ConstantTable.arr(10), StringTable.Get(11445));

                return values;
            }
        } 
        #endregion

        #region CalibratedSetpoint
        /// <summary>
        /// These are the same bounds as MinCalibratedSetpoint and MaxCalibratedSetpoint in
        /// ActiLumeWirelessModeViewModelDefaults: 0 up to arr(19).
        /// </summary>
        public static int MinCalibratedSetpoint
        {
            get { return 0; }
        }

        public static int MaxCalibratedSetpoint
        {
            get { return ConstantTable.arr(19); }
        }
        #endregion

        #region SetpointCorrectionFactor
        /// <summary>
        /// Unlike the other ranges, both bounds here come from ConstantTable, so the lower bound is
        /// not fixed at 0.
        /// </summary>
        public static int MinSetpointCorrectionFactor
        {
            get { return ConstantTable.arr(25); }
        }

        public static int MaxSetpointCorrectionFactor
        {
            get { return ConstantTable.arr(21); }
        }
        #endregion
       
        #region Region
        public static int MinRegion
        {
            get { return 0; }
        }

        public static int MaxRegion
        {
            get { return ConstantTable.arr(2); }
        }
        #endregion

        #region OccupancyModeOverrideValues
        public static Dictionary<int, String> OccupancyModeOverrideValues
        {
            get
            {
                Dictionary<int, String> values = new Dictionary<int, String>();

                // Three entries, keyed by the same arr(0), arr(2) and arr(4) lookups that begin
                // IrChannels.
                values.Add(ConstantTable.arr(0), StringTable.Get(11331));
                values.Add(ConstantTable.arr(2), StringTable.Get(11346));
                values.Add(ConstantTable.arr(4), StringTable.Get(11352));

                return values;
            }
        }
        #endregion
    }
}
