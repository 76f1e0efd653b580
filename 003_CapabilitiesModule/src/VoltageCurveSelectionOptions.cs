using System.Collections.Generic;

/// <summary>
/// Adds one extra 1–10 V curve option on top of what the base product data defines.
/// </summary>
internal class VoltageCurveSelectionOptions : CurveProductData
{
    protected override void AddCurveSelectionOptions(MutablePropertyRecord oneToTenVoltCurveSelectionOptionsByte)
    {
        // Base options go in first, so the key added below must not already exist in agm or Add
        // will throw.
        base.AddCurveSelectionOptions(oneToTenVoltCurveSelectionOptionsByte);
        oneToTenVoltCurveSelectionOptionsByte.agm.Add(StringResources.aas(14), (ConfigurationSetting)StringResources.aas(38));
    }

    /// <summary>
    /// Builds six fixed status records; list order, not declaration order, decides how they appear.
    /// </summary>
    protected override void AddStatusProperties(List<PropertyData> propertyData)
    {
        PropertyData secondStatus;
        PropertyData firstStatus;
        PropertyData fifthStatus;
        PropertyData sixthStatus;
        PropertyData thirdStatus;
        PropertyData fourthStatus;
        firstStatus = new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(45), StringResources.aas(11), StringResources.aas(5));
        secondStatus = new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(47), StringResources.aas(12), StringResources.aas(5));
        sixthStatus = new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(52), StringResources.aas(50), StringResources.aas(5));
        fifthStatus = new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(85), StringResources.aas(44), StringResources.aas(5));
        fourthStatus = new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(50), StringResources.aas(47), StringResources.aas(5));
        thirdStatus = new FixedPropertyRecord((ConfigurationSetting)StringResources.aas(44), StringResources.aas(45), StringResources.aas(5));
        // Appended in first-to-sixth order; reordering these calls changes the catalog order.
        propertyData.Add(firstStatus);
        propertyData.Add(secondStatus);
        propertyData.Add(thirdStatus);
        propertyData.Add(fourthStatus);
        propertyData.Add(fifthStatus);
        propertyData.Add(sixthStatus);
    }
}
