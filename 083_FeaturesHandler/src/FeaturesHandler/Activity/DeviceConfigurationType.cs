namespace FeaturesHandler.Activity
{
    /// <summary>
    /// Unknown is the default (0) value, so a configuration type that was never set reads as
    /// Unknown.
    /// </summary>
    public enum DeviceConfigurationType
    {
        Unknown,
        FeatureFile,
        SchedulerFile,
        ProjectFile
    }
}
