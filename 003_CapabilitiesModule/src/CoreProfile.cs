using System.Collections.Generic;

/// <summary>
/// Replaces only the beta and delta capability entries; alpha, gamma and all four property records
/// are inherited from StandardProfile.
/// </summary>
internal class CoreProfile : StandardProfile
{
    protected override void AddBetaCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // Differs from the base beta entry only in the second feature.
        capabilityBytes.Add(new CapabilityEntry(StringResources.GetString(7))
        {
            m_listDataBlockBytes = new List<DeviceFeature>
            {
                (DeviceFeature)StringResources.GetString(83),
                (DeviceFeature)StringResources.GetString(51),
                (DeviceFeature)StringResources.GetString(11),
                (DeviceFeature)StringResources.GetString(2),
                (DeviceFeature)StringResources.GetString(45),
                (DeviceFeature)StringResources.GetString(47),
                (DeviceFeature)StringResources.GetString(44),
                (DeviceFeature)StringResources.GetString(50),
            }
        });
    }

    protected override void AddDeltaCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // Keeps the base three delta features and appends three more, so order of the first three
        // must match the base.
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
            }
        });
    }
}
