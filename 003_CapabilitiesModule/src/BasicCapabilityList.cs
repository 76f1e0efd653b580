using System.Collections.Generic;

/// <summary>
/// Supplies one capability entry with eight features in a fixed order.
/// </summary>
internal class BasicCapabilityList : ExtendedCapabilitySet
{
    protected override void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // The four repeated features at the start and the one at the end are kept as separate list
        // slots, so positions matter.
        capabilityBytes.Add(new CapabilityEntry(StringResources.aas(10))
        {
            aeo = new List<DeviceFeature>
            {
                (DeviceFeature)StringResources.aas(2),
                (DeviceFeature)StringResources.aas(2),
                (DeviceFeature)StringResources.aas(2),
                (DeviceFeature)StringResources.aas(2),
                (DeviceFeature)StringResources.aas(115),
                (DeviceFeature)StringResources.aas(121),
                (DeviceFeature)StringResources.aas(123),
                (DeviceFeature)StringResources.aas(2)
            }
        });
    }
}
