/// <summary>
/// Tower command table; every entry has a nonzero second parameter.
/// </summary>
class ThirdPropertySet : IEntrySource
{
    public System.Collections.Generic.List<PropertyData> GetEntries()
    {
        System.Collections.Generic.List<PropertyData> propertyData = new System.Collections.Generic.List<PropertyData>();
        AddProperties(propertyData);
        return propertyData;
    }
    protected void AddProperties(System.Collections.Generic.List<PropertyData> propertyData)
    {
        // Command_UpSimple carries 10 for both parameters.
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_UpSimple, 10, 10));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_TowerDown, 6, 5));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_TowerUp, 43, 10));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_TowerAlarm, 12, 5));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_TowerBarrierUnlock, 45, 5));
    }
}
