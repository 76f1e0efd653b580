/*
 * Converts stored OEM traceability feature data between format versions 1 through 6 by changing
 * its version number and adding, removing or retyping its items. ConversionPossible decides
 * whether a move is allowed, and ConvertData performs it in place on the same FeatureData. Version
 * 1 data first has its numeric OEM ids rewritten as strings, and every input then gains a false
 * UseDynamicDateIndicator item if it lacks one. Upgrades run a fixed chain of single steps, each
 * firing only on a matching current version, so one call can climb several versions. Downgrades
 * exist only from 5 or 6 to 4 and from 5 to 3, and they drop the UseDeviceUid item.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using static Utility.FeatureSet;

internal class OemTraceabilityConverter : IFeatureConversion
{
    private const bool USE_DEVICE_UID_DEFAULT = false;
    private const bool USE_DYNAMIC_DATE_DEFAULT = false;
    private const bool USE_DEFAULT_CCT_PART_209 = false;
    /// <summary>
    /// MIN_VERSION and MAX_VERSION bound both source and target inclusively, so 0 or 7 on either
    /// side fails the range check.
    /// </summary>
    private const int MIN_VERSION = 1;
    private const int MAX_VERSION = 6;
    /// <summary>
    /// Returns true for equal in-range versions and for in-range upgrades other than 4 to 5; a
    /// downgrade depends only on DowngradePossible, because the range result is not applied to that
    /// branch.
    /// </summary>
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        bool validVersions = ValidVersionToValidVersionConversion(data, targetVersion);

        // Moving down in version drops UseDeviceUid, which is only allowed while it is not set
        if (data.FeatureVersion > targetVersion)
            return DowngradePossible(data, targetVersion);

        // There is no path from version 4 to version 5
        if (data.FeatureVersion == 4 && targetVersion == 5)
            return false;

        // For example, 2 to 6 passes, while 7 to 7 fails the range check.
        return validVersions && targetVersion >= data.FeatureVersion;
    }


    /// <summary>
    /// Mutates data in place and never writes to warnings; an unsupported move such as 6 to 3 or 4
    /// to 5 leaves the version unchanged, so callers should check ConversionPossible first.
    /// </summary>
    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        int dataVersion = data.FeatureVersion;

        // Version 1 stored the OEM ids as numbers
        if (dataVersion == 1)
            DataCorrection_GetAsIntAndCast(data);

        // Runs before any version step, so UseDynamicDateIndicator is present whatever the target,
        // even when source and target are equal.
        SetDynamicDate(data);

        if (data.FeatureVersion < targetVersion)
            Upgrade(data, targetVersion);

        if (data.FeatureVersion > targetVersion)
            Downgrade(data, targetVersion);
    }

    static bool ValidVersionToValidVersionConversion(FeatureData data, int targetVersion)
    {
        return data.FeatureVersion >= MIN_VERSION && data.FeatureVersion <= MAX_VERSION
            && targetVersion >= MIN_VERSION && targetVersion <= MAX_VERSION;
    }

    /// <summary>
    /// Both allowed downgrades read the first row of the UseDeviceUid item, and a true value blocks
    /// the move because the downgrade removes that item.
    /// </summary>
    static bool DowngradePossible(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion == 5 && targetVersion == 3)
        {
            FeatureItemData item = data.ItemData[OemTraceability.UseDeviceUid];
            bool useDeviceUid = (bool)item.FeatureData.Rows[0][OemTraceability.UseDeviceUid];
            return !useDeviceUid;
        }

        if ((data.FeatureVersion == 6 || data.FeatureVersion == 5) && targetVersion == 4)
        {
            FeatureItemData item = data.ItemData[OemTraceability.UseDeviceUid];
            bool useDeviceUid = (bool)item.FeatureData.Rows[0][OemTraceability.UseDeviceUid];
            return !useDeviceUid;
        }

        return false;
    }

    /// <summary>
    /// Steps run in version order and each checks the version left by the previous one, so they
    /// cascade: 1 to 6 goes through 2, 3 and 4, while 1 to 5 goes through 2 and 3.
    /// </summary>
    static void Upgrade(FeatureData data, int targetVersion)
    {
        v1_v2(data, targetVersion);
        v2_v3(data, targetVersion);
        v3_vx(data, targetVersion); // v3 to v4 or v5
        v4_v6(data, targetVersion);
        v5_v6(data, targetVersion);
    }

    /// <summary>
    /// After vx_v4 sets version 4, the 5 to 3 check no longer matches, so only one downgrade can
    /// run.
    /// </summary>
    static void Downgrade(FeatureData data, int targetVersion)
    {
        if ((data.FeatureVersion == 6 || data.FeatureVersion == 5) && targetVersion == 4)
            vx_v4(data);

        if (data.FeatureVersion == 5 && targetVersion == 3)
            v5_v3(data);
    }

    static void v1_v2(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion != 1 || targetVersion <= 1)
            return;

        v1_v2(data);
    }

    static void v2_v3(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion != 2 || targetVersion <= 2)
            return;

        v2_v3(data);
    }

    /// <summary>
    /// Target 5 takes v3_v5, which sets version 5, so the second check returns and v3_v4 cannot
    /// also run; targets 4 and 6 take v3_v4, letting v4_v6 follow.
    /// </summary>
    static void v3_vx(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion == 3 && targetVersion == 5)
            v3_v5(data);

        if (data.FeatureVersion != 3)
            return;

        if (targetVersion == 4 || targetVersion > 5)
            v3_v4(data);
    }

    /// <summary>
    /// Version 4 skips 5 and goes straight to 6, which is why ConversionPossible rejects 4 to 5.
    /// </summary>
    static void v4_v6(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion != 4 || targetVersion <= 5)
            return;

        v4_v6(data);
    }

    static void v5_v6(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion != 5 || targetVersion <= 5)
            return;

        v5_v6(data);
    }

    private static void v1_v2(FeatureData data)
    {
        data.FeatureVersion = 2;
    }

    private static void v2_v3(FeatureData data)
    {
        data.FeatureVersion = 3;
    }

    private static void v3_v4(FeatureData data)
    {
        data.FeatureVersion = 4;
    }

    /// <summary>
    /// Both entry paths into versions 5 and 6 that lack UseDeviceUid (3 to 5 here and 4 to 6 below)
    /// add it as false; 5 to 6 already has it.
    /// </summary>
    private static void v3_v5(FeatureData data)
    {
        data.FeatureVersion = 5;
        SetDynamicDateIndicator(data);
    }

    private static void v4_v6(FeatureData data)
    {
        data.FeatureVersion = 6;
        SetDynamicDateIndicator(data);
    }

    private static void v5_v6(FeatureData data)
    {
        data.FeatureVersion = 6;
    }

    /// <summary>
    /// Removing UseDeviceUid is why DowngradePossible requires it to be false.
    /// </summary>
    private static void vx_v4(FeatureData data)
    {
        data.FeatureVersion = 4;
        data.ItemData.Remove(OemTraceability.UseDeviceUid);
    }

    private static void v5_v3(FeatureData data)
    {
        data.FeatureVersion = 3;
        data.ItemData.Remove(OemTraceability.UseDeviceUid);
    }

    private static void DataCorrection_GetAsIntAndCast(FeatureData data)
    {
        FixOemIdsForV2(data, typeof(long), OemTraceability.OemGtin);
        FixOemIdsForV2(data, typeof(ulong), OemTraceability.OemIdentificationNumber);
    }

    /// <summary>
    /// Leaves the item untouched when it has no data, no columns, or a first column whose type name
    /// differs from dataType.FullName, such as "System.Int64" for OemGtin; otherwise it reads the
    /// value as text and replaces the item under the same key.
    /// </summary>
    private static void FixOemIdsForV2(FeatureData featureData, Type dataType, string fieldName)
    {
        FeatureItemData item = featureData.ItemData[fieldName];
        if (item == null 
            || item.Data == null || !item.Data.Columns.Any()
            || item.Data.Columns[0].Type != dataType.FullName)
        {
            return;
        }
        
        var data = item.FeatureData.Rows[0][fieldName].ToString() ?? "";
        featureData.ItemData.Remove(fieldName);

        // The GTIN text is left-padded with zeros to 12 characters, so 12345 becomes
        // "000000012345"; longer values stay unchanged.
        if (fieldName == OemTraceability.OemGtin)
            data = data.PadLeft(12, '0');

        var dataTable = new System.Data.DataTable(fieldName);

        dataTable.Columns.Add(fieldName, typeof(string));
        dataTable.Rows.Add(data);
        item = new FeatureItemData() { ItemName = fieldName, FeatureData = dataTable };

        featureData.ItemData.Add(item.ItemName, item);
    }

    /// <summary>
    /// Adds the UseDeviceUid item, not a date indicator, with one false row; an existing item is
    /// kept as it is.
    /// </summary>
    private static void SetDynamicDateIndicator(FeatureData data)
    {
        if (!data.ItemData.ContainsKey(OemTraceability.UseDeviceUid))
        {
            var dataTable = new System.Data.DataTable(OemTraceability.UseDeviceUid);
            dataTable.Columns.Add(OemTraceability.UseDeviceUid, typeof(bool));
            dataTable.Rows.Add(false);
            data.ItemData.Add(OemTraceability.UseDeviceUid, new FeatureItemData() { ItemName = OemTraceability.UseDeviceUid, FeatureData = dataTable });
        }
    }

    /// <summary>
    /// Adds the item with a single false row only when it is absent, so repeated conversions
    /// neither duplicate nor reset it.
    /// </summary>
    private static void SetDynamicDate(FeatureData data)
    {
        if (!data.ItemData.ContainsKey(OemTraceability.UseDynamicDateIndicator))
        {
            var dataTable = new System.Data.DataTable(OemTraceability.UseDynamicDateIndicator);
            dataTable.Columns.Add(OemTraceability.UseDynamicDateIndicator, typeof(bool));
            dataTable.Rows.Add(false);
            data.ItemData.Add(OemTraceability.UseDynamicDateIndicator, new FeatureItemData() { ItemName = OemTraceability.UseDynamicDateIndicator, FeatureData = dataTable });
        }
    }
}
