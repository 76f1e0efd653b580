using System.Collections.Generic;

/// <summary>
/// Holds both properties and a capability group. GetCapabilities is not part of IEntrySource, so it
/// can only be reached through this concrete type.
/// </summary>
class LargePropertySet : IEntrySource
{
    public System.Collections.Generic.List<CapabilityEntry> GetCapabilities()
    {
        return CreateCapabilities();
    }

    public System.Collections.Generic.List<PropertyData> GetEntries()
    {
        var propertyData = new System.Collections.Generic.List<PropertyData>();
        AddProperties(propertyData);
        return propertyData;
    }

    /// <summary>
    /// Virtual, so a subclass may replace all 18 entries. Each setting appears once, and
    /// first-parameter values are spread from 6 to 85.
    /// </summary>
    protected virtual void AddProperties(System.Collections.Generic.List<PropertyData> propertyData)
    {
        // Second parameter 5 appears only on Command_SettingTorsion_A, Command_Power,
        // Command_SettingTorsion_AandB and Command_Stop; all the others use 0.
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_SettingTorsion_A,10,5));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_Power,7,5));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Transmit_SuppressAlarm,30,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_LogicCheck,6,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_VerticalAdjustment,83,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_StopGantry,11,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_HookOut,45,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_Down,44,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_TransverseShift2,85,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_Pulling,34,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_Unlock,29,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_EnterSegment1,27,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_HookIn,49,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_Push,51,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_Up,37,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_TransverseShift1,33,0));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_SettingTorsion_AandB,40,5));
        propertyData.Add(new FixedPropertyRecord(ConfigurationSetting.Command_Stop,38,5));
    }

    protected System.Collections.Generic.List<CapabilityEntry> CreateCapabilities()
    {
        System.Collections.Generic.List<CapabilityEntry> capabilityData = new System.Collections.Generic.List<CapabilityEntry>();
        AddCapabilities(capabilityData);
        return capabilityData;
    }

    /// <summary>
    /// Command_StopGantry is added to the three features from TripleCapabilitySet; every feature in
    /// this group also has a property entry above.
    /// </summary>
    protected void AddCapabilities(System.Collections.Generic.List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(10) { Features = new System.Collections.Generic.List<DeviceFeature>() { DeviceFeature.Command_SettingTorsion_A, DeviceFeature.Command_Power, DeviceFeature.Command_LogicCheck, DeviceFeature.Command_StopGantry } });
    }
}
