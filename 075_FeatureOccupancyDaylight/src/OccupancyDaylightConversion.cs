/*
 * Moves stored occupancy-daylight feature data between feature versions 0 and 1.
 * ConversionPossible accepts data already at the target version, or a single step between 0 and 1.
 * ConvertData then steps up by adding the two version-1 items, or steps down by removing them.
 */
using System.Collections.Generic;
using System.Data;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using CommLayer;
using NetworkLayout;
using Utility;

internal class OccupancyDaylightConversion : IFeatureConversion
{
    #region IFeatureConverion implementation
    /// <summary>
    /// Data of the target version itself is usable as it is; of the other pairs only the single
    /// steps 0 to 1 and 1 to 0 are allowed.
    /// </summary>
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        // Data at the target version needs no change, so this passes for any version, including
        // ones with no conversion case below.
        if (data.FeatureVersion == targetVersion)
            return true;
        switch (data.FeatureVersion)
        {
            case 1:
                switch (targetVersion)
                {
                    case 0:
                        return true;
                    default:
                        return false;
                }

            case 0:
                switch (targetVersion)
                {
                    case 1:
                        return true;
                    default:
                        return false;
                }

            default:
                return false;

        }
    }

    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        // Upgrade walk: each pass acts only while the data is still at version 0. For example,
        // going from 0 to 1, ConvertTo1 runs once and sets the version to 1, and the loop ends.
        for (int i = data.FeatureVersion; i < targetVersion; i++)
        {
            if (data.FeatureVersion == 0)
            {
                ConvertTo1(data);
            }
        }

        // Downgrade walk, the mirror of the loop above: going from 1 to 0, ConvertTo0 runs once
        // and the loop ends.
        for (int i = data.FeatureVersion; i > targetVersion; i--)
        {
            if (data.FeatureVersion == 1)
            {
                ConvertTo0(data);
            }
        }
    }
    #endregion

    #region Converting
    private static void ConvertTo1(FeatureData data)
    {
        data.FeatureVersion = 1;

        FeatureItemData modus;
        FeatureItemData ecoLevel;

        // Each added item is a table named after the item, with one byte column and a single row
        // holding 0 as its starting value.
        DataTable modeDataTable = new DataTable(FeatureSet.OccupancyDaylight.OccupancyMode);
        modeDataTable.Columns.Add(FeatureSet.OccupancyDaylight.OccupancyMode, typeof(byte));
        modeDataTable.Rows.Add(0);
        modus = new FeatureItemData { ItemName = FeatureSet.OccupancyDaylight.OccupancyMode, FeatureData = modeDataTable };
        data.ItemData.Add(modus.ItemName, modus);

        DataTable ecoLevelDataTable = new DataTable(FeatureSet.OccupancyDaylight.EcoLevel);
        ecoLevelDataTable.Columns.Add(FeatureSet.OccupancyDaylight.EcoLevel, typeof(byte));
        ecoLevelDataTable.Rows.Add(0);
        ecoLevel = new FeatureItemData
        {
            ItemName = FeatureSet.OccupancyDaylight.EcoLevel,
            FeatureData = ecoLevelDataTable
        };

        data.ItemData.Add(ecoLevel.ItemName, ecoLevel);
    }

    private static void ConvertTo0(FeatureData data)
    {
        // Removing the two items that version 1 added gives back the version-0 item set.
        data.ItemData.Remove(FeatureSet.OccupancyDaylight.OccupancyMode);
        data.ItemData.Remove(FeatureSet.OccupancyDaylight.EcoLevel);

        data.FeatureVersion = 0;

    }
    #endregion
}
