/// <summary>
/// Still empty; kept as a layer for ExtendedCapabilitySet to override.
/// </summary>
class EmptyCapabilityOverride : EmptyCapabilityBase
{
    protected override void AddCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
    }
}
