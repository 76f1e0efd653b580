/*
 * Checks and performs version downgrades of FeatureData: ConversionPossible decides whether a
 * conversion is possible, and ConvertData rewrites only the version number through ConvertBackward
 * and SetPreviousVersion.
 */
using System.Collections.Generic;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;

class FeatureVersionConverter : IFeatureConversion
{
    public bool ConversionPossible(FeatureData data, int targetVersion)
    {
        if (data.FeatureVersion >= CalibrationConstants.qu(4)
            && data.FeatureVersion <= CalibrationConstants.qu(3)
            && targetVersion >= CalibrationConstants.qu(4))
        {
            // Turns "target is above the qu(3) bound" into 1 or 0 and compares that with qu(0).
            return (targetVersion > CalibrationConstants.qu(3) ? 1 : 0) == CalibrationConstants.qu(0);
        }
        return CalibrationConstants.qu(0) != 0;
    }

    public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
    {
        // Only downgrades do anything; an equal or higher target leaves data untouched.
        if (data.FeatureVersion > targetVersion)
            ConvertBackward(data, targetVersion);
    }

    private static void ConvertBackward(FeatureData data, int targetVersion)
    {
        // Only a version exactly equal to qu(3) steps down.
        if (data.FeatureVersion == CalibrationConstants.qu(3) && targetVersion < CalibrationConstants.qu(3))
            SetPreviousVersion(data);
    }

    private static void SetPreviousVersion(FeatureData data) => data.FeatureVersion = CalibrationConstants.qu(4);
}
