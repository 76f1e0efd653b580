/*
 * Answers an occupancy value for a mode and group in three default sets, each of which rebuilds
 * its lookup on every call. A dictionary maps mode keys taken from the shared constant table to
 * small int arrays indexed by group, and a single mode-and-group read is returned. Plain entries
 * hold only zeros, while overridden entries carry the arr(2) value in one slot. The two Zentevik
 * sets build identical tables, and the OEM set also overrides the key arr(7).
 */
using System.Collections.Generic;

namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWirelessDefaults;

public partial class ActiLumeWirelessModeDaliOemDefaults_4_1_2 : IActiLumeWirelessModeDeviceSpecificDefaults
{
    /// <summary>
    /// Nothing is cached: each call allocates the dictionary and every array anew, and no state
    /// carries over between calls.
    /// </summary>
    public int GetOccupancyMode(int mode, int group)
    {
        var _occupancyConfigurationsAsDictionary = new Dictionary<int, int[]>();

        // Each array has length arr(2) and starts zero-filled, so valid groups run from 0 to
        // arr(2) minus one.
        int[] Entry() => new int[ConstantTable.arr(2)];
        // Sets slot arr(0) to arr(2): for a mode added with this helper, group arr(0) returns
        // arr(2) and every other valid group returns 0.
        int[] OverriddenEntry()
        {
            var entry = Entry();
            entry[ConstantTable.arr(0)] = ConstantTable.arr(2);
            return entry;
        }

        // Dictionary.Add throws ArgumentException on a repeated key, so the explicit keys and both
        // loop ranges must never produce the same number.
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(2), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(4), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(5), OverriddenEntry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(8), OverriddenEntry());
        // Overridden only in the OEM set; both Zentevik sets give this key a plain Entry.
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(7), OverriddenEntry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(10), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(9), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(11), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(12), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(13), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(14), OverriddenEntry());

        // Adds a plain entry for each key from arr(15) up to and including arr(34), stepping by
        // arr(2).
        for (int i = ConstantTable.arr(15); i <= ConstantTable.arr(34); i += ConstantTable.arr(2))
        {
            _occupancyConfigurationsAsDictionary.Add(i, Entry());
        }

        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(35), OverriddenEntry());

        // Runs only while the key does not exceed arr(33); if arr(36) is already greater, nothing
        // is added here.
        for (int i = ConstantTable.arr(36); i <= ConstantTable.arr(33); i += ConstantTable.arr(2))
        {
            _occupancyConfigurationsAsDictionary.Add(i, Entry());
        }

        // A mode missing from the table throws KeyNotFoundException and an out-of-range group
        // throws IndexOutOfRangeException; neither is caught.
        return _occupancyConfigurationsAsDictionary[mode][group];
    }
}

public partial class ActiLumeWirelessModeDaliZentevikDefaults_4_1_13 : IActiLumeWirelessModeDeviceSpecificDefaults
{
    /// <summary>
    /// Builds the same table as the OEM set, except for key arr(7).
    /// </summary>
    public int GetOccupancyMode(int mode, int group)
    {
        var _occupancyConfigurationsAsDictionary = new Dictionary<int, int[]>();

        int[] Entry() => new int[ConstantTable.arr(2)];
        int[] OverriddenEntry()
        {
            var entry = Entry();
            entry[ConstantTable.arr(0)] = ConstantTable.arr(2);
            return entry;
        }

        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(2), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(4), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(5), OverriddenEntry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(8), OverriddenEntry());
        // Plain here, so a lookup for this key returns 0 for every valid group.
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(7), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(10), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(9), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(11), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(12), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(13), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(14), OverriddenEntry());

        for (int i = ConstantTable.arr(15); i <= ConstantTable.arr(34); i += ConstantTable.arr(2))
        {
            _occupancyConfigurationsAsDictionary.Add(i, Entry());
        }

        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(35), OverriddenEntry());

        for (int i = ConstantTable.arr(36); i <= ConstantTable.arr(33); i += ConstantTable.arr(2))
        {
            _occupancyConfigurationsAsDictionary.Add(i, Entry());
        }

        return _occupancyConfigurationsAsDictionary[mode][group];
    }
}

public partial class ActiLumeWirelessModeDaliZentevikDefaults_4_1_2 : IActiLumeWirelessModeDeviceSpecificDefaults
{
    /// <summary>
    /// Builds exactly the table of the 4_1_13 set, so both return equal results for every input.
    /// </summary>
    public int GetOccupancyMode(int mode, int group)
    {
        var _occupancyConfigurationsAsDictionary = new Dictionary<int, int[]>();

        int[] Entry() => new int[ConstantTable.arr(2)];
        int[] OverriddenEntry()
        {
            var entry = Entry();
            entry[ConstantTable.arr(0)] = ConstantTable.arr(2);
            return entry;
        }

        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(2), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(4), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(5), OverriddenEntry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(8), OverriddenEntry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(7), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(10), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(9), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(11), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(12), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(13), Entry());
        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(14), OverriddenEntry());

        for (int i = ConstantTable.arr(15); i <= ConstantTable.arr(34); i += ConstantTable.arr(2))
        {
            _occupancyConfigurationsAsDictionary.Add(i, Entry());
        }

        _occupancyConfigurationsAsDictionary.Add(ConstantTable.arr(35), OverriddenEntry());

        for (int i = ConstantTable.arr(36); i <= ConstantTable.arr(33); i += ConstantTable.arr(2))
        {
            _occupancyConfigurationsAsDictionary.Add(i, Entry());
        }

        // Same failure rules as the other sets: unknown modes and out-of-range groups throw.
        return _occupancyConfigurationsAsDictionary[mode][group];
    }
}
