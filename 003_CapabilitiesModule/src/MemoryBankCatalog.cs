/*
 * Looks up, for each bank's version, the capability entries MemoryBankReaders reports, and skips
 * banks for which it returns null. FindBanks keeps the banks whose device type and protocol
 * overlap the node's. It can then narrow those banks to requested features, or else attach a
 * Preset05 key store. Banks are keyed by reference, so results refer to the instances given to the
 * constructor.
 */
using NetworkLayout;
using System.Collections.Generic;
using System.Linq;

internal class MemoryBankCatalog
{
    private readonly Dictionary<MemoryBank, List<CapabilityEntry>> _memoryBanksWithCapabilityBytes = new Dictionary<MemoryBank, List<CapabilityEntry>>();

    internal MemoryBankCatalog(Dictionary<MemoryBank, int> capabilityMemoryBankVersions)
    {
        foreach (KeyValuePair<MemoryBank, int> capabilityMemoryBankVersion in capabilityMemoryBankVersions)
        {
            List<CapabilityEntry> capabilityBasedOnMemoryBankVersion = MemoryBankReaders.GetCapabilitiesBasedOnMemoryBankVersion(capabilityMemoryBankVersion.Key, capabilityMemoryBankVersion.Value);

            if (capabilityBasedOnMemoryBankVersion != null)
            {
                _memoryBanksWithCapabilityBytes.Add(capabilityMemoryBankVersion.Key, capabilityBasedOnMemoryBankVersion);
            }
        }
    }

    internal FilterResult FindBanks(NetworkNode node, List<DeviceFeature> capabilitiesToFilter = null)
    {
        DeviceNode deviceNode = node as DeviceNode;
        FeatureFlags protocol = node.Type.ToProtocol();
        // A non-device node is matched with one default device type. A DeviceNode replaces it with
        // the mapped type of each DeviceType entry, and the list ends up empty if the node has
        // none.
        List<LightSourceKinds> deviceTypes = new List<LightSourceKinds>() { (LightSourceKinds)StringResources.GetInt(47) };

        if (deviceNode != null)
        {
            deviceTypes.Clear();

            foreach (DeviceType deviceType in deviceNode.DeviceType)
            {
                deviceTypes.Add(deviceType.ToDeviceType());
            }
        }

        // Protocol is checked only for banks that pass the device-type test. ToDictionary builds a
        // new dictionary, but it shares the entry lists with the catalog.
        var filteredDictionary = _memoryBanksWithCapabilityBytes.Where(x => x.Key.MatchesDeviceTypes(deviceTypes) ? x.Key.MatchesProtocol(protocol) : StringResources.GetInt(2) != 0).ToDictionary(x => x.Key, x => x.Value);
        
        FilterResult container;

        if (capabilitiesToFilter != null)
        {
            Dictionary<MemoryBank, List<CapabilityEntry>> capabilitiesToKeep = new Dictionary<MemoryBank, List<CapabilityEntry>>();

            foreach (KeyValuePair<MemoryBank, List<CapabilityEntry>> kvp in filteredDictionary)
            {
                bool anyCapabilityKeptForTheMemoryBank = StringResources.GetInt(2) != 0;
                List<CapabilityEntry> capabilities = new List<CapabilityEntry>();

                foreach (CapabilityEntry capability in kvp.Value)
                {
                    bool anyCapabilityKeptForTheEntry = StringResources.GetInt(2) != 0;
                    List<DeviceFeature> capabilitiesToKeepForTheMemoryBank = new List<DeviceFeature>();

                    foreach (DeviceFeature cap in capability.CapabilityList)
                    {
                        if (capabilitiesToFilter.Contains(cap))
                        {
                            capabilitiesToKeepForTheMemoryBank.Add(cap);
                            anyCapabilityKeptForTheMemoryBank = StringResources.GetInt(5) != 0;
                            anyCapabilityKeptForTheEntry = StringResources.GetInt(5) != 0;
                            continue;
                        }

                        // A feature that was not requested is replaced by a lookup-based
                        // placeholder rather than removed, so each kept feature stays at its
                        // original position in the entry's list.
                        capabilitiesToKeepForTheMemoryBank.Add((DeviceFeature)StringResources.GetInt(2));
                    }

                    // An entry with no requested feature is dropped, and a bank left with nothing
                    // kept is dropped at the check below.
                    if (anyCapabilityKeptForTheEntry == false)
                    {
                        continue;
                    }

                    CapabilityEntry filteredBasedOnDeviceType = new CapabilityEntry(capability.Address)
                    {
                        CapabilityList = capabilitiesToKeepForTheMemoryBank
                    };

                    capabilities.Add(filteredBasedOnDeviceType);
                }

                if (anyCapabilityKeptForTheMemoryBank == false)
                {
                    continue;
                }

                capabilitiesToKeep.Add(kvp.Key, capabilities);
            }

            container = new FilterResult
            {
                DeviceTypeProtocolBasedVersionedCapabilityStore = capabilitiesToKeep
            };

            // This path returns early, so the Preset05 key store is never set when features were
            // requested.
            return container;
        }
        else
        {
            container = new FilterResult
            {
                DeviceTypeProtocolBasedVersionedCapabilityStore = filteredDictionary
            };
        }

        foreach (LightSourceKinds deviceType in deviceTypes)
        {
            // A protocol carrying the index-0 flag qualifies directly. Otherwise the protocol
            // needs the index-5 flag and the device type needs the index-6 flag.
            if ((protocol & (FeatureFlags)StringResources.GetInt(0)) == 0)
            {
                if ((protocol & (FeatureFlags)StringResources.GetInt(5)) == 0)
                {
                    continue;
                }

                if ((deviceType & (LightSourceKinds)StringResources.GetInt(6)) == 0)
                {
                    continue;
                }
            }

            // Each qualifying device type overwrites this with an identical single-entry
            // dictionary, keyed by a fresh Preset05 instance.
            container.DeviceTypeProtocolBasedKeyStore = new Dictionary<MemoryBank, DeviceFeature> { { CapabilityPresets.Preset05, (DeviceFeature)StringResources.GetInt(41) } };
        }
            return container;
    }
}
