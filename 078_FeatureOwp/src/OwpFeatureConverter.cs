using System;
using System.Collections.Generic;
using System.Data;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using Utility;

/// <summary>
/// Upgrades stored settings step by step, up to format version 8. Downgrades are never performed.
/// </summary>
internal class OwpFeatureConverter : IFeatureConversion
{
    /// <summary>
    /// Conversion is possible if the feature version is between 1 and 8, the target version is not lower than
    /// the feature version and not higher than 8. Version 1 is not convertible to version 2.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="targetVersion">The target version.</param>
    /// <returns><see langword="true"/> if the data can be converted; otherwise <see langword="false"/>.</returns>
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        // Version 1 has no direct path to version 2: ConvertData jumps from 1 straight to 3.
        // Converting 1 to 2 would otherwise be reported as possible but leave the data unchanged.
        if (data.FeatureVersion == 1 && targetVersion == 2)
        {
            return false;
        }

        // Targets below the current version are refused, because every converter only moves
        // forward.
        if (data.FeatureVersion <= 8 && targetVersion < data.FeatureVersion)
        {
            return false;
        }

        // Both the source and the target must lie in 1..8. For example, 3 to 8 is accepted, 0 to 3
        // is refused and 3 to 9 is refused.
        if (data.FeatureVersion >= 1 && data.FeatureVersion <= 8 && targetVersion >= 1)
        {
            return targetVersion <= 8;
        }

