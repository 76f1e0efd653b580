/*
 * Moves stored driver addressing feature data between version 1 and version 2 in place, changing
 * both its items and its FeatureVersion. ConversionPossible is the check a caller runs first.
 * ConvertData then picks a direction by comparing the stored version with the target, and leaves
 * the data untouched when they are equal. Upgrading adds a personality item set to 1 if none is
 * present. Downgrading removes the personality item.
 */
using FeatureDriverAddressing;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using Utility;

class DriverAddressingConverter : IFeatureConversion
{
    /// <summary>
    /// Returns true for version 1 to 1, 1 to 2 and 2 to 2, and for 2 to 1 only under the
    /// personality rule; every other stored version or target falls through to false.
    /// </summary>
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        switch (data.FeatureVersion)
        {
            case DriverAddressingFeatureVersion.Version1:
                switch (targetVersion)
                {
                    case DriverAddressingFeatureVersion.Version1: // Version is already up to date.
                        return true;

                    case DriverAddressingFeatureVersion.Version2:
                        return true;
                }
                break;

            case DriverAddressingFeatureVersion.Version2:
                switch (targetVersion)
                {
                    case DriverAddressingFeatureVersion.Version2: // Version is already up to date.
                        return true;

                    // Going down to version 1 drops the personality, so it is allowed only when
                    // the stored value is 1 or less, the value version 1 files are given on
                    // upgrade; a missing personality item here is reported as not convertible.
                    case DriverAddressingFeatureVersion.Version1:
                        if (!data.ItemData.ContainsKey(FeatureSet.DriverAddressing.Personality))
                        {
                            break;
                        }
                        FeatureItemData itemData = data.ItemData[FeatureSet.DriverAddressing.Personality];
                        // Only the first row is read, and the cell must hold a boxed byte, as
                        // ConvertToVersion2 and the data handler write it; an empty table throws
                        // here instead of returning false.
                        byte personalityValue = (byte)itemData.FeatureData.Rows[0][FeatureSet.DriverAddressing.Personality];
                        if (personalityValue <= 1)
                        {
                            return true;
                        }
                        break;
                }
                break;
        }
        return false;
    }

    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        // Equal versions match neither branch, so the data is returned unchanged.
        if (data.FeatureVersion < targetVersion)
        {
            ConvertDataUpwards(data, targetVersion);
        }
        else if (data.FeatureVersion > targetVersion)
        {
            ConvertDataDownWards(data, targetVersion);
        }
    }

    private void ConvertDataUpwards(FeatureData data, int targetVersion)
    {
        // Any target of 2 or above runs ConvertToVersion2, which sets the version to exactly 2.
        if (data.FeatureVersion == DriverAddressingFeatureVersion.Version1 && targetVersion >= DriverAddressingFeatureVersion.Version2)
        {
            ConvertToVersion2(data);
        }
    }

    private void ConvertDataDownWards(FeatureData data, int targetVersion)
    {
        // For example, stored version 2 with target 1 ends as version 1 with no personality item.
        if (data.FeatureVersion == DriverAddressingFeatureVersion.Version2 && targetVersion < DriverAddressingFeatureVersion.Version2)
        {
            ConvertToVersion1(data);
        }
    }

    private void ConvertToVersion2(FeatureData data)
    {
        // An existing personality item is kept, so data that already has one does not hit a
        // duplicate key on Add.
        if (!data.ItemData.ContainsKey(FeatureSet.DriverAddressing.Personality))
        {
            DataTable personalityTable = new DataTable(FeatureSet.DriverAddressing.Personality);
            personalityTable.Columns.Add(FeatureSet.DriverAddressing.Personality, typeof(byte));
            // The default of 1 satisfies the downgrade rule in ConversionPossible, so an upgraded
            // version 1 file can be taken back to version 1.
            personalityTable.Rows.Add(1);

            FeatureItemData personality = new FeatureItemData()
            {
                ItemName = FeatureSet.DriverAddressing.Personality,
                FeatureData = personalityTable
            };
            data.ItemData.Add(personality.ItemName, personality);
        }
        data.FeatureVersion = DriverAddressingFeatureVersion.Version2;
    }

    private void ConvertToVersion1(FeatureData data)
    {
        data.FeatureVersion = DriverAddressingFeatureVersion.Version1;
        // Data without a personality item is still marked version 1 with nothing removed.
        if (data.ItemData.ContainsKey(FeatureSet.DriverAddressing.Personality))
        {
            data.ItemData.Remove(FeatureSet.DriverAddressing.Personality);
        }
    }
}
