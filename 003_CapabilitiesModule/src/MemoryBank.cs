/*
 * Describes a memory bank by its composed address plus protocol and device-type flags, both
 * defaulting to one lookup, and tests whether those flags overlap a node's values.
 */
using System.Collections.Generic;

internal class MemoryBank
{
    internal MemoryBank(ushort id)
    {
        Id = id;
        Protocol = (FeatureFlags)StringResources.GetInt(47);
        DeviceType = (LightSourceKinds)StringResources.GetInt(47);
    }

    internal ushort Id { get; private set; }

    internal FeatureFlags Protocol { get; set; }
    internal LightSourceKinds DeviceType { get; set; }

    internal bool MatchesDeviceTypes(List<LightSourceKinds> memoryBankDeviceTypes)
    {
        foreach (LightSourceKinds deviceType in memoryBankDeviceTypes)
        {
            // A single shared bit with any listed type is enough. An empty list falls through to
            // the final lookup-based result.
            if ((DeviceType & deviceType) != 0)
            {
                return StringResources.GetInt(5) != 0;
            }
        }

        return StringResources.GetInt(2) != 0;
    }

    internal bool MatchesProtocol(FeatureFlags protocol)
    {
        return (uint)(Protocol & protocol) > (uint)StringResources.GetInt(2);
    }
}
