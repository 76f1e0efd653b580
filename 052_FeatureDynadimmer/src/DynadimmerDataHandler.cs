/*
 * Moves the dynadimmer feature's settings between the view model, saved feature files and devices.
 * GetFeatureData packs model values into named single-row DataTables keyed in
 * FeatureData.ItemData. SetFeatureData runs version conversion and a chain of presence and
 * consistency checks, then loads values into a clone of the model, returning null on any failure.
 * The Read and Write overrides queue script operations through ExecuteReadWriteFunction against
 * ReadNode or WriteNode, and HandleFeatureDataReceived copies the tables the script returns into
 * TempModel. Scene rows convert between DynadimScene objects and DataTables, with CctPower -1 in
 * the model stored as 5 in tables.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureDynadimmer;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

internal class DynadimmerDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
	public DynadimmerDataHandler(DynadimmerViewModel viewModel)
		: base(viewModel, FeatureSet.Dynadim)
	{
		// Each demo power level change raised by the view model queues a light level write through
		// ModelOnDemoPowerLevelChanged.
		viewModel.DemoPowerLevelChanged += ModelOnDemoPowerLevelChanged;
	}

	/// <summary>
	/// The base class holds the model under a general type; a model of any other type makes this
	/// cast throw InvalidCastException on access.
	/// </summary>
	private DynadimmerViewModelData Model => (DynadimmerViewModelData)base.Model;

	private DynadimmerViewModelData TempModel => (DynadimmerViewModelData)base.TempModel;

	public bool IsDataValidForSaving()
	{
		return base.Model.IsValid;
	}

	public FeatureData GetFeatureData(bool allowSaving)
	{
		// The header carries id, extension and version even when the method returns early with no
		// items.
		FeatureData featureData = new FeatureData(base.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);
		// An invalid model reports an error and yields the header-only FeatureData; allowSaving
		// false yields the same result without an error.
		if (!Model.IsValid)
		{
			string message = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, base.FeatureId);
			base.InvokeErrorMessage(message, null);
			return featureData;
		}
		if (!allowSaving)
		{
			return featureData;
		}
		// Enabled is written only for models that have it; on load, IsEnabledDataMissing requires
		// it back under the same condition.
		if (base.Model.HasEnabled)
		{
			DataTable enabled = new DataTable(FeatureSet.Dynadim.Enabled);
			enabled.Columns.Add(FeatureSet.Dynadim.Enabled, typeof(bool));
			enabled.Rows.Add(Model.FeatureEnabled);
			FeatureItemData enabledData = new FeatureItemData
			{
				ItemName = FeatureSet.Dynadim.Enabled,
				FeatureData = enabled
			};
			featureData.ItemData.Add(enabledData.ItemName, enabledData);
		}
		// Scenes, TimeBased and MidnightLine are always written because IsFeatureDataIncomplete
		// rejects any file lacking one of them. GetResults may also rewrite CctPower values in the
		// model's scenes.
		DataTable results = GetResults(Model);
		FeatureItemData scenesData = new FeatureItemData
		{
			ItemName = FeatureSet.Dynadim.Scenes,
			FeatureData = results
		};
		featureData.ItemData.Add(scenesData.ItemName, scenesData);
		DataTable timeBased = new DataTable(FeatureSet.Dynadim.TimeBased);
		timeBased.Columns.Add(FeatureSet.Dynadim.TimeBased, typeof(bool));
		// Each item is a one-column, one-row table whose column shares the item name, matching how
		// the loaders read Rows[0][name].
		timeBased.Rows.Add(Model.TimeBased.Value);
		FeatureItemData timeBasedData = new FeatureItemData
		{
			ItemName = FeatureSet.Dynadim.TimeBased,
			FeatureData = timeBased
		};
		featureData.ItemData.Add(timeBasedData.ItemName, timeBasedData);
		DataTable midnightLine = new DataTable(FeatureSet.Dynadim.MidnightLine);
		midnightLine.Columns.Add(FeatureSet.Dynadim.MidnightLine, typeof(int));
		midnightLine.Rows.Add(Model.MidnightOffset.Value);
		FeatureItemData midnightLineData = new FeatureItemData
		{
			ItemName = FeatureSet.Dynadim.MidnightLine,
			FeatureData = midnightLine
		};
		featureData.ItemData.Add(midnightLineData.ItemName, midnightLineData);
		// Override is optional here; IsOverrideDataMissing demands it on load only when the model
		// HasOverride.
		if (Model.HasOverride)
		{
			DataTable overrideEnabled = new DataTable(FeatureSet.Dynadim.Override);
			overrideEnabled.Columns.Add(FeatureSet.Dynadim.Override, typeof(bool));
			overrideEnabled.Rows.Add(Model.OverrideEnabled.Value);
			FeatureItemData overrideEnabledData = new FeatureItemData
			{
				ItemName = FeatureSet.Dynadim.Override,
				FeatureData = overrideEnabled
			};
			featureData.ItemData.Add(overrideEnabledData.ItemName, overrideEnabledData);
		}
		return featureData;
	}

	public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
	{
		// Checks run in a fixed order: version conversion, required items, Enabled, Override,
		// time-based consistency and scene count, then the Enabled value.
		if (!ConvertedDataValid(data, base.Model.FeatureVersion))
		{
			return null;
		}
		if (IsFeatureDataIncomplete(data))
		{
			string message = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId);
			base.InvokeErrorMessage(message, null);
			return null;
		}
		// Loading works on a clone, so the current model stays untouched whenever a check fails
		// and null is returned.
		DynadimmerViewModelData dynadimmerViewModelData = (DynadimmerViewModelData)base.Model.Clone();
		if (IsEnabledDataMissing(data, dynadimmerViewModelData))
		{
			base.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId), null);
			return null;
		}
		if (IsOverrideDataMissing(data, dynadimmerViewModelData))
		{
			base.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId), null);
			return null;
		}
		// Short-circuit means IsEnabledDataValid runs only after the time-based check passes;
		// besides validating, it assigns FeatureEnabled into the clone when loading is allowed.
		if (IsTimeBasedDataInvalid(data, dynadimmerViewModelData) || !IsEnabledDataValid(allowLoadingEnabled, data, dynadimmerViewModelData))
		{
			return null;
		}
		// With allowLoadingConfiguration false, the clone keeps the current configuration, but
		// InitTimeBasedValue and Validate still run on it.
		AssignFromLoadedData(allowLoadingConfiguration, data, dynadimmerViewModelData);
		dynadimmerViewModelData.InitTimeBasedValue();
		dynadimmerViewModelData.Validate();
		return dynadimmerViewModelData;
	}

	public override void ReadConfiguration()
	{
		// The direct cast throws if the script is not a DynadimScriptBase. Each queued call is
		// tagged with the item name that HandleFeatureDataReceived later dispatches on.
		DynadimScriptBase dynadimScript = (DynadimScriptBase)base.Script;
		ExecuteReadWriteFunction(delegate
		{
			dynadimScript.QueueMinDimLevelRead(ReadNode);
		}, FeatureSet.Dynadim.MinDimLevel);
		ExecuteReadWriteFunction(delegate
		{
			dynadimScript.QueueMidnightLineRead(ReadNode);
		}, FeatureSet.Dynadim.MidnightLine);
		ExecuteReadWriteFunction(delegate
		{
			// The scene read is bounded by MaxNumberOfScenes, the same cap IsTimeBasedDataInvalid
			// applies to loaded files.
			dynadimScript.QueueScenesUpdate(ReadNode, Model.MaxNumberOfScenes);
		}, FeatureSet.Dynadim.Scenes);
		// Only DayLight models read TimeBased from the device; for other types
		// HandleFeatureDataReceived derives it through InitTimeBasedValue after scenes arrive.
		if (Model.TimeBasedType == DynadimTimeBased.DayLight)
		{
			ExecuteReadWriteFunction(delegate
			{
				dynadimScript.QueueTimeBasedRead(ReadNode);
			}, FeatureSet.Dynadim.TimeBased);
		}
		if (!Model.HasOverride)
		{
			return;
		}
		// An override-capable model whose script lacks OverrideFeatureHandler throws
		// InvalidCastException instead of skipping the read.
		if (dynadimScript is OverrideFeatureHandler scriptV2)
		{
			ExecuteReadWriteFunction(delegate
			{
				scriptV2.RefreshOverride(ReadNode);
			}, FeatureSet.Dynadim.Override);
			return;
		}
		throw new InvalidCastException(string.Format(FeatureDynadimmer.Strings.LocalizedString11, typeof(OverrideFeatureHandler)));
	}

	public override void ReadEnabled()
	{
		if (!Model.HasEnabled)
		{
			return;
		}
		// The 'as' cast makes a script without DynadimFeatureHandler skip the read silently,
		// whereas WriteEnabled casts directly and throws.
		DynadimFeatureHandler dynadimScriptV = base.Script as DynadimFeatureHandler;
		if (dynadimScriptV != null)
		{
			ExecuteReadWriteFunction(delegate
			{
				dynadimScriptV.QueueEnabledRead(ReadNode);
			}, FeatureSet.Dynadim.Enabled);
		}
	}

	public override void WriteConfiguration()
	{
		// Writes mirror ReadConfiguration for midnight line, scenes, time base and override;
		// MinDimLevel is read there but has no write here.
		DynadimScriptBase dynadimScript = (DynadimScriptBase)base.Script;
		ExecuteReadWriteFunction(delegate
		{
			dynadimScript.QueueMidnightLine(Model.MidnightOffset.Value, WriteNode);
		}, FeatureSet.Dynadim.MidnightLine);
		ExecuteReadWriteFunction(delegate
		{
			dynadimScript.ApplyScenes(GetScenesScriptData(Model), WriteNode, Model.MaxNumberOfScenes);
		}, FeatureSet.Dynadim.Scenes);
		if (Model.TimeBasedType == DynadimTimeBased.DayLight)
		{
			ExecuteReadWriteFunction(delegate
			{
				// TimeBased.Value is written only for DayLight, matching the read side.
				dynadimScript.QueueTimeBased(Model.TimeBased.Value, WriteNode);
			}, FeatureSet.Dynadim.TimeBased);
		}
		if (Model.HasOverride)
		{
			if (dynadimScript is OverrideFeatureHandler scriptV2)
			{
				ExecuteReadWriteFunction(delegate
				{
					scriptV2.ApplyOverride(Model.OverrideEnabled.Value, WriteNode);
				}, FeatureSet.Dynadim.Override);
			}
			else
			{
				throw new InvalidCastException(string.Format(FeatureDynadimmer.Strings.LocalizedString11, typeof(OverrideFeatureHandler)));
			}
		}
	}

	public override void WriteEnabled()
	{
		if (!Model.HasEnabled)
		{
			return;
		}
		DynadimFeatureHandler dynadimScript = (DynadimFeatureHandler)base.Script;
		ExecuteReadWriteFunction(delegate
		{
			dynadimScript.QueueEnabledWrite(Model.FeatureEnabled, WriteNode);
		}, FeatureSet.Dynadim.Enabled);
	}

	public override void HandleFeatureDataReceived(string featureName)
	{
		// The data tables are read with Rows[0] unchecked, so each branch assumes the script
		// returned at least one row; only NumberOfScenes is checked for null and emptiness.
		DataTable data = base.Script.GetData(featureName);
		if (featureName == FeatureSet.Dynadim.Enabled)
		{
			TempModel.FeatureEnabled = (bool)data.Rows[0][FeatureSet.Dynadim.Enabled];
		}
		else if (featureName == FeatureSet.Dynadim.MidnightLine)
		{
			TempModel.MidnightOffset.Value = data.Rows[0].Field<int>(FeatureSet.Dynadim.MidnightLine);
		}
		else if (featureName == FeatureSet.Dynadim.MinDimLevel)
		{
			TempModel.MinDimLevel.Value = data.Rows[0].Field<int>(FeatureSet.Dynadim.MinDimLevel);
		}
		else if (featureName == FeatureSet.Dynadim.Scenes)
		{
			// A renamed copy gives GetParameter and AreSceneValuesValid a table named Scenes
			// without altering the script's own table.
			DataTable dataTable = data.Copy();
			dataTable.TableName = FeatureSet.Dynadim.Scenes;
			TempModel.Schedule.Copy(GetParameter(dataTable));
			// Any row whose StepValid is false flags a recoverable read error; the table must
			// contain a StepValid column or the indexer throws.
			base.RecoverableErrorDetectedDuringRead = !AreSceneValuesValid(dataTable);
			// FillSceneList may clear the schedule just copied in if its order is not
			// chronological.
			FillSceneList();
			if (Model.TimeBasedType != DynadimTimeBased.DayLight)
			{
				TempModel.InitTimeBasedValue();
			}
			// The scene count arrives as a separate table after the scenes;
			// TempModel.NumberOfScenes keeps its old value when that table is null or empty.
			data = base.Script.GetData(FeatureSet.Dynadim.NumberOfScenes);
			if (data != null && data.Rows.Count > 0)
			{
				TempModel.NumberOfScenes = data.Rows[0].Field<int>(FeatureSet.Dynadim.NumberOfScenes);
			}
		}
		else if (featureName == FeatureSet.Dynadim.TimeBased)
		{
			TempModel.TimeBased.Value = data.Rows[0].Field<bool>(FeatureSet.Dynadim.TimeBased);
			TempModel.InitTimeBasedValue();
		}
		else if (featureName == FeatureSet.Dynadim.Override)
		{
			TempModel.OverrideEnabled.Value = data.Rows[0].Field<bool>(FeatureSet.Dynadim.Override);
		}
	}

	private void FillSceneList()
	{
		// Scenes are sorted by hour, then minute, and compared position by position with their
		// current order using DynadimScene.Equals. Example: 22:00 then 06:00 sorts to 06:00,
		// 22:00, so index 0 differs, CopiedFlag becomes true and the schedule is emptied. An empty
		// or already ordered list leaves the flag false.
		List<DynadimScene> schedule = TempModel.Schedule.Parameters.OrderBy((DynadimScene x) => x.Time.Value.Hour).ThenBy((DynadimScene x) => x.Time.Value.Minute)
			.ToList();
		List<DynadimScene> currentSceneList = TempModel.Schedule.Parameters.ToList();
		bool changed = false;
		for (int i = 0; i < schedule.Count; i++)
		{
			changed |= !schedule[i].Equals(currentSceneList[i]);
		}
		TempModel.CopiedFlag = changed;
		if (TempModel.CopiedFlag)
		{
			TempModel.Schedule.Parameters.Clear();
		}
	}

	private bool ConvertedDataValid(FeatureData data, int targetVersion)
	{
		IFeatureConversion featureConversion = new FeatureVersionConverter();
		// An impossible conversion reports an unsupported version; any exception from ConvertData
		// reports the data as not valid.
		if (featureConversion.ConversionPossible(data, targetVersion))
		{
			List<string> versionConversionMessages = new List<string>();
			try
			{
				// Crossing between version 5 and versions at or below 4 is refused in either
				// direction even when the converter reports it possible; for example, data version
				// 3 loaded into a version 5 model is rejected.
				if (data.FeatureVersion <= 4 && targetVersion == 5)
				{
					base.InvokeErrorMessage(string.Format(FeatureGenericStrings.Invalid_Feature_Data_Loaded, data.FeatureId), null);
					return false;
				}
				if (data.FeatureVersion == 5 && targetVersion <= 4)
				{
					base.InvokeErrorMessage(string.Format(FeatureGenericStrings.Invalid_Feature_Data_Loaded, data.FeatureId), null);
					return false;
				}
				featureConversion.ConvertData(data, targetVersion, versionConversionMessages);
				return true;
			}
			catch (Exception)
			{
				base.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId), null);
				return false;
			}
		}
		base.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_UnsupportedDataVersion, base.FeatureId, data.FeatureVersion), null);
		return false;
	}

	private bool IsEnabledDataValid(bool allow, FeatureData data, DynadimmerViewModelData tempModel)
	{
		// Passes without checking when Enabled loading is not requested or the model has no
		// Enabled setting.
		if (!allow)
		{
			return true;
		}
		if (!base.Model.HasEnabled)
		{
			return true;
		}
		if (!data.ItemData.ContainsKey(FeatureSet.Dynadim.Enabled))
		{
			base.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId), null);
			return false;
		}
		FeatureItemData featureItemData = data.ItemData[FeatureSet.Dynadim.Enabled];
		// The direct cast requires the Enabled column to hold a bool.
		tempModel.FeatureEnabled = (bool)featureItemData.FeatureData.Rows[0][FeatureSet.Dynadim.Enabled];
		return true;
	}

	private bool IsTimeBasedDataInvalid(FeatureData data, DynadimmerViewModelData tempModel)
	{
		// Reads the TimeBased and Scenes items without ContainsKey; IsFeatureDataIncomplete has
		// already ensured both exist.
		bool timeBased = (bool)data.ItemData[FeatureSet.Dynadim.TimeBased].FeatureData.Rows[0][FeatureSet.Dynadim.TimeBased];
		// Type None rejects true and Fixed rejects false; DayLight accepts either value.
		if ((timeBased && tempModel.TimeBasedType == DynadimTimeBased.None) || (!timeBased && tempModel.TimeBasedType == DynadimTimeBased.Fixed))
		{
			base.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId), null);
			return true;
		}
		// Example: with MaxNumberOfScenes 8, a file holding 9 scene rows is rejected.
		if (data.ItemData[FeatureSet.Dynadim.Scenes].FeatureData.Rows.Count > tempModel.MaxNumberOfScenes)
		{
			base.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId), null);
			return true;
		}
		return false;
	}

	private static bool IsFeatureDataIncomplete(FeatureData data)
	{
		// Returns false only when TimeBased, Scenes and MidnightLine are all present.
		if (data.ItemData.ContainsKey(FeatureSet.Dynadim.TimeBased))
		{
			if (data.ItemData.ContainsKey(FeatureSet.Dynadim.Scenes))
			{
				return !data.ItemData.ContainsKey(FeatureSet.Dynadim.MidnightLine);
			}
			return true;
		}
		return true;
	}

	private bool IsEnabledDataMissing(FeatureData data, DynadimmerViewModelData tempModel)
	{
		// A missing Enabled item counts only when the model has an Enabled setting;
		// IsOverrideDataMissing below follows the same rule for Override.
		if (!data.ItemData.ContainsKey(FeatureSet.Dynadim.Enabled))
		{
			return tempModel.HasEnabled;
		}
		return false;
	}

	private bool IsOverrideDataMissing(FeatureData data, DynadimmerViewModelData tempModel)
	{
		if (!data.ItemData.ContainsKey(FeatureSet.Dynadim.Override))
		{
			return tempModel.HasOverride;
		}
		return false;
	}

	private void AssignFromLoadedData(bool allow, FeatureData data, DynadimmerViewModelData tempModel)
	{
		if (!allow)
		{
			return;
		}
		FeatureItemData timeBasedData = data.ItemData[FeatureSet.Dynadim.TimeBased];
		tempModel.TimeBased.Value = (bool)timeBasedData.FeatureData.Rows[0][FeatureSet.Dynadim.TimeBased];
		ContainerParameter<DynadimScene> parameter = GetParameter(data.ItemData[FeatureSet.Dynadim.Scenes].FeatureData);
		tempModel.Schedule.Copy(parameter);
		FeatureItemData midnightLineData = data.ItemData[FeatureSet.Dynadim.MidnightLine];
		// The direct cast requires the MidnightLine column to hold an int.
		tempModel.MidnightOffset.Value = (int)midnightLineData.FeatureData.Rows[0][FeatureSet.Dynadim.MidnightLine];
		// Override is taken whenever present in the file, whether or not the model HasOverride.
		if (data.ItemData.ContainsKey(FeatureSet.Dynadim.Override))
		{
			FeatureItemData overrideEnabledData = data.ItemData[FeatureSet.Dynadim.Override];
			tempModel.OverrideEnabled.Value = (bool)overrideEnabledData.FeatureData.Rows[0][FeatureSet.Dynadim.Override];
		}
	}

	private void ModelOnDemoPowerLevelChanged(object sender, DemoEventArgs e)
	{
		// State is set to START before the node check, so it changes even when nothing gets
		// queued.
		base.State = CommLayerInterface.ReadWriteStatus.START;
		NetworkNode writeNode = base.WriteNode;
		if (writeNode != null && base.WriteNode.Type == ProtocolType.Dali)
		{
			((DynadimScriptBase)base.Script).QueueLightLevel((byte)Dali.LightLevelToArcPower(e.LightLevel), base.WriteNode);
		}
	}

	private DataTable GetResults(DynadimmerViewModelData model)
	{
		DataTable dataTable = new DataTable(FeatureSet.Dynadim.Scenes);
		dataTable.Columns.Add(FeatureSet.Dynadim.TimeH, typeof(int));
		dataTable.Columns.Add(FeatureSet.Dynadim.TimeM, typeof(int));
		dataTable.Columns.Add(FeatureSet.Dynadim.DimLevel, typeof(int));
		dataTable.Columns.Add(FeatureSet.Dynadim.FadeTimeS, typeof(int));
		// The CctPower column exists only for TwBased models, and GetParameter reads it under the
		// same condition.
		if (Model.TwBasedType == DynadimTwBased.TwBased)
		{
			dataTable.Columns.Add(FeatureSet.Dynadim.CctPower, typeof(int));
			foreach (DynadimScene parameter in model.Schedule.Parameters)
			{
				// A model value of -1 is stored as 5, and GetParameter maps 5 back to -1. The
				// assignment changes the model's own scene, so after saving it holds 5.
				if (parameter.CctPower.Value == -1)
				{
					parameter.CctPower.Value = 5;
				}
				dataTable.Rows.Add(parameter.Time.Value.Hour, parameter.Time.Value.Minute, parameter.DimLevel.Value, parameter.FadeTime.Value, parameter.CctPower.Value);
			}
		}
		else
		{
			foreach (DynadimScene parameter2 in model.Schedule.Parameters)
			{
				dataTable.Rows.Add(parameter2.Time.Value.Hour, parameter2.Time.Value.Minute, parameter2.DimLevel.Value, parameter2.FadeTime.Value);
			}
		}
		return dataTable;
	}

	private List<DynadimScriptScene> GetScenesScriptData(DynadimmerViewModelData model)
	{
		List<DynadimScriptScene> list = new List<DynadimScriptScene>();
		// The CCT constructor is used when any scene has a CctPower; every scene's CctPower.Value
		// is then read, with a trailing 0. No -1 to 5 mapping happens here.
		if (model.Schedule.Parameters.Any((DynadimScene p) => p.CctPower != null))
		{
			foreach (DynadimScene parameter in model.Schedule.Parameters)
			{
				list.Add(new DynadimScriptScene(parameter.FadeTime.Value, parameter.DimLevel.Value, parameter.Time.Value.Hour, parameter.Time.Value.Minute, parameter.CctPower.Value, 0));
			}
		}
		else
		{
			foreach (DynadimScene parameter2 in model.Schedule.Parameters)
			{
				list.Add(new DynadimScriptScene(parameter2.FadeTime.Value, parameter2.DimLevel.Value, parameter2.Time.Value.Hour, parameter2.Time.Value.Minute));
			}
		}
		return list;
	}

	private ContainerParameter<DynadimScene> GetParameter(DataTable data)
	{
		DynadimmerViewModelData dynadimmerViewModelData = (DynadimmerViewModelData)base.Model;
		// Cloning the model's Schedule keeps the container's settings while its scene list is
		// replaced by one built from the rows. The base Model, not TempModel, supplies TwBasedType
		// and HasExtendedFadeTime.
		ContainerParameter<DynadimScene> containerParameter = (ContainerParameter<DynadimScene>)dynadimmerViewModelData.Schedule.Clone();
		containerParameter.Parameters.Clear();
		foreach (DataRow row in data.Rows)
		{
			DynadimScene dynadimScene = new DynadimScene(dynadimmerViewModelData.TwBasedType, dynadimmerViewModelData.HasExtendedFadeTime);
			try
			{
				// Columns are read by literal names, which must match the table's column names.
				// Only hour and minute matter on the fixed date. An out-of-range hour such as 25
				// makes DateTime throw, and the scene falls back to 23:23.
				dynadimScene.Time.Value = new DateTime(2000, 1, 1, (int)row["TimeH"], (int)row["TimeM"], 0);
			}
			catch (Exception)
			{
				dynadimScene.Time.Value = new DateTime(2000, 1, 23, 23, 23, 0);
			}
			dynadimScene.DimLevel.Value = (int)row["DimLevel"];
			dynadimScene.FadeTime.Value = (int)row["FadeTimeS"];
			if (Model.TwBasedType == DynadimTwBased.TwBased)
			{
				dynadimScene.CctPower.Value = (int)row["CctPower"];
				// Table value 5 maps to -1, reversing the mapping in GetResults.
				if (dynadimScene.CctPower.Value == 5)
				{
					dynadimScene.CctPower.Value = -1;
				}
			}
			containerParameter.Parameters.Add(dynadimScene);
		}
		return containerParameter;
	}

	private bool AreSceneValuesValid(DataTable table)
	{
		bool valid = true;
		// Combines every row's StepValid with AND; an empty table counts as valid.
		foreach (DataRow row in table.Rows)
		{
			valid &= (bool)row["StepValid"];
		}
		return valid;
	}
}
