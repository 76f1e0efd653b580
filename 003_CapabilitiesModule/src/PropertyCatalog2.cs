using System.Collections.Generic;

/// <summary>
/// Catalog of seventeen fixed property records, appended in the order shown.
/// </summary>
internal class PropertyCatalog2 : LargePropertySet
{
    /// <summary>
    /// Each record pairs a setting with two resource values; most share the same third argument,
    /// and the first two and last use another one.
    /// </summary>
    protected override void AddProperties(List<PropertyData> propertyData)
    {
        // The first two records and the final one are the only ones built with the other third
        // argument.
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(100), StringResources.aas(10), StringResources.aas(5)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(103), StringResources.aas(7), StringResources.aas(5)));
        // Setting order here differs from the ExtendedCapabilityList feature order, so a list
        // index from one does not locate the matching item in the other.
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(130), StringResources.aas(30), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(107), StringResources.aas(6), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(101), StringResources.aas(83), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(109), StringResources.aas(11), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(104), StringResources.aas(45), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(129), StringResources.aas(44), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(105), StringResources.aas(85), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(111), StringResources.aas(34), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(113), StringResources.aas(29), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(116), StringResources.aas(27), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(114), StringResources.aas(49), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(118), StringResources.aas(51), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(115), StringResources.aas(37), StringResources.aas(0)));
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(121), StringResources.aas(33), StringResources.aas(0)));
        // The final record takes the same third argument as the first two, unlike the ones in
        // between.
        propertyData.Add(new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(123), StringResources.aas(40), StringResources.aas(5)));
    }
}
