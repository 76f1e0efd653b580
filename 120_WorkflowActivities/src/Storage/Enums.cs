namespace WorkflowActivities.Storage
{
    /// <summary>How the devices of a run are configured.</summary>
    public enum DeviceConfigurationMode
    {
        None,
        NotConfigured = None,
        AllDevices,
        WorkflowScript,
        SingleDevice,
        SingleConfiguration,
        Multi,
        DirectorySource,
        WriteAndVerify
    }

    /// <summary>When the data logging starts a new file: one per device, day, week or month.</summary>
    public enum DataLoggingFileGenerationFrequency
    {
        Device,
        EachDay,
        EachWeek,
        EachMonth
    }

    public enum FeatureFileSelectionMode
    {
        None,
        MultipleFeatureFilesOnly
    }

    /// <summary>Which feature a label shows in its feature field.</summary>
    public enum LabelFeature
    {
        None,
        Feature1,
        Feature2
    }

    public enum WorkflowProfile
    {
        None,
        MultiOne
    }
}
