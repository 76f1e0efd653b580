namespace Utility
{
    /// <summary>
    /// Display names of the operating time counter (see FeatureSet).
    /// </summary>
    public static class OperatingTimeCounter
    {
        public const string OperatingHoursPowerOn = "Operating hours power on";
    }
}
