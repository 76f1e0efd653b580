using System.Collections.Generic;
using FeatureGenerics.DataHandler;

namespace FeatureGenerics.Interfaces
{
    /// <summary>
    /// Converts saved feature data from one feature version to another.
    /// </summary>
    public interface IFeatureConversion
    {
        bool ConversionPossible(FeatureData data, int targetVersion);

        void ConvertData(FeatureData data, int targetVersion, List<string> warnings);
    }
}
