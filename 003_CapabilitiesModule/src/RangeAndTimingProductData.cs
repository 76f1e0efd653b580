using System.Collections.Generic;
using System.Text;
using DeviceLayerInterface;
using CommLayer;
using Utility;
using NetworkLayout;
using CommLayerInterface;

/*! \file */

internal class TimingProductData : RangeProductData
{
	/// <summary>
	/// Settings here follow the two range settings, so these keys must not repeat those two if
	/// Settings rejects duplicates.
	/// </summary>
	protected override void AddSecondOptions(MutablePropertyRecord productOptionsByte2)
	{
		base.AddSecondOptions(productOptionsByte2);
		productOptionsByte2.Settings.Add(StringResources.GetString(0), (ConfigurationSetting)StringResources.GetString(16));
		productOptionsByte2.Settings.Add(StringResources.GetString(14), (ConfigurationSetting)StringResources.GetString(17));
		productOptionsByte2.Settings.Add(StringResources.GetString(10), (ConfigurationSetting)StringResources.GetString(23));
		productOptionsByte2.Settings.Add(StringResources.GetString(7), (ConfigurationSetting)StringResources.GetString(112));
	}

	/// <summary>
	/// Adds a single fixed record at the timing slot, after range and limit records.
	/// </summary>
	protected override void AddTimingProperties(List<PropertyData> propertyData)
	{
		PropertyData mTimingProperty = new FixedPropertyRecord((ConfigurationSetting)StringResources.GetString(57), StringResources.GetString(52), StringResources.GetString(5));
		propertyData.Add(mTimingProperty);
	}
}

internal class RangeProductData : ProductOptions
{
	protected override void AddFirstOptions(MutablePropertyRecord productOptionsByte1)
	{
		base.AddFirstOptions(productOptionsByte1);
		productOptionsByte1.Settings.Add(StringResources.GetString(4), (ConfigurationSetting)StringResources.GetString(53));
	}

	protected virtual void AddSecondOptions(MutablePropertyRecord productOptionsByte2)
	{
	}

	/// <summary>
	/// The range record gets two settings of its own, then AddSecondOptions lets subclasses append
	/// more before it is listed.
	/// </summary>
	protected override void AddRangeProperties(List<PropertyData> propertyData)
	{
		MutablePropertyRecord mRangeOptions = new MutablePropertyRecord(StringResources.GetString(85));
		mRangeOptions.Settings.Add(StringResources.GetString(2), (ConfigurationSetting)StringResources.GetString(32));
		mRangeOptions.Settings.Add(StringResources.GetString(5), (ConfigurationSetting)StringResources.GetString(42));
		AddSecondOptions(mRangeOptions);
		propertyData.Add(mRangeOptions);
	}

	/// <summary>
	/// Adds two settings after the three base curve settings set up in AddCurveProperties.
	/// </summary>
	protected override void AddCurveSelectionOptions(MutablePropertyRecord oneToTenVoltCurveSelectionOptionsByte)
	{
		base.AddCurveSelectionOptions(oneToTenVoltCurveSelectionOptionsByte);
		oneToTenVoltCurveSelectionOptionsByte.Settings.Add(StringResources.GetString(10), (ConfigurationSetting)StringResources.GetString(54));
		oneToTenVoltCurveSelectionOptionsByte.Settings.Add(StringResources.GetString(7), (ConfigurationSetting)StringResources.GetString(71));
	}
}
