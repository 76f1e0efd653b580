using System.Collections.Generic;

/// <summary>
/// Builds four capability entries and four property records, one per block, always in the order
/// alpha, beta, gamma, delta. Derived profiles override single block methods to change one entry
/// and inherit the rest.
/// </summary>
internal class StandardProfile : ProfileBase
{
    protected override List<CapabilityEntry> BuildCapabilityList()
    {
        // The returned list holds exactly four entries, one added by each block method.
        var listCapabilityBytes = new List<CapabilityEntry>();

        // Call order fixes entry order in the result, so consumers that index by position depend
        // on alpha being first and delta last.
        AddAlphaCapabilities(listCapabilityBytes);
        AddBetaCapabilities(listCapabilityBytes);
        AddGammaCapabilities(listCapabilityBytes);
        AddDeltaCapabilities(listCapabilityBytes);

        return listCapabilityBytes;
    }

    /// <summary>
    /// Each block method here is an overload taking the property list, so overriding the
    /// capability-list version of a block leaves its property record unchanged.
    /// </summary>
    protected override List<PropertyData> BuildPropertyList()
    {
        var listPropertyData = new List<PropertyData>();

        // Each call adds exactly one record, so the result always holds four records in block
        // order.
        AddAlphaCapabilities(listPropertyData);
        AddBetaCapabilities(listPropertyData);
        AddGammaCapabilities(listPropertyData);
        AddDeltaCapabilities(listPropertyData);

        return listPropertyData;
    }

    protected override void AddAlphaCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // The entry key here matches the key of the alpha property record, which ties the entry
        // and the record to the same block.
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
        capabilityBytes.Add(new CapabilityEntry(StringResources.GetString(7))
        {
            m_listDataBlockBytes = new List<DeviceFeature>
            {
                (DeviceFeature)StringResources.GetString(83),
                (DeviceFeature)StringResources.GetString(2),
                (DeviceFeature)StringResources.GetString(11),
                (DeviceFeature)StringResources.GetString(2),
                (DeviceFeature)StringResources.GetString(45),
                (DeviceFeature)StringResources.GetString(47),
                (DeviceFeature)StringResources.GetString(44),
                (DeviceFeature)StringResources.GetString(50),
            }
        });
    }

    protected override void AddGammaCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(StringResources.GetString(30))
        {
            m_listDataBlockBytes = new List<DeviceFeature>
            {
                (DeviceFeature)StringResources.GetString(52),
                (DeviceFeature)StringResources.GetString(34),
                (DeviceFeature)StringResources.GetString(36),
                (DeviceFeature)StringResources.GetString(29),
                (DeviceFeature)StringResources.GetString(72),
                (DeviceFeature)StringResources.GetString(2),
                (DeviceFeature)StringResources.GetString(49),
                (DeviceFeature)StringResources.GetString(31),
            }
        });
    }

    protected override void AddDeltaCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        // Delta carries three features here; each derived profile lengthens this list.
        capabilityBytes.Add(new CapabilityEntry(StringResources.GetString(4))
        {
            m_listDataBlockBytes = new List<DeviceFeature>
            {
                (DeviceFeature)StringResources.GetString(117),
                (DeviceFeature)StringResources.GetString(28),
                (DeviceFeature)StringResources.GetString(27),
            }
        });
    }

    protected override void AddAlphaCapabilities(List<PropertyData> propertyData)
    {
        var propertyRecord = new MutablePropertyRecord(StringResources.GetString(10));

        // Dictionary-style Add on this collection may throw on a repeated key, so each key within
        // one record must be unique.
        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(14), (ConfigurationSetting)StringResources.GetString(14));

        propertyData.Add((PropertyData)propertyRecord);
    }

    protected override void AddBetaCapabilities(List<PropertyData> propertyData)
    {
        var propertyRecord = new MutablePropertyRecord(StringResources.GetString(7));

        // The five keys and values here form a chain where each value reappears as the next key;
        // reordering changes only insertion order, not content.
        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(2),  (ConfigurationSetting)StringResources.GetString(10));
        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(10), (ConfigurationSetting)StringResources.GetString(7));
        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(7),  (ConfigurationSetting)StringResources.GetString(30));
        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(30), (ConfigurationSetting)StringResources.GetString(4));
        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(4),  (ConfigurationSetting)StringResources.GetString(6));

        propertyData.Add((PropertyData)propertyRecord);
    }

    protected override void AddGammaCapabilities(List<PropertyData> propertyData)
    {
        var propertyRecord = new MutablePropertyRecord(StringResources.GetString(30));

        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(14), (ConfigurationSetting)StringResources.GetString(5));
        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(30), (ConfigurationSetting)StringResources.GetString(0));

        propertyData.Add((PropertyData)propertyRecord);
    }

    /// <summary>
    /// This one is virtual rather than an override, so derived profiles can replace the delta
    /// property record too.
    /// </summary>
    protected virtual void AddDeltaCapabilities(List<PropertyData> propertyData)
    {
        var propertyRecord = new MutablePropertyRecord(StringResources.GetString(4));

        propertyRecord.m_DataBlockProperties.Add(StringResources.GetString(0), (ConfigurationSetting)StringResources.GetString(43));

        propertyData.Add((PropertyData)propertyRecord);
    }
}
