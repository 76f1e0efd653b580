using System.Collections.Generic;

internal class PropertyDataBuilder : ProductOptionsExtra
{
    /// <summary>
    /// Adds nothing of its own; the third options byte holds only the inherited entries.
    /// </summary>
    protected override void AddThirdOptions(MutablePropertyRecord productOptionsByte3)
    {
        base.AddThirdOptions(productOptionsByte3);
    }

    /// <summary>
    /// Builds one mutable limit record with two fixed entries plus the third-byte options.
    /// </summary>
    protected override void AddLimitProperties(List<PropertyData> propertyData)
    {
        MutablePropertyRecord record;
        record = new MutablePropertyRecord(StringResources.aas(34));
        record.agm.Add(StringResources.aas(2), (ConfigurationSetting)StringResources.aas(34));
        record.agm.Add(StringResources.aas(5), (ConfigurationSetting)StringResources.aas(36));
        // Called after the two fixed entries so overrides append after them, and before the record
        // goes into the list.
        AddThirdOptions(record);
        propertyData.Add(record);
    }
}
