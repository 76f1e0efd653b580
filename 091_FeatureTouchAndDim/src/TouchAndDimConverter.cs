/*
 * Upgrades stored touch-and-dim feature data one version at a time, up to version 4. Each step
 * adds the items that version introduces, with fixed defaults. ConversionPossible accepts only
 * targets at or above the stored version, and ConvertData then walks the chain in
 * ConvertToVersion.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using System.Collections.Generic;
using System.Data;
using Utility;

internal class TouchAndDimConverter : IFeatureConversion
{
    #region Public Methods

    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        // Equal versions pass, and converting them then changes nothing. Version 3 to target 2 is
        // refused.
        return data.FeatureVersion <= targetVersion;
    }

    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        ConvertToVersion(data, targetVersion);
    }

    #endregion

    #region Private Methods

    private static void ConvertToVersion(FeatureData data, int targetVersion)
    {
        //  upgrade version by version
        if (data.FeatureVersion == 1 && targetVersion > 1)
        {
            ChangeFeatureVersion1To2(data);
        }

        if (data.FeatureVersion == 2 && targetVersion > 2)
        {
            ChangeFeatureVersion2To3(data);
        }

        if (data.FeatureVersion == 3 && targetVersion > 3)
        {
            ChangeFeatureVersion3To4(data);
        }
    }

    /// <summary>
    /// Changes the feature version from 1 to 2.
    /// </summary>
    private static void ChangeFeatureVersion1To2(FeatureData data)
    {
        data.FeatureVersion = 2;

        // Each added item is a one-column, one-row DataTable whose column carries the item's name.
        // This one defaults to false.
        DataTable table = new DataTable();
        FeatureItemData item = new FeatureItemData { ItemName = FeatureSet.TouchAndDim.IgnoreToggleLimits, FeatureData = table };
        table.Columns.Add(FeatureSet.TouchAndDim.IgnoreToggleLimits, typeof(bool));
        table.Rows.Add(false);
        data.ItemData.Add(item.ItemName, item);
    }

    /// <summary>
    /// Changes the feature version from 2 to 3.
    /// </summary>
    private static void ChangeFeatureVersion2To3(FeatureData data)
    {
        data.FeatureVersion = 3;

        DataTable table = new DataTable();
        FeatureItemData item = new FeatureItemData { ItemName = FeatureSet.TouchAndDim.Enabled, FeatureData = table };
        table.Columns.Add(FeatureSet.TouchAndDim.Enabled, typeof(bool));
        // Enabled starts as true, unlike the other added flags.
        table.Rows.Add(true);
        data.ItemData.Add(item.ItemName, item);
    }

    /// <summary>
    /// Changes the feature version from 3 to 4.
    /// </summary>
    private static void ChangeFeatureVersion3To4(FeatureData data)
    {
        data.FeatureVersion = 4;

        DataTable table = new DataTable();
        FeatureItemData item = new FeatureItemData { ItemName = FeatureSet.TouchAndDim.TWEnabled, FeatureData = table };
        table.Columns.Add(FeatureSet.TouchAndDim.TWEnabled, typeof(bool));
        table.Rows.Add(false);
        data.ItemData.Add(item.ItemName, item);

        table = new DataTable();
        item = new FeatureItemData { ItemName = FeatureSet.TouchAndDim.PowerOnCCT, FeatureData = table };
        table.Columns.Add(FeatureSet.TouchAndDim.PowerOnCCT, typeof(int));
        // PowerOnCCT is the only int item added, and it starts at 5000.
        table.Rows.Add(5000);
        data.ItemData.Add(item.ItemName, item);
    }
    #endregion
}
