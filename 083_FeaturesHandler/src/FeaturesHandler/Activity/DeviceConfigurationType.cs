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
        ProjectFile,
        Static = FeatureFile,
        Dynamic = SchedulerFile,
        Validation,
        Full
    }

    /// <summary>
    /// What OpenFileActivity opens: a feature file, or the connected network (no file).
    /// </summary>
    internal enum ConfigurationType
    {
        FeatureFile = DeviceConfigurationType.FeatureFile,
        ConnectedNetwork = DeviceConfigurationType.Full + 1
    }
}
