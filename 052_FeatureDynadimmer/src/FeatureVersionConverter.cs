/*
 * Moves a feature data set between versions in single steps and checks which source and target
 * versions are accepted. ConversionPossible tests both versions against the range vc(0)..vc(4).
 * ConvertData chooses a direction, and ConvertForward or ConvertBackward then runs a fixed chain
 * of one-step helpers. Each helper rewrites FeatureVersion, and the next guard in the chain reads
 * that new value, so the steps must stay in order. Only the first upgrade step changes the data.
 * It adds an Override item if none exists; every other step only relabels the version.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using System.Collections.Generic;
using System.Data;

internal class FeatureVersionConverter : IFeatureConversion
{
    /// <summary>
    /// The source and target versions are checked against the same bounds: no lower than vc(0) and
    /// no higher than vc(4). Each early exit returns the same boolean as vc(1) != 0.
    /// </summary>
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion < ConstantTable.vc(0))
            return ConstantTable.vc(1) != 0;

        if (data.FeatureVersion > ConstantTable.vc(4))
            return ConstantTable.vc(1) != 0;

        if (targetVersion < ConstantTable.vc(0))
            return ConstantTable.vc(1) != 0;

        // The comparison turns "target is above vc(4)" into 1 or 0 and compares that flag directly
        // with vc(1).
        return (targetVersion > ConstantTable.vc(4) ? 1 : 0) == ConstantTable.vc(1);
    }

    /// <summary>
    /// Nothing changes when the source and target versions are equal. Otherwise the direction comes
    /// from an ordinary integer comparison of the two versions.
    /// </summary>
    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        int sourceVersion = data.FeatureVersion;

        if (sourceVersion < targetVersion)
            ConvertForward(data, targetVersion);
        else if (data.FeatureVersion > targetVersion)
            ConvertBackward(data, targetVersion);
    }

    /// <summary>
    /// The guards are sequential ifs, not else-ifs, so one call can climb several steps. Starting
    /// at vc(0), the first step sets vc(2). If the target is above vc(2), the second step sets
    /// vc(6), and so on through vc(3) to vc(4). Each step after the first runs only while the
    /// target is still above the current version.
    /// </summary>
    private static void ConvertForward(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion == ConstantTable.vc(0))
            UpgradeFirstToSecond(data);

        if (data.FeatureVersion == ConstantTable.vc(2) && targetVersion > ConstantTable.vc(2))
            UpgradeSecondToThird(data);

        if (data.FeatureVersion == ConstantTable.vc(6) && targetVersion > ConstantTable.vc(6))
            UpgradeThirdToFourth(data);

        if (data.FeatureVersion == ConstantTable.vc(3) && targetVersion > ConstantTable.vc(3))
            UpgradeFourthToFifth(data);
    }

    /// <summary>
    /// This mirrors ConvertForward in reverse. The chain goes vc(4) to vc(3) to vc(6) to vc(2) to
    /// vc(0), and each step after the first runs only while the target is below the version just
    /// reached.
    /// </summary>
    private static void ConvertBackward(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion == ConstantTable.vc(4))
            DowngradeFifthToFourth(data);

        if (data.FeatureVersion == ConstantTable.vc(3) && targetVersion < ConstantTable.vc(3))
            DowngradeFourthToThird(data);

        if (data.FeatureVersion == ConstantTable.vc(6) && targetVersion < ConstantTable.vc(6))
            DowngradeThirdToSecond(data);

        if (data.FeatureVersion == ConstantTable.vc(2) && targetVersion < ConstantTable.vc(2))
            DowngradeSecondToFirst(data);
    }

    private static void UpgradeFirstToSecond(FeatureData data)
    {
        data.FeatureVersion = ConstantTable.vc(2);

        // The Override item is added only when ItemData has no entry with that key, so a value
        // already present is kept. Running this step twice does not add a duplicate.
        if (!data.ItemData.ContainsKey(Utility.FeatureSet.Dynadim.Override))
        {
            // The table, its single bool column and the item are all named with the same Override
            // string. The item is stored under that name as its dictionary key.
            DataTable table = new DataTable(Utility.FeatureSet.Dynadim.Override);
            table.Columns.Add(Utility.FeatureSet.Dynadim.Override, typeof(bool));

            object[] values = new object[ConstantTable.vc(0)];
            // The one new row holds the boolean vc(1) != 0 as the default Override value.
            values[ConstantTable.vc(1)] = ConstantTable.vc(1) != 0;
            table.Rows.Add(values);

            FeatureItemData itemData = new FeatureItemData()
            {
                ItemName = Utility.FeatureSet.Dynadim.Override,
                FeatureData = table
            };

            data.ItemData.Add(itemData.ItemName, itemData);
        }
    }

    /// <summary>
    /// From here on, each upgrade and downgrade helper only sets FeatureVersion and leaves ItemData
    /// untouched. The Override item added on the way up therefore stays in place after a downgrade.
    /// </summary>
    private static void UpgradeSecondToThird(FeatureData data)
    {
        data.FeatureVersion = ConstantTable.vc(6);
    }

    private static void UpgradeThirdToFourth(FeatureData data)
    {
        data.FeatureVersion = ConstantTable.vc(3);
    }

    private static void UpgradeFourthToFifth(FeatureData data)
    {
        data.FeatureVersion = ConstantTable.vc(4);
    }

    private static void DowngradeFifthToFourth(FeatureData data)
    {
        data.FeatureVersion = ConstantTable.vc(3);
    }

    private static void DowngradeFourthToThird(FeatureData data)
    {
        data.FeatureVersion = ConstantTable.vc(6);
    }

    private static void DowngradeThirdToSecond(FeatureData data)
    {
        data.FeatureVersion = ConstantTable.vc(2);
    }

    private static void DowngradeSecondToFirst(FeatureData data)
    {
        data.FeatureVersion = ConstantTable.vc(0);
    }
}
