/// <summary>
/// Device-type property table; each GetEntries call builds a new list, so callers may change it
/// without affecting later calls.
/// </summary>
class FirstPropertySet : IEntrySource {
    public System.Collections.Generic.List<PropertyData> GetEntries()
    {
        return CreateProperties();
    }
    protected System.Collections.Generic.List<PropertyData> CreateProperties(){
        System.Collections.Generic.List<PropertyData> propertyData = new System.Collections.Generic.List<PropertyData>();
        AddProperties(propertyData);
        return propertyData;
    }
    /// <summary>
    /// Virtual so a derived table can add to or replace these three entries; base entries appear
    /// only if an override calls this method.
    /// </summary>
    protected virtual void AddProperties(System.Collections.Generic.List<PropertyData> propertyData) {
propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.DateUpCommand,10, 0));
propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.DateRotateCommand,30, 0));
propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.DateDetachCommand,6, 5));
	
    }
}
