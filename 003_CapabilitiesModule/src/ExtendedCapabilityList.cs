using System.Collections.Generic;

/// <summary>
/// Supplies one capability entry whose eight features match settings listed in PropertyCatalog2.
/// </summary>
internal class ExtendedCapabilityList : TripleCapabilitySet
{
    protected override void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // Same key as BasicCapabilityList; only the feature list differs between the two variants.
        capabilityBytes.Add(new CapabilityEntry(StringResources.aas(10))
        {
            aeo = new List<DeviceFeature>
            {
                (DeviceFeature)StringResources.aas(100),
                (DeviceFeature)StringResources.aas(103),
                (DeviceFeature)StringResources.aas(107),
                (DeviceFeature)StringResources.aas(109),
                (DeviceFeature)StringResources.aas(104),
                (DeviceFeature)StringResources.aas(101),
                (DeviceFeature)StringResources.aas(129),
                (DeviceFeature)StringResources.aas(130)
            }
        });
    }
}
