/*
 * Converts the general values of a FeatureData between feature version 1 and version 2. It does
 * this by rebuilding the GeneralValues table with or without a retention time column.
 * ConversionPossible decides which version pairs are accepted, and ConvertData dispatches to
 * convert1to2 or convert2to1. Those helpers set FeatureVersion and replace the GeneralValues entry
 * of ItemData in place. Only the first row of the existing table is read, and the warnings list is
 * never written to.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// This class supplies the functionalities to convert feature data contained in a FeatureData object from
/// FV1.x to FV2.x and back.
/// The FV2.x includes a new retention time value in the general values.
/// </summary>
class WirelessModeConverter : IFeatureConversion
{
    // Public Methods *************************************************************************

    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        // Examples: version 1 to 2 and version 2 to 1 return true; version 3 to 2 or version 2 to
        // 2 return false.
        return (data.FeatureVersion < targetVersion && targetVersion == 2) ||
               (data.FeatureVersion == 2 && targetVersion == 1);
    }

    /// <summary>
    /// Equal source and target versions fall through both branches and leave data unchanged.
    /// </summary>
    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        // Only an exact version 1 source is upgraded; any other lower version leaves data
        // untouched.
        if (data.FeatureVersion < targetVersion)
        {
            // the conversion from version 1 to version 2 does not require any special care
            if (data.FeatureVersion == 1)
                convert1to2(data);
        }
        else if (data.FeatureVersion > targetVersion)
        {
            //conversion back to version 1, simply remove the retention time item
            if (data.FeatureVersion == 2 && targetVersion < 2)
                convert2to1(data);
        }
    }

    // Private Methods ************************************************************************

    private static void convert1to2(FeatureData data)
    {
        //Feature version
        data.FeatureVersion = 2;

        //Replace GeneralValues with a FeatureData table that includes the RetentionTime
        FeatureItemData orgData = data.ItemData[Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues];
        // The table name equals the GeneralValues key, so the Add below can use TableName as that
        // key.
        DataTable valTable = new DataTable(Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues);

        // The columns are added in the order that the Rows.Add values below follow positionally.
        valTable.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.HoldTimer, typeof(int));
        valTable.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimer, typeof(int));
        valTable.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimeBackgroundLevel, typeof(int));
        valTable.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.LightStatusOnPowerUp, typeof(int));
        valTable.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.CalibratedSetpoint, typeof(int));
        valTable.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.RetentionTime, typeof(int));
        // Only row 0 of the old table is copied, and Field<int> throws if a column is missing or
        // holds DBNull. The new retention time starts at 0.
        valTable.Rows.Add(
            orgData.FeatureData.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.HoldTimer),
            orgData.FeatureData.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimer),
            orgData.FeatureData.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimeBackgroundLevel),
            orgData.FeatureData.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.LightStatusOnPowerUp),
            orgData.FeatureData.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.CalibratedSetpoint),
            0);

        // The old entry is removed first so that the same key can be added again without
        // colliding.
        data.ItemData.Remove(Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues);
        data.ItemData.Add(valTable.TableName, new FeatureItemData { ItemName = Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues,
                                                                    FeatureData = valTable });
    }

    /// <summary>
    /// Reverses convert1to2: it keeps the five shared values and drops the retention time.
    /// </summary>
    private static void convert2to1(FeatureData data)
    {
        //Feature version
        data.FeatureVersion = 1;

        //Remove RetentionTime and create the version 1 FeatureData table
        FeatureItemData orgData = data.ItemData[Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues];
        // It uses the same table name as the key, matching the table built by convert1to2.
        DataTable valTable = new DataTable(Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues);

        valTable.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.HoldTimer, typeof(int));
        valTable.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimer, typeof(int));
        valTable.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimeBackgroundLevel, typeof(int));
        valTable.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.LightStatusOnPowerUp, typeof(int));
        valTable.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.CalibratedSetpoint, typeof(int));

        // Any retention time value is discarded here, so a round trip from version 2 to 1 and back
        // resets it to 0.
        valTable.Rows.Add(
            orgData.FeatureData.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.HoldTimer),
            orgData.FeatureData.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimer),
            orgData.FeatureData.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimeBackgroundLevel),
            orgData.FeatureData.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.LightStatusOnPowerUp),
            orgData.FeatureData.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.CalibratedSetpoint));

        // Removal must come before the Add because both use the GeneralValues key.
        data.ItemData.Remove(Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues);
        data.ItemData.Add(valTable.TableName, new FeatureItemData { ItemName = Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues,
                                                                    FeatureData = valTable });
    }
}
