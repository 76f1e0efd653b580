/// <summary>
/// Feature group table; the list holds one entry with first parameter 10.
/// </summary>
class BaseCapabilitySet : IItemSource
{
    public System.Collections.Generic.List<CapabilityEntry> GetCapabilities()
    {
        return CreateCapabilities();
    }
    protected virtual System.Collections.Generic.List<CapabilityEntry> CreateCapabilities()
    {
        System.Collections.Generic.List<CapabilityEntry> capabilityData = new System.Collections.Generic.List<CapabilityEntry>();
        AddCapabilities(capabilityData);
        return capabilityData;
    }
    /// <summary>
    /// Virtual: FirstCapabilitySet replaces this group rather than adding to it, because its
    /// override does not call the base.
    /// </summary>
    protected virtual void AddCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(10) { Features = new System.Collections.Generic.List<DeviceFeature>() { DeviceFeature.Command_Unlock, DeviceFeature.Command_EnterSegment1, DeviceFeature.Command_HookIn } });
    }
}
