/// <summary>
/// The only non-empty table in the Empty chain; it replaces the empty base behaviour.
/// </summary>
class ExtendedCapabilitySet : EmptyCapabilityOverride
{
    protected override void AddCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
        // Reserved appears four times before Command_Up; the list keeps duplicates, so removing
        // one shifts Command_Up's position from 4 to 3.
        capabilityBytes.Add(new CapabilityEntry(10) { Features = new System.Collections.Generic.List<DeviceFeature>() { DeviceFeature.Reserved, DeviceFeature.Reserved, DeviceFeature.Reserved, DeviceFeature.Reserved, DeviceFeature.Command_Up } });
    }
}
