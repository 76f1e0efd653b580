using System;
using System.Collections.Generic;
using System.Data;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureLineSwitch;
using Utility;

/// <summary>
/// Converter class to convert data between different versions of the feature
/// </summary>
internal class LineSwitchConverter : IFeatureConversion
{
    /// <summary>
    /// Checks whether or not a given conversion is actually possible.
    /// The conversion is only possible if both the version used in the data and the target version
    /// lie within the known feature versions.
    /// </summary>
    /// <param name="data">data to convert</param>
    /// <param name="targetVersion">version to convert to</param>
    /// <returns>true if the conversion is possible</returns>
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        // Both the stored version and the target must lie in the range from 1.0.0 to 1.12.4. A
        // version outside it, such as a newer stored version, is refused rather than converted.
        if (data.FeatureVersion >= (int)LineSwitchVersions.V1_0_0
            && data.FeatureVersion <= (int)LineSwitchVersions.V1_12_4
            && targetVersion >= (int)LineSwitchVersions.V1_0_0)
        {
            return targetVersion <= (int)LineSwitchVersions.V1_12_4;
        }
        return false;
    }

    /// <summary>
    /// Converts data in place to match the target feature version
    /// </summary>
    /// <param name="data">data to convert</param>
    /// <param name="targetVersion">version to convert to</param>
    /// <param name="warnings">list to populate with warnings generated during the conversion</param>
    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        // Equal versions take the upward path, so data already at 1.12.4 still gets its level two
        // items checked.
        if (data.FeatureVersion <= targetVersion)
        {
            ConvertToHigherVersion(data, targetVersion);
        }
        else if (data.FeatureVersion > targetVersion)
        {
            ConvertToLowerVersion(data, targetVersion);
        }
    }

    /// <summary>
    /// Converts data in place to a higher version
    /// </summary>
    /// <param name="data">data to convert</param>
    /// <param name="targetVersion">version to convert to</param>
    private static void ConvertToHigherVersion(FeatureData data, int targetVersion)
    {
        // The steps run in ascending order, and each one updates FeatureVersion before the next
        // check. One call can therefore chain, for example 1.0.0 to 1.3.0 to 1.8.0 to 1.12.4.
        // Reordering the checks would stop the chain after one step.
        if (data.FeatureVersion == (int)LineSwitchVersions.V1_0_0 && targetVersion > (int)LineSwitchVersions.V1_0_0)
        {
            Convert_1_0_0_To_1_3_0(data);
        }
        if (data.FeatureVersion == (int)LineSwitchVersions.V1_3_0 && targetVersion > (int)LineSwitchVersions.V1_3_0)
        {
            Convert_1_3_0_To_1_8_0(data);
        }
        if (data.FeatureVersion == (int)LineSwitchVersions.V1_8_0 && targetVersion > (int)LineSwitchVersions.V1_8_0)
        {
            Convert_1_8_0_To_1_12_4(data);
        }
        // This runs both after an upgrade to 1.12.4 and when the stored data was already 1.12.4.
        // In the upgrade case the items were just added, so the check does nothing.
        if (data.FeatureVersion == (int)LineSwitchVersions.V1_12_4)
        {
            EnsureLevelTwoItems(data);
        }
    }

    /// <summary>
    /// Converts data in place to a lower version
    /// </summary>
    /// <param name="data">data to convert</param>
    /// <param name="targetVersion">version to convert to</param>
    private static void ConvertToLowerVersion(FeatureData data, int targetVersion)
    {
        // Downward steps run from the highest version, and each one lowers FeatureVersion so the
        // next check can match. Stored data at 1.12.4 steps down first by removing the level two
        // items.
        if (data.FeatureVersion == (int)LineSwitchVersions.V1_12_4 && targetVersion < (int)LineSwitchVersions.V1_12_4)
        {
            Convert_1_12_4_To_1_8_0(data);
        }
        if (data.FeatureVersion == (int)LineSwitchVersions.V1_8_0 && targetVersion < (int)LineSwitchVersions.V1_8_0)
        {
            Convert_1_8_0_To_1_3_0(data);
        }
        if (data.FeatureVersion == (int)LineSwitchVersions.V1_3_0 && targetVersion < (int)LineSwitchVersions.V1_3_0)
        {
            Convert_1_3_0_To_1_0_0(data);
        }
    }

    /// <summary>
    /// Converts data in place.
    /// Converts up from 1.8.0 to 1.12.4 by adding the level two items.
    /// </summary>
    /// <param name="data">data to convert</param>
    private static void Convert_1_8_0_To_1_12_4(FeatureData data)
    {
        // The version is set before the items are added. Dictionary.Add throws on a key that
        // already exists, so running this on data that already has these items would fail partway
        // through with the version already raised.
        data.FeatureVersion = (int)LineSwitchVersions.V1_12_4;

        DataTable levelTwoEnabled = new DataTable(FeatureSet.LineSwitch.LevelTwoEnabled);
        levelTwoEnabled.Columns.Add(FeatureSet.LineSwitch.LevelTwoEnabled, typeof(bool));
        // Each level two table holds exactly one row with a default: level two disabled, zero
        // delay and zero value.
        levelTwoEnabled.Rows.Add(false);
        FeatureItemData levelTwoEnabledItem = new FeatureItemData()
        {
            ItemName = FeatureSet.LineSwitch.LevelTwoEnabled,
            FeatureData = levelTwoEnabled
        };
        data.ItemData.Add(levelTwoEnabledItem.ItemName, levelTwoEnabledItem);

        DataTable levelTwoDelayTime = new DataTable(FeatureSet.LineSwitch.LevelTwoDelayTime);
        levelTwoDelayTime.Columns.Add(FeatureSet.LineSwitch.LevelTwoDelayTime, typeof(int));
        levelTwoDelayTime.Rows.Add(0);
        FeatureItemData levelTwoDelayTimeItem = new FeatureItemData()
        {
            ItemName = FeatureSet.LineSwitch.LevelTwoDelayTime,
            FeatureData = levelTwoDelayTime
        };
        data.ItemData.Add(levelTwoDelayTimeItem.ItemName, levelTwoDelayTimeItem);

        DataTable levelTwoValue = new DataTable(FeatureSet.LineSwitch.LevelTwoValue);
        levelTwoValue.Columns.Add(FeatureSet.LineSwitch.LevelTwoValue, typeof(int));
        levelTwoValue.Rows.Add(0);
        FeatureItemData levelTwoValueItem = new FeatureItemData()
        {
            ItemName = FeatureSet.LineSwitch.LevelTwoValue,
            FeatureData = levelTwoValue
        };
        data.ItemData.Add(levelTwoValueItem.ItemName, levelTwoValueItem);
    }

    /// <summary>
    /// Adds the level two items if they are missing from data of version 1.12.4.
    /// </summary>
    /// <param name="data">data to check</param>
    private static void EnsureLevelTwoItems(FeatureData data)
    {
        // Only the enabled item is checked. If it is absent, all three items are added, and this
        // relies on the delay and value items being absent as well.
        if (!data.ItemData.ContainsKey(FeatureSet.LineSwitch.LevelTwoEnabled))
        {
            Convert_1_8_0_To_1_12_4(data);
        }
    }

    /// <summary>
    /// Converts data in place.
    /// Converts down from 1.12.4 to 1.8.0 by removing the level two items.
    /// </summary>
    /// <param name="data">data to convert</param>
    private static void Convert_1_12_4_To_1_8_0(FeatureData data)
    {
        data.FeatureVersion = (int)LineSwitchVersions.V1_8_0;
        data.ItemData.Remove(FeatureSet.LineSwitch.LevelTwoEnabled);
        data.ItemData.Remove(FeatureSet.LineSwitch.LevelTwoDelayTime);
        data.ItemData.Remove(FeatureSet.LineSwitch.LevelTwoValue);
    }

    /// <summary>
    /// Converts data in place.
    /// Converts down from 1.8.0 to 1.3.0.
    /// </summary>
    /// <param name="data">data to convert</param>
    private static void Convert_1_8_0_To_1_3_0(FeatureData data)
    {
        data.FeatureVersion = (int)LineSwitchVersions.V1_3_0;
    }

    /// <summary>
    /// Converts data in place.
    /// Converts up from 1.3.0 to 1.8.0.
    /// </summary>
    /// <param name="data">data to convert</param>
    private static void Convert_1_3_0_To_1_8_0(FeatureData data)
    {
        data.FeatureVersion = (int)LineSwitchVersions.V1_8_0;
    }

    /// <summary>
    /// Converts data in place.
    /// Converts down from 1.3.0 to 1.0.0 by removing the fade values.
    /// </summary>
    /// <param name="data">data to convert</param>
    private static void Convert_1_3_0_To_1_0_0(FeatureData data)
    {
        data.FeatureVersion = (int)LineSwitchVersions.V1_0_0;
        // Remove on a missing key returns false without throwing, so data with no fade table still
        // converts.
        data.ItemData.Remove(FeatureSet.LineSwitch.FadeValues);
    }

    /// <summary>
    /// Converts data in place.
    /// Converts up from 1.0.0 to 1.3.0 by adding the fade values.
    /// </summary>
    /// <param name="data">data to convert</param>
    private static void Convert_1_0_0_To_1_3_0(FeatureData data)
    {
        data.FeatureVersion = (int)LineSwitchVersions.V1_3_0;

        // The fade table has one row with three integer columns, all set to 0 for on time, switch
        // off delay and off time. The table name is also used as the item key, which is the key
        // the downgrade removes.
        DataTable fadeValue = new DataTable(FeatureSet.LineSwitch.FadeValues);
        fadeValue.Columns.Add(FeatureSet.LineSwitch.FadeOnTime, typeof(int));
        fadeValue.Columns.Add(FeatureSet.LineSwitch.SwitchOffDelayTime, typeof(int));
        fadeValue.Columns.Add(FeatureSet.LineSwitch.FadeOffTime, typeof(int));
        fadeValue.Rows.Add(0, 0, 0);
        FeatureItemData fadeValues = new FeatureItemData()
        {
            ItemName = FeatureSet.LineSwitch.FadeValues,
            FeatureData = fadeValue
        };
        data.ItemData.Add(fadeValues.ItemName, fadeValues);
    }
}
