using System.Collections.Generic;
using System.Data;
using FeatureGenerics.DataHandler;
using FeatureMinDimLevel1To10V;
using Utility;

/// <summary>
/// Moves min dim level data one version at a time, adding or removing the item tables that each
/// version carries. ConversionPossible must be asked first, because ConvertData itself never
/// refuses a conversion.
/// </summary>
internal class MinDimLevelConversion : FeatureGenerics.Interfaces.IFeatureConversion
{
    private const byte ONE_TO_NINE_REVERSED_LINEAR_INDEX = 4;
    private const byte ZERO_TO_FIVE_REVERSED_LINEAR_INDEX = 5;

    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        // The setting check runs first, so it sees the data's version before the range check
        // rejects it.
        bool ReplacementPossible = CheckForProductReplacement(data, targetVersion);
        if (ReplacementPossible == false)
        {
            return false;
        }

        // Versions 1 up to ConstantPool.GetValue(8) are accepted for both the source and the
        // target.
        if (data.FeatureVersion < 1 || data.FeatureVersion > ConstantPool.GetValue(8))
        {
            return false;
        }

        return targetVersion >= 1 && targetVersion <= ConstantPool.GetValue(8);
    }

    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        // If the target equals the current version, neither branch runs and the data is left
        // unchanged.
        int StartFeature = data.FeatureVersion;
        int EndFeature = targetVersion;
        if (StartFeature < EndFeature)
        {
            ConvertVersions(data, targetVersion);
            return;
        }

        if (data.FeatureVersion > targetVersion)
        {
            DowngradeTo(data, targetVersion);
        }
    }

    #region Version conversions

    #region UpgradeFeatureData

    /// <summary>
    /// Helper function used to check if the feature data can be converted to the target version
    /// without losing settings that are in use.
    /// </summary>
    /// <param name="data">Min Dim 1 to 10V feature data</param>
    /// <param name="targetVersion">Target version for the min dim feature</param>
    /// <returns>False if settings in use would be lost by the conversion, else true</returns>
    private static bool CheckForProductReplacement(FeatureData data, int targetVersion)
    {
        // Moving to version ConstantPool.GetValue(8) is refused while the enabled flag is stored
        // as false. If there is no enabled table, this check passes.
        if (targetVersion == ConstantPool.GetValue(8))
        {
            bool HasItemData = data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.Enabled);
            if (HasItemData == true)
            {
                // Only the first row is read. Each item table is created here with exactly one
                // row.
                bool IsEnabled = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.Enabled].FeatureData.Rows[0].Field<bool>(FeatureSet.MinDimLevelOneToTenVolt.Enabled);
                if (IsEnabled == false)
                {
                    return false;
                }
            }
        }

        // Going below version ConstantPool.GetValue(10) drops the dim to off table, so a dim to
        // off setting that is turned on would be lost.
        if (data.FeatureVersion >= ConstantPool.GetValue(10) &&
            targetVersion < ConstantPool.GetValue(10))
        {
            if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues))
            {
                FeatureItemData DimToOffItemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues];
                if (DimToOffItemData.FeatureData.Rows[0].Field<bool>(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff))
                {
                    return false;
                }
            }
        }

        // The same rule applies to fast fade when leaving version ConstantPool.GetValue(10) or
        // higher.
        if (data.FeatureVersion >= ConstantPool.GetValue(10) &&
            targetVersion < ConstantPool.GetValue(10))
        {
            if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues))
            {
                FeatureItemData FastFadeItemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues];
                if (FastFadeItemData.FeatureData.Rows[0].Field<bool>(FeatureSet.MinDimLevelOneToTenVolt.EnabledFastFade))
                {
                    return false;
                }
            }
        }

        // Curve values equal to ConstantPool.GetValue(10) or ConstantPool.GetValue(11) are
        // rejected when leaving version ConstantPool.GetValue(11). Unlike the checks above, this
        // one reads the curve selection table without first checking that it exists.
        if (data.FeatureVersion == ConstantPool.GetValue(11) &&
            targetVersion < ConstantPool.GetValue(11))
        {
            FeatureItemData CurveSelectionItemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.CurveSelection];
            byte CurveSelection = CurveSelectionItemData.FeatureData.Rows[0].Field<byte>(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection);
            if (CurveSelection == ConstantPool.GetValue(10))
            {
                return false;
            }
            else if (CurveSelection == ConstantPool.GetValue(11))
            {
                return false;
            }
        }

        // Moving up from version ConstantPool.GetValue(10) or ConstantPool.GetValue(11) to
        // ConstantPool.GetValue(12) or higher is also refused while dim to off is turned on.
        if ((data.FeatureVersion == ConstantPool.GetValue(10) ||
             data.FeatureVersion == ConstantPool.GetValue(11)) &&
             targetVersion >= ConstantPool.GetValue(12))
        {
            if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues))
            {
                FeatureItemData DimToOffItemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues];
                if (DimToOffItemData.FeatureData.Rows[0].Field<bool>(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff))
                {
                    return false;
                }
            }
        }

        if (data.FeatureVersion == ConstantPool.GetValue(12) &&
            targetVersion < ConstantPool.GetValue(12))
        {
            // No ContainsKey guard here: data at version ConstantPool.GetValue(12) is expected to
            // hold the dim to off table.
            FeatureItemData DimToOffItemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues];
            if (DimToOffItemData.FeatureData.Rows[0].Field<bool>(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff))
            {
                return false;
            }

            if (data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues))
            {
                FeatureItemData FastFadeItemData = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues];
                if (FastFadeItemData.FeatureData.Rows[0].Field<bool>(FeatureSet.MinDimLevelOneToTenVolt.EnabledFastFade))
                {
                    return false;
                }
            }
        }

        if (data.FeatureVersion == ConstantPool.GetValue(8))
        {
            if (targetVersion < ConstantPool.GetValue(8))
            {
                // Leaving the latest version is refused once a minimum dim current level has been
                // set. A null value means it was never set.
                int? result = data.ItemData[FeatureSet.MinDimLevelOneToTenVolt.MinDimCurrentLevel].FeatureData.Rows[0].Field<int?>(FeatureSet.MinDimLevelOneToTenVolt.MinDimCurrentLevel.ToString());
                if (result != null)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Function to convert UP to the targetVersion provided
    /// </summary>
    /// <param name="data">Data to be converted</param>
    /// <param name="targetVersion">Target version for the conversion</param>
    private static void ConvertVersions(FeatureData data, int targetVersion)
    {
        // Each step reads the version the previous step just wrote, so these checks must stay in
        // ascending order for one call to chain several upgrades in a single pass.
        if (data.FeatureVersion == 1)
        {
            UpgradeFromFirstVersion(data);
        }

        // The targetVersion guard lets an upgrade stop at an intermediate version. The version 1
        // step has no such guard, because any upgrade from 1 goes at least to 2.
        if (data.FeatureVersion == 2 && targetVersion > 2)
        {
            UpgradeFromSecondVersion(data);
        }

        if (data.FeatureVersion == 3 && targetVersion > 3)
        {
            UpgradeFromThirdVersion(data);
        }

        if (data.FeatureVersion == ConstantPool.GetValue(10) && targetVersion > ConstantPool.GetValue(10))
        {
            UpgradeFromFourthVersion(data);
        }

        if (data.FeatureVersion == ConstantPool.GetValue(11) && targetVersion > ConstantPool.GetValue(11))
        {
            UpgradeFromFifthVersion(data);
        }

        // This jumps straight to the latest version. Its guard only requires a target above
        // ConstantPool.GetValue(12).
        if (data.FeatureVersion == ConstantPool.GetValue(12) && targetVersion > ConstantPool.GetValue(12))
        {
            UpgradeToLatestVersion(data);
        }
    }

    /// <summary>
    /// Function to upgrade a version 1 FeatureData to version 2
    /// </summary>
    /// <param name="data">Data to be converted</param>
    private static void UpgradeFromFirstVersion(FeatureData data)
    {
        data.FeatureVersion = 2;
        AddEnabledValue(data);
    }

    /// <summary>
    /// Function to upgrade a version 2 FeatureData to version 3
    /// </summary>
    /// <param name="data">Data to be converted</param>
    private static void UpgradeFromSecondVersion(FeatureData data)
    {
        // Version 3 adds the curve selection table, with a default value of 0. The enabled table
        // is added only when there is none yet, so an existing enabled value is kept.
        data.FeatureVersion = 3;

        /* Create new tables for adding data. */
        if (!data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.Enabled))
        {
            AddEnabledValue(data);
        }

        DataTable CurveSelectionTable = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection);
        CurveSelectionTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection, typeof(byte));
        // A single default row is added, so later reads of Rows[0] always find a value.
        CurveSelectionTable.Rows.Add(0);

        FeatureItemData FeatureItemCurveSelection = new FeatureItemData { ItemName = FeatureSet.MinDimLevelOneToTenVolt.CurveSelection, FeatureData = CurveSelectionTable };

        data.ItemData.Add(FeatureItemCurveSelection.ItemName, FeatureItemCurveSelection);
    }

    /// <summary>
    /// Function to upgrade a version 3 FeatureData to the version with dim to off and fast fade values
    /// </summary>
    /// <param name="data">Data to be converted</param>
    private static void UpgradeFromThirdVersion(FeatureData data)
    {
        // Version ConstantPool.GetValue(10) brings in dim to off, fast fade and dim off threshold
        // tables.
        data.FeatureVersion = ConstantPool.GetValue(10);

        /* Create new tables for adding data. */
        AddDimToOffValues(data);
        AddFastFadeValues(data);
    }

    /// <summary>
    /// Function to upgrade a version 4 FeatureData to version 5
    /// </summary>
    /// <param name="data">Data to be converted</param>
    private static void UpgradeFromFourthVersion(FeatureData data)
    {
        // Upgrading between these versions only changes the version number; no tables change.
        data.FeatureVersion = ConstantPool.GetValue(11);
    }

    /// <summary>
    /// Function to upgrade a version 5 FeatureData to version 6
    /// </summary>
    /// <param name="data">Data to be converted</param>
    private static void UpgradeFromFifthVersion(FeatureData data)
    {
        data.FeatureVersion = ConstantPool.GetValue(12);
    }

    /// <summary>
    /// Function to set a FeatureData to the latest version
    /// </summary>
    /// <param name="data">Data to be converted</param>
    private static void UpgradeToLatestVersion(FeatureData data)
    {
        data.FeatureVersion = ConstantPool.GetValue(8);
    }

    #region Upgrade support functions

    /// <summary>
    /// Function to add the enabled table to a FeatureData
    /// </summary>
    /// <param name="data">Data to receive the table</param>
    private static void AddEnabledValue(FeatureData data)
    {
        DataTable EnabledThreshold = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.Enabled);
        EnabledThreshold.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.Enabled, typeof(bool));
        // The new feature starts out enabled.
        EnabledThreshold.Rows.Add(true);

        FeatureItemData FeatureItemEnabledThreshold = new FeatureItemData { ItemName = FeatureSet.MinDimLevelOneToTenVolt.Enabled, FeatureData = EnabledThreshold };

        // Dictionary.Add throws on a key that already exists, so callers must make sure the
        // enabled table is not there yet.
        data.ItemData.Add(FeatureItemEnabledThreshold.ItemName, FeatureItemEnabledThreshold);
    }

    /// <summary>
    /// Function to add the fast fade and dim off threshold tables to a FeatureData
    /// </summary>
    /// <param name="data">Data to receive the tables</param>
    private static void AddFastFadeValues(FeatureData data)
    {
        // Each table is added only when it is missing, so calling this again on data that already
        // has them does nothing.
        DataTable FastFadeThreshold = null, DimOffThreshold = null;
        FeatureItemData FeatureItemFastFadeThreshold = null;

        /* Create new tables for adding data. */
        if (!data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues))
        {
            FastFadeThreshold = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues);
            FastFadeThreshold.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.EnabledFastFade, typeof(bool));
            // Fast fade starts out enabled, while the dim to off table below starts out disabled.
            FastFadeThreshold.Rows.Add(true);

            FeatureItemFastFadeThreshold = new FeatureItemData { ItemName = FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues, FeatureData = FastFadeThreshold };

            data.ItemData.Add(FeatureItemFastFadeThreshold.ItemName, FeatureItemFastFadeThreshold);
        }

        FeatureItemData FeatureItemDimOffThreshold = null;
        if (!data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.DimOffThresholdValues))
        {
            /* Create a new datatable to hold the dim off threshold value. */
            DimOffThreshold = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.DimOffThresholdValues);
            DimOffThreshold.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.DimOffThresholdValues, typeof(string));
            DimOffThreshold.Rows.Add(FeatureSet.MinDimLevelOneToTenVolt.DimOff_05);

            /* Create a new FeatureItemData and assign the DataTable into it. */
            FeatureItemDimOffThreshold = new FeatureItemData { ItemName = FeatureSet.MinDimLevelOneToTenVolt.DimOffThresholdValues, FeatureData = DimOffThreshold };

            /* Add this to the tree data dictionary */
            data.ItemData.Add(FeatureItemDimOffThreshold.ItemName, FeatureItemDimOffThreshold);
        }
    }

    /// <summary>
    /// Function to add the dim to off table to a FeatureData
    /// </summary>
    /// <param name="data">Data to receive the table</param>
    private static void AddDimToOffValues(FeatureData data)
    {
        // This method has no existence check, so it throws if the dim to off table is already
        // present. The downgrade steps guard the call for that reason.
        DataTable DimToOff = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues);
        DimToOff.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff, typeof(bool));
        DimToOff.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.FadeOnTime, typeof(string));
        DimToOff.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.FadeOffTime, typeof(string));
        // Dim to off starts out disabled, so a later downgrade check will not block on the default
        // value.
        DimToOff.Rows.Add(false, Strings.ProductDescriptionLabel, Strings.MinimumCurrentLevelLabel);

        FeatureItemData FeatureItemDIMOFF = new FeatureItemData { ItemName = FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues, FeatureData = DimToOff };

        data.ItemData.Add(FeatureItemDIMOFF.ItemName, FeatureItemDIMOFF);
    }
    #endregion

    #endregion

    #region DowngradeFeatureData 

    /// <summary>
    /// Function to downgrade to the targetVersion provided
    /// </summary>
    /// <param name="data">Data to be converted</param>
    /// <param name="targetVersion">Target version for the conversion</param>
    private static void DowngradeTo(FeatureData data, int targetVersion)
    {
        // Each step reads the version the previous step just wrote, so these checks must stay in
        // descending order for one call to chain several downgrades in a single pass.
        if (data.FeatureVersion == ConstantPool.GetValue(12) && targetVersion < ConstantPool.GetValue(12))
        {
            DowngradeFromSixthVersion(data);
        }

        if (data.FeatureVersion == ConstantPool.GetValue(11) && targetVersion < ConstantPool.GetValue(11))
        {
            DowngradeFromFifthVersion(data);
        }

        if (data.FeatureVersion == ConstantPool.GetValue(10) && targetVersion < ConstantPool.GetValue(10))
        {
            DowngradeFromFourthVersion(data);
        }

        if (data.FeatureVersion == 3 && targetVersion < 3)
        {
            DowngradeFromThirdVersion(data);
        }

        if (data.FeatureVersion == 2 && targetVersion < 2)
        {
            DowngradeFromSecondVersion(data);
        }
    }

    /// <summary>
    /// Function to downgrade a version 6 FeatureData to version 5
    /// </summary>
    /// <param name="data">Data to be converted</param>
    private static void DowngradeFromSixthVersion(FeatureData data)
    {
        // The dim to off and fast fade tables are restored in case the newer data no longer holds
        // them.
        data.FeatureVersion = ConstantPool.GetValue(11);

        if (!data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues))
        {
            AddDimToOffValues(data);
        }

        if (!data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues))
        {
            AddFastFadeValues(data);
        }
    }

    /// <summary>
    /// Function to downgrade a version 5 FeatureData to version 4
    /// </summary>
    /// <param name="data">Data to be converted</param>
    private static void DowngradeFromFifthVersion(FeatureData data)
    {
        data.FeatureVersion = ConstantPool.GetValue(10);

        if (!data.ItemData.ContainsKey(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues))
        {
            AddDimToOffValues(data);
        }
    }

    /// <summary>
    /// Function to downgrade a version 4 FeatureData to version 3
    /// </summary>
    /// <param name="data">Data to be converted</param>
    private static void DowngradeFromFourthVersion(FeatureData data)
    {
        data.FeatureVersion = 3;
        // Remove does nothing when the key is missing. The fast fade and threshold tables are
        // kept.
        data.ItemData.Remove(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues);
    }

    /// <summary>
    /// Function to downgrade a version 3 FeatureData to version 2
    /// </summary>
    /// <param name="data">Data to be converted</param>
    private static void DowngradeFromThirdVersion(FeatureData data)
    {
        /* Update the version number for this new data. */
        data.FeatureVersion = 2;

        /* Next go through the tree data and change the data appropriately. */
        data.ItemData.Remove(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection);
        // Removing the enabled table and adding it again resets the value to true, discarding any
        // stored false.
        data.ItemData.Remove(FeatureSet.MinDimLevelOneToTenVolt.Enabled);
        AddEnabledValue(data);
    }

    /// <summary>
    /// Function to downgrade a version 2 FeatureData to version 1
    /// </summary>
    /// <param name="data">Data to be converted</param>
    private static void DowngradeFromSecondVersion(FeatureData data)
    {
        /* Update the version number for this new data. */
        data.FeatureVersion = 1;

        /* Next go through the tree data and change the data appropriately. */
        data.ItemData.Remove(FeatureSet.MinDimLevelOneToTenVolt.Enabled);
    }
    #endregion

    #endregion
}
