/// <summary>
/// Override also adds nothing; the result stays empty.
/// </summary>
class EmptyCapabilityBase : EmptyCapabilitySet
{
    protected override void AddCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
    }
}
