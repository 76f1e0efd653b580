/// <summary>
/// Two-entry table; both entries share a second parameter of 5.
/// </summary>
class PropertySetFour : IEntrySource
{
    public System.Collections.Generic.List<PropertyData> GetEntries()
    {
        var propertyData = new System.Collections.Generic.List<PropertyData>();
        AddProperties(propertyData);

        return propertyData;
    }

    protected void AddProperties(System.Collections.Generic.List<PropertyData> propertyData)
    {
        // The blank lines between additions carry no meaning; order still follows the Add calls.
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_TrafficDown, 10, 5));

        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_RotateClockWiseSimple, 7, 5));
    }
}
