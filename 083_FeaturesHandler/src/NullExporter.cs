/// <summary>
/// Export accepts any list and file path and does nothing, so no file is written.
/// </summary>
internal class NullExporter : FeaturesHandler.Export.FileHandler.ISerializedFeatureItemDataExporter
{
    #region Methods

    public void Export(System.Collections.Generic.List<FeatureGenerics.ViewModel.SerializedFeatureItemData> serializedFeatureItemDatas, string exportFile)
    {
    }

    #endregion Methods
}
