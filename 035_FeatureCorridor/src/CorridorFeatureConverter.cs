/*
 * Checks whether corridor feature data can move from its stored version to a target version, and
 * rewrites the data in place to get there. ConversionPossible answers from the VersionNumber
 * constants. ConvertData compares the stored version with the target and sends the data either to
 * the upgrade chain or to the downgrade chain. Each step in a chain changes FeatureVersion and may
 * add or remove one named item table. The checks in each chain run in order against the current
 * FeatureVersion, so a later check sees the version that an earlier step wrote.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using static Utility.FeatureSet;

class CorridorFeatureConverter : IFeatureConversion
{
	private const int INFINITE_VALUE = 255;

	public bool ConversionPossible(FeatureData data, int targetVersion)
	{
		// Version1, Version3 and any unlisted version never convert. Version0 and Version4 accept
		// targets up to Version4, and Version2 accepts targets from Version2 upward.
		switch (data.FeatureVersion)
		{
			case VersionNumber.Version0:
				if (targetVersion <= VersionNumber.Version4)
					return true;
				return false;
			case VersionNumber.Version1:
				return false;
			case VersionNumber.Version2:
				if (targetVersion < VersionNumber.Version2)
					return false;
				return true;
			case VersionNumber.Version3:
				return false;
			case VersionNumber.Version4:
				if (targetVersion > VersionNumber.Version4)
					return false;
				return true;
			default:
				return false;
		}
	}

	public void ConvertData(FeatureData data, int targetVersion, List<String> warnings)
	{
		// When the versions are equal, the data is left unchanged.
		if (data.FeatureVersion < targetVersion)
			ConvertDataHigher(data, targetVersion);
		else if (data.FeatureVersion > targetVersion)
			ConvertDataLower(data, targetVersion);

		return;
	}

	/***********************************/
	/* Version Repair / Upgrades */
	/***********************************/


	private void ConvertDataHigher(FeatureData data, int targetVersion)
	{
		// These checks run in sequence, so a step that rewrites FeatureVersion can let a following
		// check match within the same call.
		if (data.FeatureVersion == IntLookup.oa(2))
		{
			if (targetVersion >= IntLookup.oa(0))
				ConvertDataRaiseVersion(data);
		}

		if (data.FeatureVersion == IntLookup.oa(3))
		{
			if (targetVersion > IntLookup.oa(3))
				ConvertDataAddFadeDelayTime(data);
		}

		if (data.FeatureVersion == IntLookup.oa(0))
		{
			if (targetVersion > IntLookup.oa(0))
				ConvertDataAddEnabled(data);
		}
	}

	private void ConvertDataRaiseVersion(FeatureData data)
	{
		data.FeatureVersion = IntLookup.oa(0);
	}

	private void ConvertDataAddFadeDelayTime(FeatureData data)
	{
		FeatureItemData item;
		DataTable table;

		// The version is written before the new FadeDelayTime item is built and added.
		data.FeatureVersion = IntLookup.oa(0);

		table = new DataTable(CorridorMode.FadeDelayTime);
		table.Columns.Add(CorridorMode.FadeDelayTime, typeof(int));
		// Only the slot at IntLookup.oa(1) is filled, and every other slot in the row array stays
		// null.
		object[] values = new object[IntLookup.oa(2)];
		values[IntLookup.oa(1)] = IntLookup.oa(1);
		table.Rows.Add(values);

		item = new FeatureItemData();
		item.ItemName = CorridorMode.FadeDelayTime;
		item.FeatureData = table;

		data.ItemData.Add(item.ItemName, item);
	}

	private void ConvertDataAddEnabled(FeatureData data)
	{
		FeatureItemData activationTimeItem;

		data.FeatureVersion = IntLookup.oa(4);

		// The ActivationTime item is expected to be present already, with an int in row
		// IntLookup.oa(1), so the cast below can succeed.
		activationTimeItem = data.ItemData[CorridorMode.ActivationTime];

		int activationTime = (int)activationTimeItem.FeatureData.Rows[IntLookup.oa(1)][CorridorMode.ActivationTime];
		FeatureItemData enabledItem;
		{
			DataTable table = new DataTable(CorridorMode.Enabled);
			table.Columns.Add(CorridorMode.Enabled, typeof(bool));
			// The comparison with IntLookup.oa(5) becomes 1 or 0, and that result is compared with
			// IntLookup.oa(1), so the flag depends on both lookups.
			bool enabled = ((activationTime == IntLookup.oa(5)) ? 1 : 0) == IntLookup.oa(1);
			object[] values = new object[IntLookup.oa(2)];
			values[IntLookup.oa(1)] = enabled;
			table.Rows.Add(values);
			enabledItem = new FeatureItemData()
			{
				ItemName = CorridorMode.Enabled,
				FeatureData = table
			};
		}
		// The item is keyed by its own name, which lets ConvertDataRemoveEnabled drop it by the
		// same key.
		data.ItemData.Add(enabledItem.ItemName, enabledItem);
	}

	/***********************************/
	/* Version Downgrades */
	/***********************************/

	private void ConvertDataLower(FeatureData data, int targetVersion)
	{
		// Enabled is removed first, and the version it writes is what the next check tests.
		if (data.FeatureVersion == IntLookup.oa(4))
			ConvertDataRemoveEnabled(data);

		if (data.FeatureVersion == IntLookup.oa(0))
		{
			if (targetVersion < IntLookup.oa(0))
				ConvertDataLowerVersion(data);
		}
	}

	private void ConvertDataLowerVersion(FeatureData data)
	{
		data.FeatureVersion = IntLookup.oa(3);
	}

	private void ConvertDataRemoveEnabled(FeatureData data)
	{
		data.FeatureVersion = IntLookup.oa(0);
		// Only Enabled is removed here, so a FadeDelayTime item added during an upgrade stays in
		// ItemData.
		data.ItemData.Remove(CorridorMode.Enabled);
	}
}
