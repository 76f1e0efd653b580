using System.Collections.Generic;
using System.Linq;
using NetworkLayout;

/// <summary>
/// Builds the property layout (blocks per memory bank) of a node from the versions of its memory
/// banks, the way MemoryBankCatalog builds the capability layout.
/// </summary>
internal class VersionTracker
{
    private readonly Dictionary<MemoryBank, int> _memoryBankVersions;

    internal VersionTracker(Dictionary<MemoryBank, int> memoryBankVersions)
    {
        _memoryBankVersions = memoryBankVersions;
    }

    /// <summary>
    /// Keeps the banks whose device type and protocol match the node. With propertiesToFilter,
    /// only the blocks (or bits) holding those settings stay, and banks left empty are dropped.
    /// </summary>
    internal LayoutMap GetMemoryBanksLayout(NetworkNode node, List<ConfigurationSetting> propertiesToFilter = null)
    {
        var protocol = node.Type.ToProtocol();
        var deviceTypes = new List<LightSourceKinds> { (LightSourceKinds)StringResources.GetInt(47) };
        if (node is DeviceNode deviceNode)
        {
            deviceTypes = deviceNode.DeviceType.Select(t => t.ToDeviceType()).ToList();
        }

        var layout = new LayoutMap();
        foreach (var bankVersion in _memoryBankVersions)
        {
            var blocks = MemoryBankReaders.GetPropertiesBasedOnMemoryBankVersion(bankVersion.Key, bankVersion.Value);
            if (blocks == null || !(bankVersion.Key.MatchesDeviceTypes(deviceTypes) ? bankVersion.Key.MatchesProtocol(protocol) : StringResources.GetInt(2) != 0))
            {
                continue;
            }

            if (propertiesToFilter != null)
            {
                blocks = blocks.Where(b => (b as FixedPropertyRecord)?.Property is ConfigurationSetting p && propertiesToFilter.Contains(p)
                                           || b is MutablePropertyRecord m && m.BitsMap.Values.Any(propertiesToFilter.Contains)).ToList();
                if (!blocks.Any())
                {
                    continue;
                }
            }

            layout.DataContainersBlockSizes.Add(bankVersion.Key, blocks);
        }

        return layout;
    }
}

/// <summary>
/// Property layout of a node: the blocks to read per memory bank.
/// </summary>
internal class LayoutMap
{
    internal Dictionary<MemoryBank, List<PropertyData>> DataContainersBlockSizes { get; } = new Dictionary<MemoryBank, List<PropertyData>>();
}

/// <summary>
/// Capability and property layouts per memory bank version. The layout tables and their version
/// dispatch in this folder (MemoryBankReaders.cs, CapabilityAndFeatureFactories.cs and the
/// *CapabilitySet/*PropertySet/*Profile tables) come from another version and rest on layout
/// classes that exist nowhere; they are out of the build, so no bank version has a known
/// layout here (null: the bank is left out of the layout).
/// </summary>
internal static class MemoryBankReaders
{
    internal static List<CapabilityEntry> GetCapabilitiesBasedOnMemoryBankVersion(MemoryBank memoryBank, int version) => null;

    internal static List<PropertyData> GetPropertiesBasedOnMemoryBankVersion(MemoryBank memoryBank, int version) => null;
}
