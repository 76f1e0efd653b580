using System;
using System.Collections.Generic;
using System.Linq;
using CapabilitiesModule;

/// <summary>
/// Capability layout of a node (MemoryBankCatalog.FindBanks): the capability entries to read per
/// memory bank, and the banks whose presence alone gives a feature.
/// </summary>
internal class FilterResult
{
    internal Dictionary<MemoryBank, List<CapabilityEntry>> DeviceTypeProtocolBasedVersionedCapabilityStore { get; set; } = new Dictionary<MemoryBank, List<CapabilityEntry>>();

    internal Dictionary<MemoryBank, DeviceFeature> DeviceTypeProtocolBasedKeyStore { get; set; } = new Dictionary<MemoryBank, DeviceFeature>();
}

/// <summary>
/// Maps the capabilities read from the capability memory banks to the sub capabilities of the same
/// name, each once, in the order read.
/// </summary>
internal static class SubCapabilityMapper
{
    internal static List<SubCapability> MapSubCapabilities(List<DeviceFeature> capabilities)
    {
        var subCapabilities = new List<SubCapability>();
        foreach (var capability in capabilities)
        {
            if (Enum.IsDefined(typeof(DeviceFeature), capability) && Enum.TryParse(capability.ToString(), out SubCapability subCapability) && Enum.IsDefined(typeof(SubCapability), subCapability)
                && !subCapabilities.Contains(subCapability))
            {
                subCapabilities.Add(subCapability);
            }
        }

        return subCapabilities;
    }
}
