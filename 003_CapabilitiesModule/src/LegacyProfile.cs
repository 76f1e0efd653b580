using System.Collections.Generic;

/// <summary>
/// Changes only the delta capability entry relative to CoreProfile.
/// </summary>
internal class LegacyProfile : CoreProfile
{
    protected override void AddDeltaCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // Same as the CoreProfile delta list plus one trailing feature, giving seven.
        capabilityBytes.Add(new CapabilityEntry(StringResources.GetString(4))
        {
            m_listDataBlockBytes = new List<DeviceFeature>
            {
                (DeviceFeature)StringResources.GetString(117),
                (DeviceFeature)StringResources.GetString(28),
                (DeviceFeature)StringResources.GetString(27),
                (DeviceFeature)StringResources.GetString(46),
                (DeviceFeature)StringResources.GetString(37),
                (DeviceFeature)StringResources.GetString(35),
                (DeviceFeature)StringResources.GetString(33),
            }
        });
    }
}
