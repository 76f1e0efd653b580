using System.Collections.Generic;

/// <summary>
/// Inherits beta, delta and the beta property record from ExtendedProfile and redefines alpha and
/// gamma.
/// </summary>
internal class ModernProfile : ExtendedProfile
{
    protected override void AddAlphaCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // Unlike the inherited alpha list, the sixth feature is replaced, so the duplicate pair no
        // longer occurs.
        capabilityBytes.Add(new CapabilityEntry(StringResources.GetString(10))
        {
            m_listDataBlockBytes = new List<DeviceFeature>
            {
                (DeviceFeature)StringResources.GetString(0),
                (DeviceFeature)StringResources.GetString(14),
                (DeviceFeature)StringResources.GetString(10),
                (DeviceFeature)StringResources.GetString(7),
                (DeviceFeature)StringResources.GetString(30),
                (DeviceFeature)StringResources.GetString(53),
                (DeviceFeature)StringResources.GetString(2),
                (DeviceFeature)StringResources.GetString(43),
            }
        });
    }

    protected override void AddGammaCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // This list is identical to the ExtendedProfile gamma list, so the override changes no
        // content.
        capabilityBytes.Add(new CapabilityEntry(StringResources.GetString(30))
        {
            m_listDataBlockBytes = new List<DeviceFeature>
            {
                (DeviceFeature)StringResources.GetString(52),
                (DeviceFeature)StringResources.GetString(34),
                (DeviceFeature)StringResources.GetString(36),
                (DeviceFeature)StringResources.GetString(29),
                (DeviceFeature)StringResources.GetString(72),
                (DeviceFeature)StringResources.GetString(40),
                (DeviceFeature)StringResources.GetString(49),
                (DeviceFeature)StringResources.GetString(31),
            }
        });
    }
}
