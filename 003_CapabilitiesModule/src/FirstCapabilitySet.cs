/// <summary>
/// Same group as BaseCapabilitySet plus Command_Push; the base entry is not also emitted, so the
/// result is one entry, not two.
/// </summary>
class FirstCapabilitySet : BaseCapabilitySet {

    protected override void AddCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(10) { Features = new System.Collections.Generic.List<DeviceFeature>() { DeviceFeature.Command_Unlock, DeviceFeature.Command_EnterSegment1, DeviceFeature.Command_HookIn, DeviceFeature.Command_Push } });

    }
}
