/*
 * Reports which feature-data version conversions are supported and rewrites a data object's
 * version number in place.
 */
using System.Collections.Generic;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;

internal class FeatureVersionConverter : IFeatureConversion
{
    /// <summary>
    /// True only for data at version 0 with target 1; every other pair returns false.
    /// </summary>
    public bool ConversionPossible(FeatureData data, int targetVersion) =>
        data.FeatureVersion == 0 && targetVersion == 1;

    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        // FeatureVersion is set only when the current and target versions both equal the same
        // looked-up value; any other pair leaves the data unchanged.
        if (data.FeatureVersion == ConstantLookup.le(0) && targetVersion == ConstantLookup.le(0))
            data.FeatureVersion = ConstantLookup.le(0);
        else if (data.FeatureVersion == ConstantLookup.le(2) && targetVersion == ConstantLookup.le(2))
            data.FeatureVersion = ConstantLookup.le(2);
    }
}
