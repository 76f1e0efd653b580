using System.Collections.Generic;

class SecondPropertySet : IEntrySource
{
    public System.Collections.Generic.List<PropertyData> GetEntries()
    {
        // A new list per call; entries keep the order they are added in.
        var propertyData = new System.Collections.Generic.List<PropertyData>();
        AddProperties(propertyData);
        return propertyData;
    }
    /// <summary>
    /// Not virtual, so the set cannot be extended by subclassing; edit it here.
    /// </summary>
    protected void AddProperties(System.Collections.Generic.List<PropertyData> propertyData)
    {
        // UpCommand is the only entry in this table whose second parameter is nonzero.
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.UpCommand, 10, 5));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Position, 7, 0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.RecieveSMDCommand, 4, 0));
        // First-parameter values in this table are not in ascending order, so nothing here relies
        // on the list being sorted.
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.BarrierUnlockCommand, 43, 0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.RelayCommand, 15, 0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.AlarmCommand, 12, 0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.MoveCommand, 47, 0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.PowerCommand, 50, 0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.DetachCommand, 52, 0));

    }
}
