/// <summary>
/// Shares BaseCapabilitySet's structure without inheriting from it, so changes to one do not reach
/// the other.
/// </summary>
class CapabilitySetA : IItemSource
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
    protected virtual void AddCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
        // One group holding Command_Stop and Command_Confirm.
        capabilityBytes.Add(new CapabilityEntry(10) { Features = new System.Collections.Generic.List<DeviceFeature>() { DeviceFeature.Command_Stop, DeviceFeature.Command_Confirm } });
    }
}
