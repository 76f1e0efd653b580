/*
 * Maps a wireless occupancy mode and a group index to an occupancy setting for the
 * OneToTenVZentevik 4_1_2 defaults. GetOccupancyMode rebuilds a table from mode keys to per-group
 * arrays on every call, then indexes it by mode and then by group. Most keys get zero-filled
 * arrays, so they answer 0 for any group. A few keys use the pattern from CreateOccupiedModes,
 * which sets the first slot and leaves the rest at zero.
 */
using System.Collections.Generic;

namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWirelessDefaults
{
    public partial class ActiLumeWirelessModeOneToTenVZentevikDefaults_4_1_2 : IActiLumeWirelessModeDeviceSpecificDefaults
    {
        public int GetOccupancyMode(int mode, int group)
        {
            // The table is built fresh on each call, so nothing is shared between calls and each
            // key holds its own array instance.
            Dictionary<int, int[]> dictionary = new Dictionary<int, int[]>();
            dictionary.Add(ConstantTable.arr(2), new int[ConstantTable.arr(2)]);
            dictionary.Add(ConstantTable.arr(4), new int[ConstantTable.arr(2)]);
            dictionary.Add(ConstantTable.arr(5), CreateOccupiedModes());
            dictionary.Add(ConstantTable.arr(8), CreateOccupiedModes());
            dictionary.Add(ConstantTable.arr(7), new int[ConstantTable.arr(2)]);
            dictionary.Add(ConstantTable.arr(10), new int[ConstantTable.arr(2)]);
            dictionary.Add(ConstantTable.arr(9), new int[ConstantTable.arr(2)]);
            dictionary.Add(ConstantTable.arr(11), new int[ConstantTable.arr(2)]);
            dictionary.Add(ConstantTable.arr(12), new int[ConstantTable.arr(2)]);
            dictionary.Add(ConstantTable.arr(13), new int[ConstantTable.arr(2)]);
            dictionary.Add(ConstantTable.arr(14), CreateOccupiedModes());
            for (int i = ConstantTable.arr(15); i <= ConstantTable.arr(34); i += ConstantTable.arr(2))
            {
                dictionary.Add(i, new int[ConstantTable.arr(2)]);
            }
            dictionary.Add(ConstantTable.arr(35), CreateOccupiedModes());
            for (int t = ConstantTable.arr(36); t <= ConstantTable.arr(33); t += ConstantTable.arr(2))
            {
                dictionary.Add(t, new int[ConstantTable.arr(2)]);
            }
            // An unknown mode throws KeyNotFoundException and a group outside the array length
            // throws IndexOutOfRangeException; no fallback value is returned.
            return dictionary[mode][group];
        }

        private static int[] CreateOccupiedModes()
        {
            int[] modes = new int[ConstantTable.arr(2)];
            modes[ConstantTable.arr(0)] = ConstantTable.arr(2);
            return modes;
        }
    }
}
