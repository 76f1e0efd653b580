/*
 * Decides whether stored feature data can be brought to a target version, accepting only versions
 * 1 and 2 on both sides, and carries out that step.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using System.Collections.Generic;
using Utility;

namespace FeatureAocDualChannel
{
    class AocDualChannelConversion : IFeatureConversion
    {
        public bool ConversionPossible(FeatureData data, int targetVersion)
        {
            if (data.FeatureVersion >= 1 && data.FeatureVersion <= 2
                && targetVersion >= 1 && targetVersion <= 2)
            {
                return true;
            }

            return false;
        }

        public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
        {
            // Only same-version pairs are handled here; 1 to 2 and 2 to 1 fall through with the
            // data unchanged.
            if (data.FeatureVersion == 1 && targetVersion == 1)
            {
                data.FeatureVersion = 1;
            }
            else if (data.FeatureVersion == 2 && targetVersion == 2)
            {
                data.FeatureVersion = 2;
            }
        }
    }
}
