class SingleCapabilitySet : IItemSource
{
    public System.Collections.Generic.List<CapabilityEntry> GetCapabilities()
    {
        return CreateCapabilities();
    }
    protected System.Collections.Generic.List<CapabilityEntry> CreateCapabilities()
    {
        System.Collections.Generic.List<CapabilityEntry> capabilityData = new System.Collections.Generic.List<CapabilityEntry>();
        AddCapabilities( capabilityData);
        return capabilityData;
    }
    /// <summary>
    /// Virtual so ExtraCapabilitySet can replace the single Command_TransverseShift2 group.
    /// </summary>
    protected virtual void AddCapabilities(System.Collections.Generic.List < CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(10) { Features = new System.Collections.Generic.List<DeviceFeature>() { DeviceFeature.Command_TransverseShift2 } });
    }
}
