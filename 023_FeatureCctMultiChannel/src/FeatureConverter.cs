using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using System.Collections.Generic;
using Utility;

internal class FeatureConverter : IFeatureConversion
{
    private const int MAX_CURVES_V1 = 10; // Maximum number of curves allowed when version is 1.
    private const int MAX_CURVES_V2 = 30; // Maximum number of curves allowed when version is 2.

    private const int DEFAULT_VALUE_CCT_CURVE = 2700; // Default CCT value of an added curve row.
    private const byte DEFAULT_WARM_PERCENTAGE_VALUE = 100; // Default warm percentage of an added curve row.
    private const byte DEFAULT_COLD_PERCENTAGE_VALUE = 0; // Default cold percentage of an added curve row.

    /// <summary>
    /// Versions 1 and 2 convert into each other, and data of the target version itself loads
    /// unconverted; every other pair returns false.
    /// </summary>
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        return data.FeatureVersion switch
        {
            1 => targetVersion == 1 || targetVersion == 2,
            2 => targetVersion == 1 || targetVersion == 2,
            _ => false,
        };
    }

    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        // Equal versions fall through both branches and leave the data unchanged.
        if (data.FeatureVersion < targetVersion) // Upgrade Conversion.
        {
            Upgrade(data);
        }
        else if (data.FeatureVersion > targetVersion) // Downgrade Conversion.
        {
            Downgrade(data, targetVersion);
        }
    }

    private static void Upgrade(FeatureData data) // Upgrade conversion.
    {
        // Conversion for V1 to V2.
        if (data.FeatureVersion == 1)
        {
            ConvertFromV1ToV2(data);
        }
    }

    private static void Downgrade(FeatureData data, int targetVersion) // Downgrade conversion.
    {
        // Conversion for V2 to V1.
        if ((data.FeatureVersion == 2) && (targetVersion < 2))
        {
            ConvertFromV2ToV1(data);
        }
    }

    private static void ConvertFromV1ToV2(FeatureData data)
    {
        // The version is set before rows change, so a failure while adding rows leaves version 2
        // with a partial table.
        data.FeatureVersion = 2; // Update the version number.

        // We add 20 default rows to the end of the table.
        for (int i = 1; i <= (MAX_CURVES_V2 - MAX_CURVES_V1); i++)
        {
            data.ItemData[FeatureSet.CctMultiChannel.CurveRecords].FeatureData.Rows.Add(new object[] { DEFAULT_VALUE_CCT_CURVE, DEFAULT_WARM_PERCENTAGE_VALUE, DEFAULT_COLD_PERCENTAGE_VALUE });
        }
    }

    private static void ConvertFromV2ToV1(FeatureData data)
    {
        data.FeatureVersion = 1; // Update the version number.

        // We remove 20 rows from the end of the table.
        for (int i = (MAX_CURVES_V2 - 1); i >= MAX_CURVES_V1; i--)
        {
            data.ItemData[FeatureSet.CctMultiChannel.CurveRecords].FeatureData.Rows.RemoveAt(i);
        }
    }
}
