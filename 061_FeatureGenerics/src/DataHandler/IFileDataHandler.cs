using FeatureGenerics.ViewModel;

namespace FeatureGenerics.DataHandler
{
    /// <summary>
    /// What a feature's data handler offers for saving to and loading from a feature file.
    /// </summary>
    public interface IFileDataHandler
    {
        bool IsDataValidForSaving();

        FeatureData GetFeatureData(bool allowSaving);

        FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration);
    }
}
