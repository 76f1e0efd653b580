using System.Collections.Generic;
using System.Text;
using DeviceLayerInterface;
using CommLayer;
using Utility;
using NetworkLayout;
using CommLayerInterface;

/*! \file */

internal class ExtendedProductData : PropertyDataBuilder
{
	/// <summary>
	/// Adds one option record with eight settings; it is placed after the curve records because
	/// AddModeProperties runs late in the build order.
	/// </summary>
	protected override void AddModeProperties(List<PropertyData> propertyData)
	{
		MutablePropertyRecord mModeOptions = new MutablePropertyRecord(StringResources.GetString(36));
		mModeOptions.Settings.Add(StringResources.GetString(2), (ConfigurationSetting)StringResources.GetString(59));
		mModeOptions.Settings.Add(StringResources.GetString(5), (ConfigurationSetting)StringResources.GetString(62));
		mModeOptions.Settings.Add(StringResources.GetString(0), (ConfigurationSetting)StringResources.GetString(64));
		mModeOptions.Settings.Add(StringResources.GetString(14), (ConfigurationSetting)StringResources.GetString(58));
		mModeOptions.Settings.Add(StringResources.GetString(10), (ConfigurationSetting)StringResources.GetString(60));
		mModeOptions.Settings.Add(StringResources.GetString(7), (ConfigurationSetting)StringResources.GetString(61));
		mModeOptions.Settings.Add(StringResources.GetString(30), (ConfigurationSetting)StringResources.GetString(68));
		mModeOptions.Settings.Add(StringResources.GetString(4), (ConfigurationSetting)StringResources.GetString(70));
		propertyData.Add(mModeOptions);
	}
}

internal class ExtendedOptionsData : ExtendedProductData
{
	/// <summary>
	/// Calling the base first keeps settings from ancestor classes ahead of this class's three
	/// settings.
	/// </summary>
	protected override void AddThirdOptions(MutablePropertyRecord productOptionsByte3)
	{
		base.AddThirdOptions(productOptionsByte3);
		productOptionsByte3.Settings.Add(StringResources.GetString(14), (ConfigurationSetting)StringResources.GetString(28));
		productOptionsByte3.Settings.Add(StringResources.GetString(10), (ConfigurationSetting)StringResources.GetString(49));
		productOptionsByte3.Settings.Add(StringResources.GetString(7), (ConfigurationSetting)StringResources.GetString(31));
	}
}

internal class OptionsDataWithExtras : ProductDataBase
{
	/// <summary>
	/// Adds one setting under a key not used by the four base option settings.
	/// </summary>
	protected override void AddFirstOptions(MutablePropertyRecord productOptionsByte1)
	{
		base.AddFirstOptions(productOptionsByte1);
		productOptionsByte1.Settings.Add(StringResources.GetString(10), (ConfigurationSetting)StringResources.GetString(46));
	}
}

internal class CurveProductData : OptionsDataWithExtras
{
	/// <summary>
	/// The base call runs first, so this record receives the key added by OptionsDataWithExtras
	/// before this class's own key.
	/// </summary>
	protected override void AddFirstOptions(MutablePropertyRecord productOptionsByte1)
	{
		base.AddFirstOptions(productOptionsByte1);
		productOptionsByte1.Settings.Add(StringResources.GetString(7), (ConfigurationSetting)StringResources.GetString(37));
	}

	/// <summary>
	/// Replaces, rather than extends, the empty base step, so only this one fixed record is added
	/// at the extras slot.
	/// </summary>
	protected override void AddExtraProperties(List<PropertyData> propertyData)
	{
		PropertyData mExtraProperty = new FixedPropertyRecord((ConfigurationSetting)StringResources.GetString(35), StringResources.GetString(83), StringResources.GetString(5));
		propertyData.Add(mExtraProperty);
	}

	protected override void AddCurveProperties(List<PropertyData> propertyData)
	{
		// The curve record is filled by AddCurveSelectionOptions before being added to the list,
		// matching the pattern used for the option record.
		MutablePropertyRecord mCurveOptions = new MutablePropertyRecord(StringResources.GetString(15));
		mCurveOptions.Settings.Add(StringResources.GetString(2), (ConfigurationSetting)StringResources.GetString(33));
		mCurveOptions.Settings.Add(StringResources.GetString(5), (ConfigurationSetting)StringResources.GetString(39));
		mCurveOptions.Settings.Add(StringResources.GetString(0), (ConfigurationSetting)StringResources.GetString(40));
		AddCurveSelectionOptions(mCurveOptions);
		propertyData.Add(mCurveOptions);
	}

	/// <summary>
	/// Empty here; subclasses add their curve selection settings, which follow the three settings
	/// above.
	/// </summary>
	protected virtual void AddCurveSelectionOptions(MutablePropertyRecord oneToTenVoltCurveSelectionOptionsByte)
	{
	}
}
