/*
 * Moves the Dali102 feature's 27 settings between three forms: the view model, a FeatureData
 * container holding one single-row DataTable per setting, and the script. SetFeatureData copies
 * values from a FeatureData into a clone of the current model. GetFeatureData builds such a
 * container from the model, so the two methods share item names, column names and column types.
 * WriteConfiguration packs the model into a fixed 28-byte block for the script, and
 * ReadConfiguration asks the script to reset its node data. HandleFeatureDataReceived copies the
 * script's tables into TempModel, and per-setting flags set during loading, together with the
 * partial-write flags, decide which settings it copies.
 */
using System;
using System.Data;
using System.Linq;
using FeatureDali102;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

/// <summary>
/// The file-facing members (IsDataValidForSaving, SetFeatureData, GetFeatureData) work on
/// FeatureData containers, while the overridden members work through Script and TempModel.
/// </summary>
internal class Dali102DataHandler : FeatureDataHandlerBase, IFileDataHandler
{
	/// <summary>
	/// Hands the view model and FeatureSet.Dali102 to the base class, which supplies the Model,
	/// TempModel, Script and FeatureId members used throughout this class.
	/// </summary>
	public Dali102DataHandler(FeatureViewModel viewModel)
		: base(viewModel, FeatureSet.Dali102)
	{ }

	/// <summary>
	/// Typed view of the base Model. The cast runs on every access and throws InvalidCastException
	/// if Model holds any other type, so every method below relies on Model being a
	/// Dali102ViewModelData.
	/// </summary>
	private Dali102ViewModelData _model => (Dali102ViewModelData) Model;
	/// <summary>
	/// Same cast for TempModel, which is the model that HandleFeatureDataReceived fills from the
	/// script; that method never touches Model directly.
	/// </summary>
	private Dali102ViewModelData _tempModel => (Dali102ViewModelData) TempModel;

	/// <summary>
	/// Saving is allowed exactly when the live model reports itself valid. GetFeatureData repeats
	/// the same check and returns a container with no items when it fails.
	/// </summary>
	public bool IsDataValidForSaving() => Model.IsValid;

