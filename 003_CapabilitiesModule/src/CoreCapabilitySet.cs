/// <summary>
/// Builds two groups, core first and then secondary; callers that read by index depend on this
/// order.
/// </summary>
class CoreCapabilitySet : IItemSource
{
    public System.Collections.Generic.List<CapabilityEntry> GetCapabilities()
    {
        return CreateCapabilities();
    }
    protected System.Collections.Generic.List<CapabilityEntry> CreateCapabilities()
    {
        System.Collections.Generic.List<CapabilityEntry> capabilityData = new System.Collections.Generic.List<CapabilityEntry>();
        // Index 0 holds the group with first parameter 10, index 1 the group with first parameter
        // 7.
        AddCoreCapabilities( capabilityData);
        AddSecondaryCapabilities(capabilityData);
        return capabilityData;
    }
    protected void AddCoreCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(10) { Features = new System.Collections.Generic.List<DeviceFeature>() { DeviceFeature.Command_TowerDown, DeviceFeature.Command_TowerUp, DeviceFeature.Command_TowerAlarm } });
    }
    protected void AddSecondaryCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
        // Command_TowerBarrierUnlock has its own group with first parameter 7, separate from the
        // other tower commands.
        capabilityBytes.Add(new CapabilityEntry(7) { Features = new System.Collections.Generic.List<DeviceFeature>() { DeviceFeature.Command_TowerBarrierUnlock } });

    }
}
