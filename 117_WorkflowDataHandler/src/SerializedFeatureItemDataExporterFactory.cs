using CommLayerInterface;

namespace WorkflowDataHandler
{
	public static class SerializedFeatureItemDataExporterFactory
	{
		public static ISerializedFeatureItemDataExporter CreateExporter(FileFormat fileFormat)
		{
			// Formats other than CSV and XML return null, so callers must check the result.
			ISerializedFeatureItemDataExporter sfidExporter = null;

			switch (fileFormat)
			{
				case FileFormat.CSV:
					sfidExporter = new SerializedFeatureItemDataCsvExporter();
					break;
				case FileFormat.XML:
					sfidExporter = new SerializedFeatureItemDataXmlExporter();
					break;
			}

			return sfidExporter;
		}
	}
}
