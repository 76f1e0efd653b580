/// <summary>
/// Non-virtual methods: this single-feature group cannot be extended by subclassing.
/// </summary>
class ShortCapabilitySet : IItemSource
{
    public System.Collections.Generic.List<CapabilityEntry> GetCapabilities()
    {
        return CreateCapabilities();
    }
    protected System.Collections.Generic.List<CapabilityEntry> CreateCapabilities()
    {
        System.Collections.Generic.List<CapabilityEntry> capabilityData = new System.Collections.Generic.List<CapabilityEntry>();
        AddCapabilities(capabilityData);
        return capabilityData;
    }
    protected void AddCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
        // One group with only Command_Reset.
        capabilityBytes.Add(new CapabilityEntry(10) { Features = new System.Collections.Generic.List<DeviceFeature>() { DeviceFeature.Command_Reset } });
    }
}
