/*
 * Moves dipswitch current settings between the view model, a file record and the device script.
 * The file side uses a DataTable with one int column per setting and one row per scene, and the
 * device side uses a big-endian byte array. GetFeatureData and SetFeatureData handle saving and
 * loading files, and SetFeatureData returns a validated clone instead of changing the live model.
 * ReadConfiguration and WriteConfiguration run script work for the Settings item through the base
 * class. HandleFeatureDataReceived then turns data the script reports back into scenes, which it
 * copies into TempModel. Settings 8 to 15 are only handled when FeatureVersion is 2.
 */
#region Using Directives

using FeatureDipswitch;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System;
using System.Data;
using Utility;

#endregion

/// <summary>
/// Works on the view model through the base class's Model and TempModel, casting them to the
/// dipswitch model types in the properties below.
/// </summary>
internal class DipswitchDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
	/// <summary>
	/// Passes the view model and the Dipswitch feature set to the base, which supplies Model,
	/// TempModel, Script and FeatureId to every member here.
	/// </summary>
	public DipswitchDataHandler(DipswitchViewModel viewModel)
		: base(viewModel, FeatureSet.Dipswitch)
	{ }

	/// <summary>
	/// Casts on every access, so Model must hold a DipswitchViewModelData or this throws
	/// InvalidCastException.
	/// </summary>
	private DipswitchViewModelData DipswitchModel => (DipswitchViewModelData)Model;
	/// <summary>
	/// Target of HandleFeatureDataReceived, which is the only place device readings are written
	/// into the temporary model.
	/// </summary>
	private DipswitchViewModelData DipswitchTempModel => (DipswitchViewModelData)TempModel;

	/// <summary>
	/// Reads only the live model's validity flag and does not call Validate itself.
	/// </summary>
	public bool IsDataValidForSaving()
	{
		return Model.IsValid;
	}

	/// <summary>
	/// Builds the record written to file; an invalid model or allowSaving false both yield a record
	/// with id and version but no items.
	/// </summary>
	public FeatureData GetFeatureData(bool allowSaving)
	{
		var featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

		// Invalid data is reported and an empty record is still returned, so callers get no
		// exception and must check for missing items.
		if (!DipswitchModel.IsValid)
		{
			var message = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
			InvokeErrorMessage(message, null);

			return featureData;
		}

		// Only the Settings item is ever added, keyed by its ItemName, so the record holds at most
		// one item.
		if (allowSaving)
		{
			var settings = Convert(DipswitchModel);

			var settingsData = new FeatureItemData()
			{
				ItemName = FeatureSet.Dipswitch.Settings,
				FeatureData = settings
			};

			featureData.ItemData.Add(settingsData.ItemName, settingsData);
		}

		return featureData;
	}

	/// <summary>
	/// Loads a file record into a clone of the live model, so a rejected or partial load leaves
	/// Model untouched. Returns null on a version mismatch.
	/// </summary>
	public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
	{
		var receivedModel = (DipswitchViewModelData)Model.Clone();

		// Versions must match exactly; a version 1 file is not loaded into a version 2 model, and
		// the reverse is also refused.
		if (receivedModel.FeatureVersion != data.FeatureVersion)
		{
			InvokeErrorMessage(
				string.Format(FeatureGenericStrings.DataHandler_Error_UnsupportedDataVersion, FeatureId, data.FeatureVersion),
				null
			);

			return null;
		}

		// With allowLoadingConfiguration false the clone keeps the current schedule, but it is
		// still validated and returned. allowLoadingEnabled is not used here.
		LoadSettings(allowLoadingConfiguration, data, receivedModel);

		// Validation runs after the copy so the returned model's IsValid reflects the loaded
		// values.
		receivedModel.Validate();

		return receivedModel;
	}

	public override void ReadConfiguration()
	{
		var dipswitchScript = (DipswitchScriptBase)Script;

		// Passes ReadNode together with the Settings name to the base runner, and the Settings
		// name also keys the data the script later reports through HandleFeatureDataReceived.
		ExecuteReadWriteFunction(() => dipswitchScript.QueueSettingsWrite(ReadNode), FeatureSet.Dipswitch.Settings);
	}

	public override void WriteConfiguration()
	{
		var dipswitchScript = (DipswitchScriptBase)Script;

		// The byte count comes from NrOfProgDipswitchSettings, so only the programmable settings
		// of the first scene are sent to the device.
		ExecuteReadWriteFunction(
			() => dipswitchScript.ApplySettings(Convert(DipswitchModel, DipswitchModel.NrOfProgDipswitchSettings), WriteNode),
			FeatureSet.Dipswitch.Settings);
	}

	/// <summary>
	/// Script data is fetched for any name, but only the Settings name is converted; other names
	/// are ignored.
	/// </summary>
	public override void HandleFeatureDataReceived(string featureName)
	{
		var data = Script.GetData(featureName);

		if (featureName == FeatureSet.Dipswitch.Settings)
		{
			// A copy is renamed so the script's own table is not changed and the table name
			// matches the Settings item.
			var readSettings = data.Copy();
			readSettings.TableName = FeatureSet.Dipswitch.Settings;

			DipswitchTempModel.Schedule.Copy(Convert(readSettings));
		}
	}

	/// <summary>
	/// Replaces the target's schedule with the Settings item of the file record, and does nothing
	/// when loading is not allowed.
	/// </summary>
	private void LoadSettings(bool allow, FeatureData data, DipswitchViewModelData tempModel)
	{
		if (!allow)
		{
			return;
		}

		// Expects the record to contain a Settings item, as written by GetFeatureData when saving
		// was allowed.
		var dipswitchSettings = Convert(data.ItemData[FeatureSet.Dipswitch.Settings].FeatureData);

		tempModel.Schedule.Copy(dipswitchSettings);

		return;
	}

	#region Conversions

	/// <summary>
	/// Builds the file table. Version 2 has 16 int columns and other versions have 8, with one row
	/// per scene in schedule order.
	/// </summary>
	private DataTable Convert(DipswitchViewModelData model)
	{
		var data = new DataTable(FeatureSet.Dipswitch.Settings);
		data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_0, typeof(int));
		data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_1, typeof(int));
		data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_2, typeof(int));
		data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_3, typeof(int));
		data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_4, typeof(int));
		data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_5, typeof(int));
		data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_6, typeof(int));
		data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_7, typeof(int));

		// The extra columns must exist before rows are added, because each row array must match
		// the column count.
		if (model.FeatureVersion == 2)
		{
			data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_8, typeof(int));
			data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_9, typeof(int));
			data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_10, typeof(int));
			data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_11, typeof(int));
			data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_12, typeof(int));
			data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_13, typeof(int));
			data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_14, typeof(int));
			data.Columns.Add(FeatureSet.Dipswitch.Current_Dipswitch_Setting_15, typeof(int));
		}

		// Version 1 rows carry 8 values, and any other version writes 16 values in column order 0
		// to 15.
		if (model.FeatureVersion == 1)
		{
			foreach (var scene in model.Schedule.Parameters)
			{
				data.Rows.Add(new object[8]
				{
					scene.Current_Dipswitch_Setting_0.Value,
					scene.Current_Dipswitch_Setting_1.Value,
					scene.Current_Dipswitch_Setting_2.Value,
					scene.Current_Dipswitch_Setting_3.Value,
					scene.Current_Dipswitch_Setting_4.Value,
					scene.Current_Dipswitch_Setting_5.Value,
					scene.Current_Dipswitch_Setting_6.Value,
					scene.Current_Dipswitch_Setting_7.Value,
				});
			}
		}
		else
		{
			foreach (var scene in model.Schedule.Parameters)
			{
				data.Rows.Add(new object[16]
				{
					scene.Current_Dipswitch_Setting_0.Value,
					scene.Current_Dipswitch_Setting_1.Value,
					scene.Current_Dipswitch_Setting_2.Value,
					scene.Current_Dipswitch_Setting_3.Value,
					scene.Current_Dipswitch_Setting_4.Value,
					scene.Current_Dipswitch_Setting_5.Value,
					scene.Current_Dipswitch_Setting_6.Value,
					scene.Current_Dipswitch_Setting_7.Value,
					scene.Current_Dipswitch_Setting_8.Value,
					scene.Current_Dipswitch_Setting_9.Value,
					scene.Current_Dipswitch_Setting_10.Value,
					scene.Current_Dipswitch_Setting_11.Value,
					scene.Current_Dipswitch_Setting_12.Value,
					scene.Current_Dipswitch_Setting_13.Value,
					scene.Current_Dipswitch_Setting_14.Value,
					scene.Current_Dipswitch_Setting_15.Value,
				});
			}
		}

		return data;
	}

	/// <summary>
	/// Packs the first scene's settings into two bytes each, high byte first, for the device. For
	/// example, a setting of 1500 (0x05DC) becomes 0x05 then 0xDC. Bits above the low 16 are
	/// dropped by the masks.
	/// </summary>
	private byte[] Convert(DipswitchViewModelData model, int nrofDipswitchSettings)
	{
		// Array length is fixed by the count. With 0 the array is empty and Parameters is never
		// touched; with 3 it is 6 bytes and settings 0 to 2 are filled.
		var settings = new byte[nrofDipswitchSettings * 2];

		// Each step fills a further pair at offset 2 times its index, so the count sets how many
		// settings are sent.
		if (nrofDipswitchSettings >= 1)
		{
			var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_0.Value;

			settings[0] = (byte)((tempValue >> 8) & 0xFF);
			settings[1] = (byte)((tempValue >> 0) & 0xFF);
		}

		if (nrofDipswitchSettings >= 2)
		{
			var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_1.Value;

			settings[2] = (byte)((tempValue >> 8) & 0xFF);
			settings[3] = (byte)((tempValue >> 0) & 0xFF);
		}

		if (nrofDipswitchSettings >= 3)
		{
			var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_2.Value;

			settings[4] = (byte)((tempValue >> 8) & 0xFF);
			settings[5] = (byte)((tempValue >> 0) & 0xFF);
		}

		if (nrofDipswitchSettings >= 4)
		{
			var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_3.Value;

			settings[6] = (byte)((tempValue >> 8) & 0xFF);
			settings[7] = (byte)((tempValue >> 0) & 0xFF);
		}

		if (nrofDipswitchSettings >= 5)
		{
			var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_4.Value;

			settings[8] = (byte)((tempValue >> 8) & 0xFF);
			settings[9] = (byte)((tempValue >> 0) & 0xFF);
		}

		if (nrofDipswitchSettings >= 6)
		{
			var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_5.Value;

			settings[10] = (byte)((tempValue >> 8) & 0xFF);
			settings[11] = (byte)((tempValue >> 0) & 0xFF);
		}

		if (nrofDipswitchSettings >= 7)
		{
			var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_6.Value;

			settings[12] = (byte)((tempValue >> 8) & 0xFF);
			settings[13] = (byte)((tempValue >> 0) & 0xFF);
		}

		if (nrofDipswitchSettings >= 8)
		{
			var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_7.Value;

			settings[14] = (byte)((tempValue >> 8) & 0xFF);
			settings[15] = (byte)((tempValue >> 0) & 0xFF);
		}

		// For version 1 a count above 8 leaves the trailing pairs at zero, because settings 8 to
		// 15 are only read for version 2.
		if (model.FeatureVersion == 2)
		{
			if (nrofDipswitchSettings >= 9)
			{
				var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_8.Value;

				settings[16] = (byte)((tempValue >> 8) & 0xFF);
				settings[17] = (byte)((tempValue >> 0) & 0xFF);
			}

			if (nrofDipswitchSettings >= 10)
			{
				var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_9.Value;

				settings[18] = (byte)((tempValue >> 8) & 0xFF);
				settings[19] = (byte)((tempValue >> 0) & 0xFF);
			}

			if (nrofDipswitchSettings >= 11)
			{
				var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_10.Value;

				settings[20] = (byte)((tempValue >> 8) & 0xFF);
				settings[21] = (byte)((tempValue >> 0) & 0xFF);
			}

			if (nrofDipswitchSettings >= 12)
			{
				var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_11.Value;

				settings[22] = (byte)((tempValue >> 8) & 0xFF);
				settings[23] = (byte)((tempValue >> 0) & 0xFF);
			}

			if (nrofDipswitchSettings >= 13)
			{
				var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_12.Value;

				settings[24] = (byte)((tempValue >> 8) & 0xFF);
				settings[25] = (byte)((tempValue >> 0) & 0xFF);
			}

			if (nrofDipswitchSettings >= 14)
			{
				var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_13.Value;

				settings[26] = (byte)((tempValue >> 8) & 0xFF);
				settings[27] = (byte)((tempValue >> 0) & 0xFF);
			}

			if (nrofDipswitchSettings >= 15)
			{
				var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_14.Value;

				settings[28] = (byte)((tempValue >> 8) & 0xFF);
				settings[29] = (byte)((tempValue >> 0) & 0xFF);
			}

			if (nrofDipswitchSettings >= 16)
			{
				var tempValue = model.Schedule.Parameters[0].Current_Dipswitch_Setting_15.Value;

				settings[30] = (byte)((tempValue >> 8) & 0xFF);
				settings[31] = (byte)((tempValue >> 0) & 0xFF);
			}
		}

		return settings;
	}

	/// <summary>
	/// Turns a settings table back into scenes. Settings with an index below
	/// NrOfProgDipswitchSettings come from the row, and the rest are set to AocMaxCurrent. For
	/// example, with a count of 3, settings 0 to 2 are read and 3 to 7 become AocMaxCurrent.
	/// </summary>
	private ContainerParameter<DipswitchScene> Convert(DataTable data)
	{
		// Casts Model to DipswitchViewModel rather than to the data type used elsewhere, and reads
		// limits, defaults and the count from it.
		var model = (DipswitchViewModel)Model;

		// Cloning keeps the container's own settings while the cleared list is refilled from the
		// table, so the live schedule is not changed.
		var settings = (ContainerParameter<DipswitchScene>)model.Schedule.Clone();

		settings.Parameters.Clear();

		foreach (DataRow scene in data.Rows)
		{
			DipswitchScene newScene;

			// The scene constructor takes 8 defaults for versions other than 2 and 16 for version
			// 2, matching the settings filled below.
			if (model.FeatureVersion != 2)
			{
				newScene = new DipswitchScene(
					  model.AocMinCurrent
					, model.AocMaxCurrent
					, model.DefaultCurrentSetting0
					, model.DefaultCurrentSetting1
					, model.DefaultCurrentSetting2
					, model.DefaultCurrentSetting3
					, model.DefaultCurrentSetting4
					, model.DefaultCurrentSetting5
					, model.DefaultCurrentSetting6
					, model.DefaultCurrentSetting7
				);
			}
			else
			{
				newScene = new DipswitchScene(
					  model.AocMinCurrent
					, model.AocMaxCurrent
					, model.DefaultCurrentSetting0
					, model.DefaultCurrentSetting1
					, model.DefaultCurrentSetting2
					, model.DefaultCurrentSetting3
					, model.DefaultCurrentSetting4
					, model.DefaultCurrentSetting5
					, model.DefaultCurrentSetting6
					, model.DefaultCurrentSetting7
					, model.DefaultCurrentSetting8
					, model.DefaultCurrentSetting9
					, model.DefaultCurrentSetting10
					, model.DefaultCurrentSetting11
					, model.DefaultCurrentSetting12
					, model.DefaultCurrentSetting13
					, model.DefaultCurrentSetting14
					, model.DefaultCurrentSetting15
					);
			}

			if (model.NrOfProgDipswitchSettings >= 1)
			{
				// The unboxing cast requires the cell to hold an int; a DBNull or another numeric
				// type throws InvalidCastException.
				newScene.Current_Dipswitch_Setting_0.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_0];
			}
			else
			{
				newScene.Current_Dipswitch_Setting_0.Value = model.AocMaxCurrent;
			}

			if (model.NrOfProgDipswitchSettings >= 2)
			{
				newScene.Current_Dipswitch_Setting_1.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_1];
			}
			else
			{
				newScene.Current_Dipswitch_Setting_1.Value = model.AocMaxCurrent;
			}

			if (model.NrOfProgDipswitchSettings >= 3)
			{
				newScene.Current_Dipswitch_Setting_2.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_2];
			}
			else
			{
				newScene.Current_Dipswitch_Setting_2.Value = model.AocMaxCurrent;
			}

			if (model.NrOfProgDipswitchSettings >= 4)
			{
				newScene.Current_Dipswitch_Setting_3.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_3];
			}
			else
			{
				newScene.Current_Dipswitch_Setting_3.Value = model.AocMaxCurrent;
			}

			if (model.NrOfProgDipswitchSettings >= 5)
			{
				newScene.Current_Dipswitch_Setting_4.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_4];
			}
			else
			{
				newScene.Current_Dipswitch_Setting_4.Value = model.AocMaxCurrent;
			}

			if (model.NrOfProgDipswitchSettings >= 6)
			{
				newScene.Current_Dipswitch_Setting_5.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_5];
			}
			else
			{
				newScene.Current_Dipswitch_Setting_5.Value = model.AocMaxCurrent;
			}

			if (model.NrOfProgDipswitchSettings >= 7)
			{
				newScene.Current_Dipswitch_Setting_6.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_6];
			}
			else
			{
				newScene.Current_Dipswitch_Setting_6.Value = model.AocMaxCurrent;
			}

			if (model.NrOfProgDipswitchSettings >= 8)
			{
				newScene.Current_Dipswitch_Setting_7.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_7];
			}
			else
			{
				newScene.Current_Dipswitch_Setting_7.Value = model.AocMaxCurrent;
			}

			// Settings 8 to 15 are only set for version 2 scenes, which are the only ones built
			// with sixteen defaults.
			if (model.FeatureVersion == 2)
			{
				if (model.NrOfProgDipswitchSettings >= 9)
				{
					newScene.Current_Dipswitch_Setting_8.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_8];
				}
				else
				{
					newScene.Current_Dipswitch_Setting_8.Value = model.AocMaxCurrent;
				}

				if (model.NrOfProgDipswitchSettings >= 10)
				{
					newScene.Current_Dipswitch_Setting_9.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_9];
				}
				else
				{
					newScene.Current_Dipswitch_Setting_9.Value = model.AocMaxCurrent;
				}

				if (model.NrOfProgDipswitchSettings >= 11)
				{
					newScene.Current_Dipswitch_Setting_10.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_10];
				}
				else
				{
					newScene.Current_Dipswitch_Setting_10.Value = model.AocMaxCurrent;
				}

				if (model.NrOfProgDipswitchSettings >= 12)
				{
					newScene.Current_Dipswitch_Setting_11.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_11];
				}
				else
				{
					newScene.Current_Dipswitch_Setting_11.Value = model.AocMaxCurrent;
				}

				if (model.NrOfProgDipswitchSettings >= 13)
				{
					newScene.Current_Dipswitch_Setting_12.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_12];
				}
				else
				{
					newScene.Current_Dipswitch_Setting_12.Value = model.AocMaxCurrent;
				}

				if (model.NrOfProgDipswitchSettings >= 14)
				{
					newScene.Current_Dipswitch_Setting_13.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_13];
				}
				else
				{
					newScene.Current_Dipswitch_Setting_13.Value = model.AocMaxCurrent;
				}

				if (model.NrOfProgDipswitchSettings >= 15)
				{
					newScene.Current_Dipswitch_Setting_14.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_14];
				}
				else
				{
					newScene.Current_Dipswitch_Setting_14.Value = model.AocMaxCurrent;
				}

				if (model.NrOfProgDipswitchSettings >= 16)
				{
					newScene.Current_Dipswitch_Setting_15.Value = (int)scene[FeatureSet.Dipswitch.Current_Dipswitch_Setting_15];
				}
				else
				{
					newScene.Current_Dipswitch_Setting_15.Value = model.AocMaxCurrent;
				}
			}

			// Rows keep their table order, so row 0 becomes the first scene that the byte
			// conversion reads.
			settings.Parameters.Add(newScene);
		}

		return settings;
	}

	#endregion
}
