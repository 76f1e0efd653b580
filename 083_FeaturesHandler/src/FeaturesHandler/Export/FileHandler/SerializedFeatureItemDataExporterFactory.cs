/*
 * Maps a file format to a newly created exporter for Excel, XML, CSV or do-nothing output, so each
 * call returns a separate object.
 */
namespace FeaturesHandler.Export.FileHandler
{
    public static class SerializedFeatureItemDataExporterFactory
    {
        #region Methods

        public static ISerializedFeatureItemDataExporter CreateExporter(FileFormat fileFormat)
        {
            ISerializedFeatureItemDataExporter exporter = null;

            switch (fileFormat)
            {
                case FileFormat.Excel:
                    exporter = new ExcelExporter();
                    break;

                case FileFormat.Xml:
                    exporter = new SerializedFeatureExporter();
                    break;

                case FileFormat.Csv:
                    exporter = new CsvExporter();
                    break;

                case FileFormat.Null:
                    exporter = new NullExporter();
                    break;
            }
            // A format value with no case above leaves exporter unassigned, so the result is null
            // for it.
            return exporter;
        }

        #endregion Methods
    }
}
