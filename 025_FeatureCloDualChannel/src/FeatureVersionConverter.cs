/*
 * Checks and applies feature-data version changes: version 0 may target 0 or 1, and version 1 may
 * target only 1, while ConvertData assigns the version only when it already equals the target.
 */
using System.Collections.Generic;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;

internal class FeatureVersionConverter : IFeatureConversion
{
	public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
	{
		if (data.FeatureVersion == 0 && targetVersion == 0)
		{
			data.FeatureVersion = 0;
		}
		if (data.FeatureVersion == 1 && targetVersion == 1)
		{
			data.FeatureVersion = 1;
		}
	}

	public bool ConversionPossible(FeatureData data, int targetVersion)
	{
		bool result;
		// A nonzero source or a negative target falls to the strict 1-to-1 check, so 2 to 2 and 0
		// to -1 both give false.
		if (data.FeatureVersion != 0 || targetVersion < 0)
		{
			result = (data.FeatureVersion == 1 && targetVersion == 1);
		}
		else
		{
			result = (targetVersion <= 1);
		}
		return result;
	}
}
