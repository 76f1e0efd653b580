/// <summary>
/// Yields an empty list, never null; callers get zero groups.
/// </summary>
class EmptyCapabilitySet : IItemSource
{
    public System.Collections.Generic.List<CapabilityEntry> GetCapabilities()
    {
        return CreateCapabilities();
    }
    /// <summary>
    /// A new empty list per call, so adding to the result never affects later calls.
    /// </summary>
    protected virtual System.Collections.Generic.List<CapabilityEntry> CreateCapabilities()
    {
        System.Collections.Generic.List<CapabilityEntry> capabilityData = new System.Collections.Generic.List<CapabilityEntry>();
        AddCapabilities(capabilityData);
        return capabilityData;
    }
    protected virtual void AddCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
    }
}
