/// <summary>
/// Repeats Command_TransverseShift2 and adds Command_Pulling, giving one group of two features
/// rather than two groups.
/// </summary>
class ExtraCapabilitySet : SingleCapabilitySet
{
    protected override void AddCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(10) { Features = new System.Collections.Generic.List<DeviceFeature>() { DeviceFeature.Command_TransverseShift2, DeviceFeature.Command_Pulling } });
    }
}