	/// <summary>
	/// Builds a new model from a loaded container without changing Model. It clones the current
	/// model and clears all load flags. Then, when allowLoadingConfiguration is true, each setting
	/// is either copied from row 0 of its item table or, if its item is absent, marked by setting
	/// its flag to true. When allowLoadingConfiguration is false, the clone keeps Model's values
	/// and every flag stays false. The result is validated before it is returned.
	/// </summary>
	public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
	{
		// Cloning keeps every value the container does not supply, so a file that holds only some
		// of the items still produces a complete model.
		var featureViewModelData = (Dali102ViewModelData) _model.Clone();

		// Marks the clone as partial. HandleFeatureDataReceived honours a per-setting flag only
		// when IsPartialWrite is also true.
		featureViewModelData.IsPartialWrite = true;
		// Each of the 27 flags is reset here so that, once loading ends, a true flag means only
		// that the setting's item was missing from data.
		featureViewModelData.IsPowerOnLevel = false;
		featureViewModelData.IsSystemFailureLevel = false;
		featureViewModelData.IsMinLevel = false;
		featureViewModelData.IsMaxLevel = false;
		featureViewModelData.IsFadeRate = false;
		featureViewModelData.IsFadeTime = false;
		featureViewModelData.IsExtendedFadeTimeBase = false;
		featureViewModelData.IsExtendedFadeTimeMultiplier = false;
		featureViewModelData.IsShortAddress = false;
		featureViewModelData.IsOperatingMode = false;
		featureViewModelData.IsGearGroups = false;
		featureViewModelData.IsScene0 = false;
		featureViewModelData.IsScene1 = false;
		featureViewModelData.IsScene2 = false;
		featureViewModelData.IsScene3 = false;
		featureViewModelData.IsScene4 = false;
		featureViewModelData.IsScene5 = false;
		featureViewModelData.IsScene6 = false;
		featureViewModelData.IsScene7 = false;
		featureViewModelData.IsScene8 = false;
		featureViewModelData.IsScene9 = false;
		featureViewModelData.IsScene10 = false;
		featureViewModelData.IsScene11 = false;
		featureViewModelData.IsScene12 = false;
		featureViewModelData.IsScene13 = false;
		featureViewModelData.IsScene14 = false;
		featureViewModelData.IsScene15 = false;

		// With loading disabled none of the blocks below run, so the clone differs from Model only
		// in the flags just set.
		if (allowLoadingConfiguration)
		{
			// All value and flag changes below happen between SuspendEvents and ResumeEvents. That
			// pair brackets the whole load rather than each setting.
			featureViewModelData.SuspendEvents();

			// This pattern repeats for every setting. A present item supplies the value from its
			// first row, read from the column named like the item. An absent item leaves the
			// cloned value in place and sets the setting's flag. The (byte) cast unboxes, so the
			// stored value must be exactly a byte, which is what GetFeatureData writes; a boxed
			// Int32, for example, throws InvalidCastException. A table with no rows throws on
			// Rows[0].
			if (data.ItemData.ContainsKey(FeatureSet.Dali102.PowerOnLevel))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.PowerOnLevel];
				// A DBNull cell leaves the cloned PowerOnLevel unchanged instead of reaching the
				// cast.
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.PowerOnLevel] != DBNull.Value)
					featureViewModelData.PowerOnLevel.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.PowerOnLevel];
			}
			else
			{
				// The item is missing from data, so the cloned value stays and the flag is set.
				// This is the same flag HandleFeatureDataReceived tests on TempModel.
				featureViewModelData.IsPowerOnLevel = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.SystemFailureLevel))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.SystemFailureLevel];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.SystemFailureLevel] != null)
					featureViewModelData.SystemFailureLevel.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.SystemFailureLevel];
			}
			else
			{
				featureViewModelData.IsSystemFailureLevel = true;
			}

			// MinLevel and MaxLevel are loaded independently. No ordering between them is checked
			// here; any such rule is left to Validate at the end.
			if (data.ItemData.ContainsKey(FeatureSet.Dali102.MinLevel))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.MinLevel];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.MinLevel] != null)
					featureViewModelData.MinLevel.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.MinLevel];
			}
			else
			{
				featureViewModelData.IsMinLevel = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.MaxLevel))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.MaxLevel];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.MaxLevel] != null)
					featureViewModelData.MaxLevel.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.MaxLevel];
			}
			else
			{
				featureViewModelData.IsMaxLevel = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.FadeRate))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.FadeRate];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.FadeRate] != null)
					featureViewModelData.FadeRate.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.FadeRate];
			}
			else
			{
				featureViewModelData.IsFadeRate = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.FadeTime))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.FadeTime];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.FadeTime] != null)
					featureViewModelData.FadeTime.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.FadeTime];
			}
			else
			{
				featureViewModelData.IsFadeTime = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.ExtendedFadeTimeBase))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.ExtendedFadeTimeBase];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.ExtendedFadeTimeBase] != null)
					featureViewModelData.ExtendedFadeTimeBase.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.ExtendedFadeTimeBase];
			}
			else
			{
				featureViewModelData.IsExtendedFadeTimeBase = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.ExtendedFadeTimeMultiplier))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.ExtendedFadeTimeMultiplier];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.ExtendedFadeTimeMultiplier] != null)
					featureViewModelData.ExtendedFadeTimeMultiplier.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.ExtendedFadeTimeMultiplier];
			}
			else
			{
				featureViewModelData.IsExtendedFadeTimeMultiplier = true;
			}

			// ShortAddress and OperatingMode use the same single-byte pattern as the level and
			// fade settings above.
			if (data.ItemData.ContainsKey(FeatureSet.Dali102.ShortAddress))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.ShortAddress];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.ShortAddress] != null)
					featureViewModelData.ShortAddress.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.ShortAddress];
			}
			else
			{
				featureViewModelData.IsShortAddress = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.OperatingMode))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.OperatingMode];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.OperatingMode] != null)
					featureViewModelData.OperatingMode.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.OperatingMode];
			}
			else
			{
				featureViewModelData.IsOperatingMode = true;
			}

			// GearGroups is the one 16-bit setting. Its cell is unboxed as ushort, matching the
			// ushort column GetFeatureData creates, so a byte-typed cell would throw here.
			if (data.ItemData.ContainsKey(FeatureSet.Dali102.GearGroups))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.GearGroups];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.GearGroups] != null)
					featureViewModelData.GearGroups.Value = (ushort) itemData.FeatureData.Rows[0][FeatureSet.Dali102.GearGroups];
			}
			else
			{
				featureViewModelData.IsGearGroups = true;
			}

			// The sixteen scene settings, Scene0 through Scene15, follow the same present-or-flag
			// pattern with byte values. Each scene has its own flag, so a file can omit any subset
			// of scenes.
			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene0))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene0];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene0] != null)
					featureViewModelData.Scene0.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene0];
			}
			else
			{
				featureViewModelData.IsScene0 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene1))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene1];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene1] != null)
					featureViewModelData.Scene1.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene1];
			}
			else
			{
				featureViewModelData.IsScene1 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene2))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene2];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene2] != null)
					featureViewModelData.Scene2.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene2];
			}
			else
			{
				featureViewModelData.IsScene2 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene3))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene3];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene3] != null)
					featureViewModelData.Scene3.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene3];
			}
			else
			{
				featureViewModelData.IsScene3 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene4))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene4];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene4] != null)
					featureViewModelData.Scene4.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene4];
			}
			else
			{
				featureViewModelData.IsScene4 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene5))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene5];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene5] != null)
					featureViewModelData.Scene5.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene5];
			}
			else
			{
				featureViewModelData.IsScene5 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene6))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene6];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene6] != null)
					featureViewModelData.Scene6.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene6];
			}
			else
			{
				featureViewModelData.IsScene6 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene7))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene7];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene7] != null)
					featureViewModelData.Scene7.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene7];
			}
			else
			{
				featureViewModelData.IsScene7 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene8))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene8];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene8] != null)
					featureViewModelData.Scene8.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene8];
			}
			else
			{
				featureViewModelData.IsScene8 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene9))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene9];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene9] != null)
					featureViewModelData.Scene9.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene9];
			}
			else
			{
				featureViewModelData.IsScene9 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene10))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene10];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene10] != null)
					featureViewModelData.Scene10.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene10];
			}
			else
			{
				featureViewModelData.IsScene10 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene11))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene11];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene11] != null)
					featureViewModelData.Scene11.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene11];
			}
			else
			{
				featureViewModelData.IsScene11 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene12))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene12];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene12] != null)
					featureViewModelData.Scene12.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene12];
			}
			else
			{
				featureViewModelData.IsScene12 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene13))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene13];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene13] != null)
					featureViewModelData.Scene13.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene13];
			}
			else
			{
				featureViewModelData.IsScene13 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene14))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene14];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene14] != null)
					featureViewModelData.Scene14.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene14];
			}
			else
			{
				featureViewModelData.IsScene14 = true;
			}

			if (data.ItemData.ContainsKey(FeatureSet.Dali102.Scene15))
			{
				var itemData = data.ItemData[FeatureSet.Dali102.Scene15];
				if (itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene15] != null)
					featureViewModelData.Scene15.Value = (byte) itemData.FeatureData.Rows[0][FeatureSet.Dali102.Scene15];
			}
			else
			{
				featureViewModelData.IsScene15 = true;
			}

			// Events resume once, after all 27 settings are in place and before validation.
			featureViewModelData.ResumeEvents();
		}

		// Validation runs whether or not anything was loaded, and the returned model carries the
		// outcome. The clone is not assigned to Model anywhere in this method; the caller receives
		// it.
		featureViewModelData.Validate();
		return featureViewModelData;
	}

	/// <summary>
	/// Builds the saveable form of Model: a FeatureData tagged with FeatureId, FeatureIdExtension
	/// and FeatureVersion, holding one item per setting. Each item wraps a DataTable named after
	/// the setting, with one column of the same name and one row, which is the shape SetFeatureData
	/// reads back. When saving is not allowed or the model is invalid, the result has the same
	/// header and no items.
	/// </summary>
	public FeatureData GetFeatureData(bool allowSaving)
	{
		// The header is filled before the validity check, so even the empty result identifies the
		// feature and its version.
		var configData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

		// An invalid model does not throw. It reports an error, with FeatureId formatted into the
		// message, and returns the header-only container.
		if (!_model.IsValid)
		{
			InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);
			return configData;
		}

		// When allowSaving is false, no items are added and the result is just the header.
		if (allowSaving)
		{
			// This step repeats 27 times. The table, its single column and the item all use the
			// setting's name. The byte column type matches the (byte) unboxing in SetFeatureData,
			// so a saved file loads back without a cast error.
			var powerOnLevelTable = new DataTable(FeatureSet.Dali102.PowerOnLevel);
			powerOnLevelTable.Columns.Add(FeatureSet.Dali102.PowerOnLevel, typeof(byte));
			powerOnLevelTable.Rows.Add(_model.PowerOnLevel.Value);
			var powerOnLevel = new FeatureItemData { ItemName = FeatureSet.Dali102.PowerOnLevel, FeatureData = powerOnLevelTable };
			// Items are keyed by ItemName, which is the key SetFeatureData looks up with
			// ContainsKey.
			configData.ItemData.Add(powerOnLevel.ItemName, powerOnLevel);

			var systemFailureLevelTable = new DataTable(FeatureSet.Dali102.SystemFailureLevel);
			systemFailureLevelTable.Columns.Add(FeatureSet.Dali102.SystemFailureLevel, typeof(byte));
			systemFailureLevelTable.Rows.Add(_model.SystemFailureLevel.Value);
			var systemFailureLevel = new FeatureItemData { ItemName = FeatureSet.Dali102.SystemFailureLevel, FeatureData = systemFailureLevelTable };
			configData.ItemData.Add(systemFailureLevel.ItemName, systemFailureLevel);

			var minLevelTable = new DataTable(FeatureSet.Dali102.MinLevel);
			minLevelTable.Columns.Add(FeatureSet.Dali102.MinLevel, typeof(byte));
			minLevelTable.Rows.Add(_model.MinLevel.Value);
			var minLevel = new FeatureItemData { ItemName = FeatureSet.Dali102.MinLevel, FeatureData = minLevelTable };
			configData.ItemData.Add(minLevel.ItemName, minLevel);

			var maxLevelTable = new DataTable(FeatureSet.Dali102.MaxLevel);
			maxLevelTable.Columns.Add(FeatureSet.Dali102.MaxLevel, typeof(byte));
			maxLevelTable.Rows.Add(_model.MaxLevel.Value);
			var maxLevel = new FeatureItemData { ItemName = FeatureSet.Dali102.MaxLevel, FeatureData = maxLevelTable };
			configData.ItemData.Add(maxLevel.ItemName, maxLevel);

			var fadeRateTable = new DataTable(FeatureSet.Dali102.FadeRate);
			fadeRateTable.Columns.Add(FeatureSet.Dali102.FadeRate, typeof(byte));
			fadeRateTable.Rows.Add(_model.FadeRate.Value);
			var fadeRate = new FeatureItemData { ItemName = FeatureSet.Dali102.FadeRate, FeatureData = fadeRateTable };
			configData.ItemData.Add(fadeRate.ItemName, fadeRate);

			var fadeTimeTable = new DataTable(FeatureSet.Dali102.FadeTime);
			fadeTimeTable.Columns.Add(FeatureSet.Dali102.FadeTime, typeof(byte));
			fadeTimeTable.Rows.Add(_model.FadeTime.Value);
			var fadeTime = new FeatureItemData { ItemName = FeatureSet.Dali102.FadeTime, FeatureData = fadeTimeTable };
			configData.ItemData.Add(fadeTime.ItemName, fadeTime);

			var extendedFadeTimeBaseTable = new DataTable(FeatureSet.Dali102.ExtendedFadeTimeBase);
			extendedFadeTimeBaseTable.Columns.Add(FeatureSet.Dali102.ExtendedFadeTimeBase, typeof(byte));
			extendedFadeTimeBaseTable.Rows.Add(_model.ExtendedFadeTimeBase.Value);
			var extendedFadeTimeBase = new FeatureItemData { ItemName = FeatureSet.Dali102.ExtendedFadeTimeBase, FeatureData = extendedFadeTimeBaseTable };
			configData.ItemData.Add(extendedFadeTimeBase.ItemName, extendedFadeTimeBase);

			var extendedFadeTimeMultiplierTable = new DataTable(FeatureSet.Dali102.ExtendedFadeTimeMultiplier);
			extendedFadeTimeMultiplierTable.Columns.Add(FeatureSet.Dali102.ExtendedFadeTimeMultiplier, typeof(byte));
			extendedFadeTimeMultiplierTable.Rows.Add(_model.ExtendedFadeTimeMultiplier.Value);
			var extendedFadeTimeMultiplier = new FeatureItemData { ItemName = FeatureSet.Dali102.ExtendedFadeTimeMultiplier, FeatureData = extendedFadeTimeMultiplierTable };
			configData.ItemData.Add(extendedFadeTimeMultiplier.ItemName, extendedFadeTimeMultiplier);

			var shortAddressTable = new DataTable(FeatureSet.Dali102.ShortAddress);
			shortAddressTable.Columns.Add(FeatureSet.Dali102.ShortAddress, typeof(byte));
			shortAddressTable.Rows.Add(_model.ShortAddress.Value);
			var shortAddress = new FeatureItemData { ItemName = FeatureSet.Dali102.ShortAddress, FeatureData = shortAddressTable };
			configData.ItemData.Add(shortAddress.ItemName, shortAddress);

			var operatingModeTable = new DataTable(FeatureSet.Dali102.OperatingMode);
			operatingModeTable.Columns.Add(FeatureSet.Dali102.OperatingMode, typeof(byte));
			operatingModeTable.Rows.Add(_model.OperatingMode.Value);
			var operatingMode = new FeatureItemData { ItemName = FeatureSet.Dali102.OperatingMode, FeatureData = operatingModeTable };
			configData.ItemData.Add(operatingMode.ItemName, operatingMode);

			var gearGroupsTable = new DataTable(FeatureSet.Dali102.GearGroups);
			// The ushort column keeps all 16 bits of GearGroups. It is the only item whose column
			// is not byte.
			gearGroupsTable.Columns.Add(FeatureSet.Dali102.GearGroups, typeof(ushort));
			gearGroupsTable.Rows.Add(_model.GearGroups.Value);
			var gearGroups = new FeatureItemData { ItemName = FeatureSet.Dali102.GearGroups, FeatureData = gearGroupsTable };
			configData.ItemData.Add(gearGroups.ItemName, gearGroups);

			// Scene items follow in numeric order, Scene0 to Scene15, each in its own single-row
			// byte table.
			var scene0Table = new DataTable(FeatureSet.Dali102.Scene0);
			scene0Table.Columns.Add(FeatureSet.Dali102.Scene0, typeof(byte));
			scene0Table.Rows.Add(_model.Scene0.Value);
			var scene0 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene0, FeatureData = scene0Table };
			configData.ItemData.Add(scene0.ItemName, scene0);

			var scene1Table = new DataTable(FeatureSet.Dali102.Scene1);
			scene1Table.Columns.Add(FeatureSet.Dali102.Scene1, typeof(byte));
			scene1Table.Rows.Add(_model.Scene1.Value);
			var scene1 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene1, FeatureData = scene1Table };
			configData.ItemData.Add(scene1.ItemName, scene1);

			var scene2Table = new DataTable(FeatureSet.Dali102.Scene2);
			scene2Table.Columns.Add(FeatureSet.Dali102.Scene2, typeof(byte));
			scene2Table.Rows.Add(_model.Scene2.Value);
			var scene2 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene2, FeatureData = scene2Table };
			configData.ItemData.Add(scene2.ItemName, scene2);

			var scene3Table = new DataTable(FeatureSet.Dali102.Scene3);
			scene3Table.Columns.Add(FeatureSet.Dali102.Scene3, typeof(byte));
			scene3Table.Rows.Add(_model.Scene3.Value);
			var scene3 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene3, FeatureData = scene3Table };
			configData.ItemData.Add(scene3.ItemName, scene3);

			var scene4Table = new DataTable(FeatureSet.Dali102.Scene4);
			scene4Table.Columns.Add(FeatureSet.Dali102.Scene4, typeof(byte));
			scene4Table.Rows.Add(_model.Scene4.Value);
			var scene4 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene4, FeatureData = scene4Table };
			configData.ItemData.Add(scene4.ItemName, scene4);

			var scene5Table = new DataTable(FeatureSet.Dali102.Scene5);
			scene5Table.Columns.Add(FeatureSet.Dali102.Scene5, typeof(byte));
			scene5Table.Rows.Add(_model.Scene5.Value);
			var scene5 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene5, FeatureData = scene5Table };
			configData.ItemData.Add(scene5.ItemName, scene5);

			var scene6Table = new DataTable(FeatureSet.Dali102.Scene6);
			scene6Table.Columns.Add(FeatureSet.Dali102.Scene6, typeof(byte));
			scene6Table.Rows.Add(_model.Scene6.Value);
			var scene6 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene6, FeatureData = scene6Table };
			configData.ItemData.Add(scene6.ItemName, scene6);

			var scene7Table = new DataTable(FeatureSet.Dali102.Scene7);
			scene7Table.Columns.Add(FeatureSet.Dali102.Scene7, typeof(byte));
			scene7Table.Rows.Add(_model.Scene7.Value);
			var scene7 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene7, FeatureData = scene7Table };
			configData.ItemData.Add(scene7.ItemName, scene7);

			var scene8Table = new DataTable(FeatureSet.Dali102.Scene8);
			scene8Table.Columns.Add(FeatureSet.Dali102.Scene8, typeof(byte));
			scene8Table.Rows.Add(_model.Scene8.Value);
			var scene8 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene8, FeatureData = scene8Table };
			configData.ItemData.Add(scene8.ItemName, scene8);

			var scene9Table = new DataTable(FeatureSet.Dali102.Scene9);
			scene9Table.Columns.Add(FeatureSet.Dali102.Scene9, typeof(byte));
			scene9Table.Rows.Add(_model.Scene9.Value);
			var scene9 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene9, FeatureData = scene9Table };
			configData.ItemData.Add(scene9.ItemName, scene9);

			var scene10Table = new DataTable(FeatureSet.Dali102.Scene10);
			scene10Table.Columns.Add(FeatureSet.Dali102.Scene10, typeof(byte));
			scene10Table.Rows.Add(_model.Scene10.Value);
			var scene10 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene10, FeatureData = scene10Table };
			configData.ItemData.Add(scene10.ItemName, scene10);

			var scene11Table = new DataTable(FeatureSet.Dali102.Scene11);
			scene11Table.Columns.Add(FeatureSet.Dali102.Scene11, typeof(byte));
			scene11Table.Rows.Add(_model.Scene11.Value);
			var scene11 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene11, FeatureData = scene11Table };
			configData.ItemData.Add(scene11.ItemName, scene11);

			var scene12Table = new DataTable(FeatureSet.Dali102.Scene12);
			scene12Table.Columns.Add(FeatureSet.Dali102.Scene12, typeof(byte));
			scene12Table.Rows.Add(_model.Scene12.Value);
			var scene12 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene12, FeatureData = scene12Table };
			configData.ItemData.Add(scene12.ItemName, scene12);

			var scene13Table = new DataTable(FeatureSet.Dali102.Scene13);
			scene13Table.Columns.Add(FeatureSet.Dali102.Scene13, typeof(byte));
			scene13Table.Rows.Add(_model.Scene13.Value);
			var scene13 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene13, FeatureData = scene13Table };
			configData.ItemData.Add(scene13.ItemName, scene13);

			var scene14Table = new DataTable(FeatureSet.Dali102.Scene14);
			scene14Table.Columns.Add(FeatureSet.Dali102.Scene14, typeof(byte));
			scene14Table.Rows.Add(_model.Scene14.Value);
			var scene14 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene14, FeatureData = scene14Table };
			configData.ItemData.Add(scene14.ItemName, scene14);

			var scene15Table = new DataTable(FeatureSet.Dali102.Scene15);
			scene15Table.Columns.Add(FeatureSet.Dali102.Scene15, typeof(byte));
			scene15Table.Rows.Add(_model.Scene15.Value);
			var scene15 = new FeatureItemData { ItemName = FeatureSet.Dali102.Scene15, FeatureData = scene15Table };
			configData.ItemData.Add(scene15.ItemName, scene15);
		}

		// The result holds either the header alone or all 27 items; no path adds only some of
		// them.
		return configData;
	}

	/// <summary>
	/// Runs ResetNodeData with ReadNode inside ExecuteReadWriteFunction, tagged with
	/// FeatureSet.Dali102.Values. HandleFeatureDataReceived filters on that same name.
	/// </summary>
	public override void ReadConfiguration()
	{
		// The cast throws InvalidCastException if Script is not a Dali102Script. It happens before
		// the call, so the lambda captures the already-typed reference.
		var script = (Dali102Script) Script;

		ExecuteReadWriteFunction(() =>
		{
			// Only ReadNode is passed, so no values from Model take part in a read.
			script.ResetNodeData(ReadNode);
		}, FeatureSet.Dali102.Values);
	}

	/// <summary>
	/// Serialises Model into a 28-byte block in a fixed order and passes it, with WriteNode, to
	/// SetNodeValues inside ExecuteReadWriteFunction. Reordering these assignments or changing the
	/// length moves where each setting sits in the array SetNodeValues receives.
	/// </summary>
	public override void WriteConfiguration()
	{
		var daliScript = (Dali102Script) Script;

		// BitConverter.GetBytes on the ushort yields two bytes in the platform's byte order. On a
		// little-endian machine, a GearGroups value of 258 (0x0102) gives [2, 1], so data[10]
		// holds the low byte and data[11] the high byte.
		var gearGroupBytes = BitConverter.GetBytes(_model.GearGroups.Value);

		// The size covers 10 single-byte settings (indexes 0 to 9), 2 bytes of GearGroups (10 and
		// 11) and 16 scenes (12 to 27), so 10 + 2 + 16 = 28.
		var data = new byte[28];
		data[0] = _model.PowerOnLevel.Value;
		data[1] = _model.SystemFailureLevel.Value;
		data[2] = _model.MinLevel.Value;
		data[3] = _model.MaxLevel.Value;
		data[4] = _model.FadeRate.Value;
		data[5] = _model.FadeTime.Value;
		data[6] = _model.ExtendedFadeTimeBase.Value;
		data[7] = _model.ExtendedFadeTimeMultiplier.Value;
		data[8] = _model.ShortAddress.Value;
		data[9] = _model.OperatingMode.Value;
		data[10] = gearGroupBytes[0];
		data[11] = gearGroupBytes[1];
		// Scenes fill the last sixteen bytes, with scene n at index 12 + n. Scene15, for example,
		// goes to 12 + 15 = 27.
		data[12] = _model.Scene0.Value;
		data[13] = _model.Scene1.Value;
		data[14] = _model.Scene2.Value;
		data[15] = _model.Scene3.Value;
		data[16] = _model.Scene4.Value;
		data[17] = _model.Scene5.Value;
		data[18] = _model.Scene6.Value;
		data[19] = _model.Scene7.Value;
		data[20] = _model.Scene8.Value;
		data[21] = _model.Scene9.Value;
		data[22] = _model.Scene10.Value;
		data[23] = _model.Scene11.Value;
		data[24] = _model.Scene12.Value;
		data[25] = _model.Scene13.Value;
		data[26] = _model.Scene14.Value;
		data[27] = _model.Scene15.Value;

		// The block is fully built before ExecuteReadWriteFunction runs. The lambda only passes
		// the finished array and does not read Model itself.
		ExecuteReadWriteFunction(() =>
		{
			daliScript.SetNodeValues(data, WriteNode);
		}, FeatureSet.Dali102.Values);
	}

	/// <summary>
	/// When the script reports data under FeatureSet.Dali102.Values, copies values from the
	/// script's tables into TempModel; any other feature name does nothing. Each setting is read
	/// from row 0 of the table Script.GetData returns for its name.
	/// </summary>
	public override void HandleFeatureDataReceived(string featureName)
	{
		// This is ordinary string equality, so a null featureName simply fails the test and
		// nothing is copied.
		if (featureName == FeatureSet.Dali102.Values)
		{
			DataTable dataTable;

			// Because && binds tighter than ||, the test is (IsPowerOnLevel && IsPartialWrite) ||
			// !IsReadingDuringPartialWrite. With IsReadingDuringPartialWrite false, every setting
			// is read regardless of its flags. With it true, a setting is read only when both its
			// own flag and IsPartialWrite are true. For example, IsReadingDuringPartialWrite =
			// true, IsPartialWrite = true and IsPowerOnLevel = false skip this block and leave
			// TempModel's PowerOnLevel as it was.
			if (_tempModel.IsPowerOnLevel && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.PowerOnLevel);
				// Field<byte> reads the first row's cell typed. A DBNull cell or a cell of another
				// type throws, and an empty table throws on Rows[0], so every table read here
				// needs at least one row holding a byte.
				_tempModel.PowerOnLevel.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.PowerOnLevel);
			}

			if (_tempModel.IsSystemFailureLevel && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.SystemFailureLevel);
				_tempModel.SystemFailureLevel.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.SystemFailureLevel);
			}

			if (_tempModel.IsMinLevel && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.MinLevel);
				_tempModel.MinLevel.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.MinLevel);
			}

			if (_tempModel.IsMaxLevel && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.MaxLevel);
				_tempModel.MaxLevel.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.MaxLevel);
			}

			if (_tempModel.IsFadeRate && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.FadeRate);
				_tempModel.FadeRate.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.FadeRate);
			}

			if (_tempModel.IsFadeTime && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.FadeTime);
				_tempModel.FadeTime.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.FadeTime);
			}

			if (_tempModel.IsExtendedFadeTimeBase && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.ExtendedFadeTimeBase);
				_tempModel.ExtendedFadeTimeBase.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.ExtendedFadeTimeBase);
			}

			if (_tempModel.IsExtendedFadeTimeMultiplier && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.ExtendedFadeTimeMultiplier);
				_tempModel.ExtendedFadeTimeMultiplier.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.ExtendedFadeTimeMultiplier);
			}

			// OperatingMode is handled before ShortAddress here, unlike in the other methods. Each
			// block touches only its own setting, so the order does not change the result.
			if (_tempModel.IsOperatingMode && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.OperatingMode);
				_tempModel.OperatingMode.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.OperatingMode);
			}

			if (_tempModel.IsShortAddress && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.ShortAddress);
				_tempModel.ShortAddress.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.ShortAddress);
			}

			if (_tempModel.IsGearGroups && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.GearGroups);
				// GearGroups is read as ushort to match its 16-bit column; Field<byte> here would
				// throw on the type mismatch.
				_tempModel.GearGroups.Value = dataTable.Rows[0].Field<ushort>(FeatureSet.Dali102.GearGroups);
			}

			// Scene0 through Scene15 repeat the same test, each with its own flag and table.
			if (_tempModel.IsScene0 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene0);
				_tempModel.Scene0.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene0);
			}

			if (_tempModel.IsScene1 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene1);
				_tempModel.Scene1.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene1);
			}

			if (_tempModel.IsScene2 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene2);
				_tempModel.Scene2.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene2);
			}

			if (_tempModel.IsScene3 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene3);
				_tempModel.Scene3.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene3);
			}

			if (_tempModel.IsScene4 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene4);
				_tempModel.Scene4.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene4);
			}

			if (_tempModel.IsScene5 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene5);
				_tempModel.Scene5.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene5);
			}

			if (_tempModel.IsScene6 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene6);
				_tempModel.Scene6.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene6);
			}

			if (_tempModel.IsScene7 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene7);
				_tempModel.Scene7.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene7);
			}

			if (_tempModel.IsScene8 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene8);
				_tempModel.Scene8.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene8);
			}

			if (_tempModel.IsScene9 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene9);
				_tempModel.Scene9.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene9);
			}

			if (_tempModel.IsScene10 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene10);
				_tempModel.Scene10.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene10);
			}

			if (_tempModel.IsScene11 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene11);
				_tempModel.Scene11.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene11);
			}

			if (_tempModel.IsScene12 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene12);
				_tempModel.Scene12.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene12);
			}

			if (_tempModel.IsScene13 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene13);
				_tempModel.Scene13.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene13);
			}

			if (_tempModel.IsScene14 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene14);
				_tempModel.Scene14.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene14);
			}

			if (_tempModel.IsScene15 && _tempModel.IsPartialWrite || !_tempModel.IsReadingDuringPartialWrite)
			{
				dataTable = Script.GetData(FeatureSet.Dali102.Scene15);
				_tempModel.Scene15.Value = dataTable.Rows[0].Field<byte>(FeatureSet.Dali102.Scene15);
			}
		}
	}

	/// <summary>
	/// Reports whether data contains an item for every one of the 27 Dali102 settings, which is the
	/// same set SetFeatureData and GetFeatureData handle. The names are listed alphabetically
	/// except that the scenes stay in numeric order. An empty ItemData gives false.
	/// </summary>
	private static bool ContainsItems(FeatureData data)
	{
		var items = new[]
		{
			FeatureSet.Dali102.ExtendedFadeTimeBase,
			FeatureSet.Dali102.ExtendedFadeTimeMultiplier,
			FeatureSet.Dali102.FadeRate,
			FeatureSet.Dali102.FadeTime,
			FeatureSet.Dali102.GearGroups,
			FeatureSet.Dali102.MaxLevel,
			FeatureSet.Dali102.MinLevel,
			FeatureSet.Dali102.OperatingMode,
			FeatureSet.Dali102.PowerOnLevel,
			FeatureSet.Dali102.Scene0,
			FeatureSet.Dali102.Scene1,
			FeatureSet.Dali102.Scene2,
			FeatureSet.Dali102.Scene3,
			FeatureSet.Dali102.Scene4,
			FeatureSet.Dali102.Scene5,
			FeatureSet.Dali102.Scene6,
			FeatureSet.Dali102.Scene7,
			FeatureSet.Dali102.Scene8,
			FeatureSet.Dali102.Scene9,
			FeatureSet.Dali102.Scene10,
			FeatureSet.Dali102.Scene11,
			FeatureSet.Dali102.Scene12,
			FeatureSet.Dali102.Scene13,
			FeatureSet.Dali102.Scene14,
			FeatureSet.Dali102.Scene15,
			FeatureSet.Dali102.ShortAddress,
			FeatureSet.Dali102.SystemFailureLevel
		};

		// All stops at the first name for which ContainsKey is false. The method group passes each
		// name straight to ContainsKey.
		return items.All(data.ItemData.ContainsKey);
	}
}
