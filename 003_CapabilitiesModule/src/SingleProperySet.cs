using System.Collections.Generic;

/// <summary>
/// Single-entry table built through CreateProperties, like FirstPropertySet.
/// </summary>
class SingleProperySet : IEntrySource
{
    public System.Collections.Generic.List<PropertyData> GetEntries() {

        return CreateProperties();
    }


    protected System.Collections.Generic.List<PropertyData> CreateProperties()
    {
        var propertyData = new System.Collections.Generic.List<PropertyData>();
        AddProperties(propertyData);

        return propertyData;
    }

    protected void AddProperties(System.Collections.Generic.List<PropertyData> propertyData) {

        // The entry is typed as the base PropertyData, which is what the list stores anyway.
        PropertyData actChargeUp = new FixedPropertyRecord(ConfigurationSetting.Command_GateUp, 10, 0);

        propertyData.Add(actChargeUp);

    }
    
}
