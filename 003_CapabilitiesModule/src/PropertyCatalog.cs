using System.Collections.Generic;

/// <summary>
/// Supplies a fixed set of three records, returned in a new list on every call, so callers may
/// modify their copy.
/// </summary>
internal class PropertyCatalog : IEntrySource
{
    public List<PropertyData> GetEntries()
    {
        // Subclasses that override the build step can make this return null, so callers must
        // handle a null result.
        return BuildPropertyList();
    }

    protected virtual List<PropertyData> BuildPropertyList()
    {
        var listPropertyData = new List<PropertyData>();

        FillPropertyList(listPropertyData);

        return listPropertyData;
    }

    protected virtual void FillPropertyList(List<PropertyData> propertyData)
    {
        // All three records are built before any is added, so the list is filled only after all
        // constructors succeed.
        PropertyData first = new FixedPropertyRecord((ConfigurationSetting)StringResources.GetString(15), StringResources.GetString(66), StringResources.GetString(5));
        PropertyData second = new FixedPropertyRecord((ConfigurationSetting)StringResources.GetString(11), StringResources.GetString(67), StringResources.GetString(0));
        PropertyData third = new FixedPropertyRecord((ConfigurationSetting)StringResources.GetString(12), StringResources.GetString(69), StringResources.GetString(0));

        propertyData.Add(first);
        propertyData.Add(second);
        propertyData.Add(third);
    }
}
