/*
 * Picks the exporter for a file format: Csv and Xml each get their own exporter, and any other
 * value returns null, so callers must check the result.
 */
using FeaturesHandler.Export.FileHandler;
using CommLayerInterface;

namespace WorkflowDataHandler
{
	public static class SerializedFeatureItemDataExporterFactory
	{
		public static ISerializedFeatureItemDataExporter CreateExporter(FileFormat fileFormat)
		{
			ISerializedFeatureItemDataExporter sfidExporter = null;

			switch (fileFormat)
			{
				case FileFormat.Csv:
					sfidExporter = new SerializedFeatureItemDataCsvExporter();
					break;
				case FileFormat.Xml:
					sfidExporter = new SerializedFeatureItemDataXmlExporter();
					break;
			}

			return sfidExporter;
		}
	}
}
