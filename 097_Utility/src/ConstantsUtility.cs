namespace Utility
{
    /// <summary>
    /// Constants shared by several parts: the text for a missing value, the padding digit, and the
    /// names of the features the driver database lists per device.
    /// </summary>
    public static class ConstantsUtility
    {
        public const string NotAvailable = "N/A";
        public const string Zero = "0";
        public const string DeviceMemoryFeature = "DeviceMemoryFeature";
        public const string TraceabilityFeatureEngineering = "TraceabilityFeatureEngineering";
        public const string OemReadoutProtectionFeatureEngineering = "OemReadoutProtectionFeatureEngineering";
    }
}
