/// <summary>
/// Element and file names of the XML feature export.
/// </summary>
internal static class FileLabels
{
	internal const string PortFeaturesRuntimeDataNode = "PortFeaturesRuntimeData";
	internal const string XmlFileType = ".xml";
}

/// <summary>
/// Item names the XML feature export rewrites.
/// </summary>
internal static class FeatureItemUiLabels
{
	internal const string MinDimLevelLabel = "MinDimLevel";
	internal const string FeatureDataContainer = "FeatureData";
}

/// <summary>
/// Values of the emergency test's automatic fade item in serialized feature data.
/// </summary>
internal static class TestAutomaticFadeValues
{
	internal static class Enabled
	{
		internal const string DataValue = "Enabled";
	}
}
