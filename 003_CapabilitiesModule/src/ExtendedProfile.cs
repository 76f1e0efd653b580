using System.Collections.Generic;

/// <summary>
/// Overrides all four capability blocks and the beta property record; the alpha, gamma and delta
/// records still come from StandardProfile.
/// </summary>
internal class ExtendedProfile : LegacyProfile
{
    protected override void AddAlphaCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // This list is identical to the StandardProfile alpha list, including the repeated
        // feature, so the override changes no content.
        capabilityBytes.Add(new CapabilityEntry(StringResources.GetString(10))
        {
            m_listDataBlockBytes = new List<DeviceFeature>
            {
                (DeviceFeature)StringResources.GetString(0),
                (DeviceFeature)StringResources.GetString(14),
                (DeviceFeature)StringResources.GetString(10),
                (DeviceFeature)StringResources.GetString(7),
                (DeviceFeature)StringResources.GetString(30),
                (DeviceFeature)StringResources.GetString(2),
                (DeviceFeature)StringResources.GetString(2),
                (DeviceFeature)StringResources.GetString(43),
            }
        });
    }

    protected override void AddBetaCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // Compared with CoreProfile, the fourth feature is replaced while the other seven stay in
        // place.
        capabilityBytes.Add(new CapabilityEntry(StringResources.GetString(7))
        {
            m_listDataBlockBytes = new List<DeviceFeature>
            {
                (DeviceFeature)StringResources.GetString(83),
                (DeviceFeature)StringResources.GetString(51),
                (DeviceFeature)StringResources.GetString(11),
                (DeviceFeature)StringResources.GetString(48),
                (DeviceFeature)StringResources.GetString(45),
                (DeviceFeature)StringResources.GetString(47),
                (DeviceFeature)StringResources.GetString(44),
                (DeviceFeature)StringResources.GetString(50),
            }
        });
    }

    protected override void AddGammaCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // Matches the StandardProfile gamma list except the sixth feature.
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

    protected override void AddDeltaCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // Extends the LegacyProfile delta list with one more trailing feature, giving eight.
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
                (DeviceFeature)StringResources.GetString(39),
            }
        });
    }

    /// <summary>
    /// Adds one extra pair as the second entry; the other five pairs match the StandardProfile beta
    /// record, and a key clash with them would throw.
    /// </summary>
    protected override void AddBetaCapabilities(List<PropertyData> propertyData)
    {
        var propertyRecord = new MutablePropertyRecord(StringResources.GetString(7));

        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(2),  (ConfigurationSetting)StringResources.GetString(10));
        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(14), (ConfigurationSetting)StringResources.GetString(83));
        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(10), (ConfigurationSetting)StringResources.GetString(7));
        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(7),  (ConfigurationSetting)StringResources.GetString(30));
        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(30), (ConfigurationSetting)StringResources.GetString(4));
        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(4),  (ConfigurationSetting)StringResources.GetString(6));

        propertyData.Add((PropertyData)propertyRecord);
    }
}
