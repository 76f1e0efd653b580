using System.Collections.Generic;

/// <summary>
/// Supplies the capability list through IItemSource; each call builds a fresh list.
/// </summary>
internal class CapabilityProvider : IItemSource
{
    public List<CapabilityEntry> GetItems()
    {
        return CreateCapabilityList();
    }

    /// <summary>
    /// Core entry is added before the secondary one, so callers see it at index 0.
    /// </summary>
    protected List<CapabilityEntry> CreateCapabilityList()
    {
        List<CapabilityEntry> capabilityList = new List<CapabilityEntry>();
        AddCoreCapabilities(capabilityList);
        AddSecondaryCapabilities(capabilityList);
        return capabilityList;
    }

    protected void AddCoreCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(StringResources.aas(30))
            {
                aeo = new List<DeviceFeature>
                {
                    (DeviceFeature)StringResources.aas(54),
                    (DeviceFeature)StringResources.aas(71),
                    (DeviceFeature)StringResources.aas(32),
                    (DeviceFeature)StringResources.aas(42),
                    (DeviceFeature)StringResources.aas(16)
                }
            });
    }

    /// <summary>
    /// Repeated features in this list are kept as-is; it is a List, not a set, so order and
    /// duplicates both carry through.
    /// </summary>
    protected void AddSecondaryCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(
            new CapabilityEntry(StringResources.aas(4))
            {
                aeo = new List<DeviceFeature>
                {
                    (DeviceFeature)StringResources.aas(5),
                    (DeviceFeature)StringResources.aas(2),
                    (DeviceFeature)StringResources.aas(2),
                    (DeviceFeature)StringResources.aas(2),
                    (DeviceFeature)StringResources.aas(2),
                    (DeviceFeature)StringResources.aas(4)
                }
            });
    }
}
