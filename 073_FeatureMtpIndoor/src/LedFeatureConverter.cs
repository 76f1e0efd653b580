using System.Collections.Generic;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using System.Data;
using Utility;

[assembly: AddInConversion(typeof(LedFeatureConverter))]
/// <summary>
/// This class will convert between the classic and the MTP-indoor feature versions.
/// </summary>
class LedFeatureConverter : IFeatureConversion
{
    /// <summary>
    /// Versions 1 to 4 are the only ones the converter steps handle, for both source and target.
    /// </summary>
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion < 1 || data.FeatureVersion > 4) return false;
        if (targetVersion < 1 || targetVersion > 4) return false;
        return true;
    }

    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        int version = data.FeatureVersion;
        // Equal versions fall through both branches, so the data is left untouched.
        if (version < targetVersion)
        {
            ConvertUp(data, targetVersion);
        }
        else if (data.FeatureVersion > targetVersion)
        {
            ConvertDown(data, targetVersion);
        }
    }


    /// <summary>
    /// Perform the conversion from one version to another.
    /// </summary>
    /// <param name="data"></param>
    private static void ConvertUp(FeatureData data, int targetVersion)
    {
        var version = data.FeatureVersion;
        // Each "while" runs at most once because of its break, so it acts as an "if". Later blocks
        // re-read data.FeatureVersion so the steps chain, e.g. 1 to 4 runs 1→2, 2→3, 3→4.
        while(version == 1)
        {
            ConvertToVersion2(data);
            break;
        }
        while (data.FeatureVersion == 2)
        {
            // The target check stops the chain, e.g. a target of 2 ends after ConvertToVersion2.
            if (targetVersion > 2) ConvertToVersion3(data);
            break;
        }
        while (data.FeatureVersion == 3)
        {
            if (targetVersion > 3) ConvertToVersion4(data);
            break;
        }
    }


    /// <summary>
    /// Perform the conversion from one version to another.
    /// </summary>
    /// <param name="data"></param>
    private static void ConvertDown(FeatureData data, int targetVersion)
    {
        var version = data.FeatureVersion;
        // Only the first block tests the local copy; the rest re-read the updated version, e.g. 4
        // to 1 runs 4→3, 3→2, 2→1.
        while (version == 4)
        {
            RevertToVersion3(data);
            break;
        }
        while (data.FeatureVersion == 3)
        {
            if (targetVersion < 3) RevertToVersion2(data);
            break;
        }
        while (data.FeatureVersion == 2)
        {
            if (targetVersion < 2) RevertToVersion1(data);
            break;
        }
    }

    /// <summary>
    /// Sets the feature version back to classic.
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private static void RevertToVersion1(FeatureData data)
    {
        data.FeatureVersion = 1;
    }
    /// <summary>
    /// Sets the feature version to 2.
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private static void ConvertToVersion2(FeatureData data)
    {
        data.FeatureVersion = 2;
    }

    /// <summary>
    /// Rebuilds the values table and adds a flag column that is set to true.
    /// </summary>
    /// <param name="data"></param>
    private static void ConvertToVersion3(FeatureData data)
    {
        data.FeatureVersion = 3;
        DataTable oldValues = data.ItemData[FeatureSet.MtpIndoor.Values].FeatureData;
        // Only the first row is read; the casts throw if the table is empty or a column is missing
        // or not an int.
        int value1 = (int)oldValues.Rows[0][ResourceLookup.sy(31358)];
        int value2 = (int)oldValues.Rows[0][ResourceLookup.sy(31316)];
        int value3 = (int)oldValues.Rows[0][ResourceLookup.sy(31324)];
        int value4 = (int)oldValues.Rows[0][ResourceLookup.sy(31304)];
        int value5 = (int)oldValues.Rows[0][ResourceLookup.sy(31326)];
        int value6 = (int)oldValues.Rows[0][ResourceLookup.sy(31339)];
        // A new table replaces the old one, so any columns not copied here are dropped.
        DataTable newValues = new DataTable();
        newValues.Columns.Add(ResourceLookup.sy(31358), typeof(int));
        newValues.Columns.Add(ResourceLookup.sy(31316), typeof(int));
        newValues.Columns.Add(ResourceLookup.sy(31324), typeof(int));
        newValues.Columns.Add(ResourceLookup.sy(31304), typeof(int));
        newValues.Columns.Add(ResourceLookup.sy(31326), typeof(int));
        newValues.Columns.Add(ResourceLookup.sy(31339), typeof(int));
        newValues.Columns.Add(ResourceLookup.sy(31334), typeof(bool));
        // Values follow the column order above, and the new flag is always true for converted
        // data.
        newValues.Rows.Add(value1, value2, value3, value4, value5, value6, true);
        data.ItemData[FeatureSet.MtpIndoor.Values].FeatureData = newValues;
    }

    /// <summary>
    /// Adds LedLightEnginesEnabled value
    /// </summary>
    /// <param name="data"></param>
    private static void ConvertToVersion4(FeatureData data)
    {
        data.FeatureVersion = 4;
        DataTable dt = new DataTable(FeatureSet.MtpIndoor.LedLightEnginesEnabled);
        dt.Columns.Add(FeatureSet.MtpIndoor.LedLightEnginesEnabled, typeof(bool));
        // The new bool column is filled from the integer 0; the row is stored as false.
        dt.Rows.Add(0);
        /// Add the values to the feature data source.
        var itemData = new FeatureItemData()
        {
            ItemName = FeatureSet.MtpIndoor.LedLightEnginesEnabled,
            FeatureData = dt
        };
        // Dictionary-style Add throws if the item already exists, so this step must run only once
        // per data set.
        data.ItemData.Add(itemData.ItemName, itemData);
    }

    /// <summary>
    /// Removes the LedLightEnginesEnabled value
    /// </summary>
    /// <param name="data"></param>
    private static void RevertToVersion3(FeatureData data)
    {
        data.FeatureVersion = 3;
        // Removing the item discards whatever value it held; converting up again restores the
        // default.
        data.ItemData.Remove(FeatureSet.MtpIndoor.LedLightEnginesEnabled);
    }

    /// <summary>
    /// Removes the PllBand
    /// </summary>
    /// <param name="data"></param>
    private static void RevertToVersion2(FeatureData data)
    {
        data.FeatureVersion = 2;
        var featureData = data.ItemData[FeatureSet.MtpIndoor.Values].FeatureData;
        // Throws if the values table has no column with this name.
        featureData.Columns.Remove("PllBand");
    }
}
