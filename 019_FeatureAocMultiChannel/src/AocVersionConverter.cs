/*
 * Accepts conversion only from version 1 to version 1. ConvertData then sets the version to 1
 * again, so the data passes through unchanged.
 */
using System.Collections.Generic;

using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;

class AocVersionConverter : IFeatureConversion
{
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        return data.FeatureVersion == 1 &&
               targetVersion == 1;
    }

    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        if (data.FeatureVersion == 1)
        {
            if (targetVersion == 1)
            {
                data.FeatureVersion = 1;
            }
        }
    }
}
