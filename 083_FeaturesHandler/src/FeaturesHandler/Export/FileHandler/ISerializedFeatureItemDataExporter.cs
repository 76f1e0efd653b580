/*
 * Defines export file formats and an exporter that writes serialized feature items to a file path.
 */
using System.Collections.Generic;
using FeatureGenerics.ViewModel;

namespace FeaturesHandler.Export.FileHandler
{
    public enum FileFormat { Excel, Xml, Null, Csv }

    public interface ISerializedFeatureItemDataExporter
    {
        void Export(List<SerializedFeatureItemData> serializedFeatureItemDatas,
            string exportFile);
    }
}