        return false;
    }

    /// <summary>
    /// Converts the input <paramref name="data"/> to the input <paramref name="targetVersion"/>.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="targetVersion">The target version.</param>
    /// <param name="warnings">The warnings.</param>
    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        // The checks must stay in this order and must not become else-ifs. Each step raises
        // FeatureVersion, which lets the next check match, so one call chains the steps. For
        // example, 1 to 8 runs V1ToV3, then 4, 5, 6, 7 and 8, and 1 to 3 stops after V1ToV3. Equal
        // or lower targets leave the data untouched.
        if (data.FeatureVersion < targetVersion)
        {
            if (data.FeatureVersion == 1 && targetVersion > 2)
            {
                ConvertV1ToV3(data);
            }

            if (data.FeatureVersion == 2 && targetVersion > 2)
            {
                ConvertV2ToV3(data);
            }

            if (data.FeatureVersion == 3 && targetVersion > 3)
            {
                ConvertToV4(data);
            }

            if (data.FeatureVersion == 4 && targetVersion > 4)
            {
                ConvertToV5(data);
            }

            if (data.FeatureVersion == 5 && targetVersion > 5)
            {
                ConvertToV6(data);
            }

            if (data.FeatureVersion == 6 && targetVersion > 6)
            {
                ConvertToV7(data);
            }

            if (data.FeatureVersion == 7 && targetVersion > 7)
            {
                ConvertToV8(data);
            }
        }
    }

    /// <summary>
    /// Converts the data from version 1 to version 3. The parameter "Enabled" is replaced by the enabled features
    /// or, if the feature was disabled, by an empty password.
    /// </summary>
    /// <param name="data">The data.</param>
    private static void ConvertV1ToV3(FeatureData data)
    {
        List<string> featuresToWrite = null;

        // The version is set before the items are rebuilt, so the following steps in ConvertData
        // see version 3.
        data.FeatureVersion = 3;

        // This is the list of features written as enabled when version 1 data had the feature
        // switched on.
        featuresToWrite = new List<string>
        {
            FeatureSet.AloMin.FeatureId,
            FeatureSet.Aoc.FeatureId,
            FeatureSet.MtpIndoor.FeatureId,
            FeatureSet.MtpOutdoor.FeatureId,
            FeatureSet.Clo.FeatureId,
            FeatureSet.CloLite.FeatureId,
        };

        // Row 0 of the Enabled item must hold a bool. If the item is missing or the value is of
        // another type, this throws before anything is added or removed.
        CreateEnabledFeaturesData(data, featuresToWrite, (bool)data.ItemData[FeatureSet.Owp.Enabled].FeatureData.Rows[0][FeatureSet.Owp.Enabled]);

        // Remove the data that is not required anymore
        data.ItemData.Remove(FeatureSet.Owp.Enabled);
    }

    /// <summary>
    /// Converts the data from version 2 to version 3. The parameter "Enabled" is replaced by the enabled features
    /// or, if the feature was disabled, by an empty password.
    /// </summary>
    /// <param name="data">The data.</param>
    private static void ConvertV2ToV3(FeatureData data)
    {
        List<string> featuresToWrite = null;

        data.FeatureVersion = 3;

        // This matches the version 1 list plus MinDimLevelOneToTenVolt, the only difference
        // between the two upgrades.
        featuresToWrite = new List<string>
        {
            FeatureSet.AloMin.FeatureId,
            FeatureSet.Aoc.FeatureId,
            FeatureSet.MtpIndoor.FeatureId,
            FeatureSet.MtpOutdoor.FeatureId,
            FeatureSet.Clo.FeatureId,
            FeatureSet.CloLite.FeatureId,
            FeatureSet.MinDimLevelOneToTenVolt.FeatureId,
        };

        // Same precondition as in the version 1 upgrade: row 0 of Enabled must hold a bool.
        CreateEnabledFeaturesData(data, featuresToWrite, (bool)data.ItemData[FeatureSet.Owp.Enabled].FeatureData.Rows[0][FeatureSet.Owp.Enabled]);

        // Remove the data that is not required anymore
        data.ItemData.Remove(FeatureSet.Owp.Enabled);
    }

    /// <summary>
    /// Converts the data to version 4. Change the feature version to 4.
    /// </summary>
    /// <param name="data">The data.</param>
    private static void ConvertToV4(FeatureData data)
    {
        // Versions 3 to 8 share the same item layout, so only the version number changes.
        data.FeatureVersion = 4;
    }

    /// <summary>
    /// Converts the data to version 5. Change the feature version to 5.
    /// </summary>
    /// <param name="data">The data.</param>
    private static void ConvertToV5(FeatureData data)
    {
        data.FeatureVersion = 5;
    }

    /// <summary>
    /// Converts the data to the specified version. Change the feature version to 6.
    /// </summary>
    /// <param name="data">The data.</param>
    private static void ConvertToV6(FeatureData data)
    {
        data.FeatureVersion = 6;
    }

    /// <summary>
    /// Converts the data to the specified version. Change the feature version to 7.
    /// </summary>
    /// <param name="data">The data.</param>
    private static void ConvertToV7(FeatureData data)
    {
        data.FeatureVersion = 7;
    }

    /// <summary>
    /// Converts the data to the specified version. Change the feature version to 8.
    /// </summary>
    /// <param name="data">The data.</param>
    private static void ConvertToV8(FeatureData data)
    {
        data.FeatureVersion = 8;
    }

    /// <summary>
    /// Creates the enabled features data.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="owpFeatures">The owp features.</param>
    /// <param name="owpEnabled">Whether the feature was enabled.</param>
    private static void CreateEnabledFeaturesData(FeatureData data, List<string> owpFeatures, bool owpEnabled)
    {
        // Reused for both the Password item and the EnabledFeatures item.
        FeatureItemData owpData;

        // Setup the item data for the enabled features
        DataTable enabledFeaturesTable = new DataTable(FeatureSet.Owp.EnabledFeatures);

        // One string column; each row names one enabled feature.
        DataColumn itemColumn = enabledFeaturesTable.Columns.Add(FeatureSet.Owp.EnabledFeatures, typeof(string));

        // A disabled feature becomes an empty password plus an EnabledFeatures table with no rows.
        // An enabled feature gets no Password item at all.
        if (owpEnabled == false)
        {
            DataTable passwordTable = new DataTable(FeatureSet.Owp.Password);

            passwordTable.Columns.Add(FeatureSet.Owp.Password, typeof(string));

            passwordTable.Rows.Add(string.Empty);
            owpData = new FeatureItemData { ItemName = FeatureSet.Owp.Password, FeatureData = passwordTable };
            data.ItemData.Add(owpData.ItemName, owpData);
        }
        else
        {
            // Add each feature as a row to the enabled features item
            foreach (string possibleFeatures in owpFeatures)
            {
                enabledFeaturesTable.Rows.Add(possibleFeatures);
            }
        }

        // EnabledFeatures is always added, even when it has no rows, so version 3 data always
        // contains this item.
        owpData = new FeatureItemData { ItemName = FeatureSet.Owp.EnabledFeatures, FeatureData = enabledFeaturesTable };

        data.ItemData.Add(owpData.ItemName, owpData);
    }
}
