using System.Collections.Generic;
using System.Text;
using DeviceLayerInterface;
using CommLayer;
using Utility;
using NetworkLayout;
using CommLayerInterface;

/*! \file */

internal class ProductDataBase : IEntrySource
{
	/// <summary>
	/// Each call builds a new list, so callers may change the result without affecting later calls.
	/// </summary>
	public List<PropertyData> GetEntries()
	{
		return BuildPropertyDataCore();
	}

	/// <summary>
	/// The order of the Add steps sets the order of records in the list; a subclass that adds
	/// records in one step still lands in the same slot.
	/// </summary>
	protected virtual List<PropertyData> BuildPropertyDataCore()
	{
		List<PropertyData> propertyData = new List<PropertyData>();

		// Fixed records always come first, so every variant starts with the same three base
		// records.
		AddFixedProperties(propertyData);
		AddOptionProperties(propertyData);
		AddRangeProperties(propertyData);
		AddLimitProperties(propertyData);
		AddTimingProperties(propertyData);
		AddExtraProperties(propertyData);
		AddCurveProperties(propertyData);
		AddModeProperties(propertyData);
		AddStatusProperties(propertyData);

		return propertyData;
	}

	protected virtual void AddFixedProperties(List<PropertyData> propertyData)
	{
		PropertyData mFirstProperty = new FixedPropertyRecord((ConfigurationSetting)StringResources.GetString(15), StringResources.GetString(10), StringResources.GetString(5));
		propertyData.Add(mFirstProperty);

		PropertyData mSecondProperty = new FixedPropertyRecord((ConfigurationSetting)StringResources.GetString(11), StringResources.GetString(7), StringResources.GetString(0));
		propertyData.Add(mSecondProperty);

		PropertyData mThirdProperty = new FixedPropertyRecord((ConfigurationSetting)StringResources.GetString(12), StringResources.GetString(4), StringResources.GetString(0));
		propertyData.Add(mThirdProperty);
	}

	protected virtual void AddOptionProperties(List<PropertyData> propertyData)
	{
		// Option settings are added to this record before it joins the list, so a subclass hook in
		// AddFirstOptions shapes it while still unlisted.
		MutablePropertyRecord mProductOptions = new MutablePropertyRecord(StringResources.GetString(43));
		mProductOptions.Settings.Add(StringResources.GetString(2), (ConfigurationSetting)StringResources.GetString(29));
		mProductOptions.Settings.Add(StringResources.GetString(5), (ConfigurationSetting)StringResources.GetString(72));
		mProductOptions.Settings.Add(StringResources.GetString(0), (ConfigurationSetting)StringResources.GetString(27));
		mProductOptions.Settings.Add(StringResources.GetString(14), (ConfigurationSetting)StringResources.GetString(51));
		// Subclasses extend the option record here; any key a subclass adds must differ from the
		// four keys above if Settings rejects duplicate keys.
		AddFirstOptions(mProductOptions);
		propertyData.Add(mProductOptions);
	}

	/// <summary>
	/// Empty by default so that each override can call the base first and then append its own
	/// settings in inheritance order.
	/// </summary>
	protected virtual void AddFirstOptions(MutablePropertyRecord productOptionsByte1)
	{
	}

	protected virtual void AddThirdOptions(MutablePropertyRecord productOptionsByte3)
	{
	}

	protected virtual void AddRangeProperties(List<PropertyData> propertyData)
	{
	}

	protected virtual void AddModeProperties(List<PropertyData> propertyData)
	{
	}

	protected virtual void AddLimitProperties(List<PropertyData> propertyData)
	{
	}

	protected virtual void AddTimingProperties(List<PropertyData> propertyData)
	{
	}

	protected virtual void AddExtraProperties(List<PropertyData> propertyData)
	{
	}

	protected virtual void AddCurveProperties(List<PropertyData> propertyData)
	{
	}

	protected virtual void AddStatusProperties(List<PropertyData> propertyData)
	{
	}
}
