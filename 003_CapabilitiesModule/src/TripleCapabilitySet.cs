/// <summary>
/// Features match three LargePropertySet properties: Command_SettingTorsion_A, Command_Power and
/// Command_LogicCheck.
/// </summary>
class TripleCapabilitySet : IItemSource
{
    public System.Collections.Generic.List<CapabilityEntry> GetCapabilities()
    {
        return CreateCapabilities();
    }
    protected System.Collections.Generic.List<CapabilityEntry> CreateCapabilities()
    {
        var capabilityData = new System.Collections.Generic.List<CapabilityEntry>();
        AddCapabilities(capabilityData);
        return capabilityData;
    }
    protected virtual void AddCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(10) { Features = new System.Collections.Generic.List<DeviceFeature>() { DeviceFeature.Command_SettingTorsion_A, DeviceFeature.Command_Power, DeviceFeature.Command_LogicCheck } });

    }
}
