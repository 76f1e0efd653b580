/*
 * Moves MTP indoor feature settings between a view model, DataTable-based FeatureData for saving
 * and loading, and a device script for reading and writing nodes. GetFeatureData builds a Values
 * table, plus an optional LED light engine table, from Model. SetFeatureData converts loaded data
 * to the current feature version and fills a clone of Model. The Read and Write methods wrap
 * script calls in ExecuteReadWriteFunction, each tagged with a feature name.
 * HandleFeatureDataReceived takes one of those same names and copies the script's data for it into
 * TempModel.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureData = FeatureGenerics.DataHandler.FeatureData;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureMtpIndoor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

internal class MtpIndoorDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
	/// <summary>
	/// Typed view of the base Model; the cast throws InvalidCastException if Model does not hold an
	/// MTPIndoorViewModelData.
	/// </summary>
	private MTPIndoorViewModelData featureModel
	{
		get
		{
			return (MTPIndoorViewModelData)Model;
		}
	}

	/// <summary>
	/// Same cast for TempModel, which HandleFeatureDataReceived fills with values returned by the
	/// script.
	/// </summary>
	private MTPIndoorViewModelData tempFeatureModel
	{
		get
		{
			return (MTPIndoorViewModelData)TempModel;
		}
	}

	public MtpIndoorDataHandler(MTPIndoorViewModel model, IFeatures featureset) : base(model, featureset)
	{
	}

	public bool IsDataValidForSaving()
	{
		return base.Model.IsValid;
	}

	/// <summary>
	/// Always returns a FeatureData carrying the id, extension and version, but item tables are
	/// added only when the model is valid and allowSaving is true. An invalid model raises an error
	/// message and yields the empty container rather than throwing.
	/// </summary>
	public FeatureData GetFeatureData(bool allowSaving)
	{
		FeatureItemData value = default(FeatureItemData);
		FeatureData featureData = new FeatureData(base.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);
		if (!base.Model.IsValid)
		{
			string message = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, base.FeatureId);
			base.InvokeErrorMessage(message);
		}
		else if (allowSaving)
		{
			DataTable valuesTable = GetFeatureData();
			value = new FeatureItemData
			{
				ItemName = FeatureSet.MtpIndoor.Values,
				FeatureData = valuesTable
			};
			featureData.ItemData.Add(value.ItemName, value);
			// The LED table is a separate item with one bool column and one row, so data saved
			// without LED light engines simply lacks that key; SetFeatureData checks for the key
			// before reading it.
			if (featureModel.HasLedLightEngines)
			{
				DataTable dataTable = new DataTable(FeatureSet.MtpIndoor.LedLightEnginesEnabled);
				value = new FeatureItemData();
				value.ItemName = FeatureSet.MtpIndoor.LedLightEnginesEnabled;
				dataTable.Columns.Add(FeatureSet.MtpIndoor.LedLightEnginesEnabled, typeof(bool));
				value.FeatureData = dataTable;
				dataTable.Rows.Add(featureModel.LightEnginesEnabled.Value);
				featureData.ItemData.Add(value.ItemName, value);
			}
		}
		return featureData;
	}

	/// <summary>
	/// Returns a new, validated view model built from a clone of Model, or null when conversion is
	/// impossible, conversion throws, or no Values item exists. With allowLoadingConfiguration
	/// false, the clone is validated and returned with Model's values.
	/// </summary>
	public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
	{
		int featureVersion = base.Model.FeatureVersion;
		IFeatureConversion featureConversion = new LedFeatureConverter();
		if (!featureConversion.ConversionPossible(data, featureVersion))
		{
			base.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, data.FeatureId, data.FeatureVersion));
			return null;
		}
		List<string> list = new List<string>();
		try
		{
			// Any exception from conversion is reported as invalid loaded data and null is
			// returned, so a failed conversion never reaches the clone.
			featureConversion.ConvertData(data, featureVersion, list);
		}
		catch (Exception)
		{
			base.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId));
			return null;
		}
		if (data.ItemData.ContainsKey(FeatureSet.MtpIndoor.Values))
		{
			// Working on a clone means a failed cast or missing column below leaves Model itself
			// unchanged.
			MTPIndoorViewModelData mtpIndoorViewModelData = (MTPIndoorViewModelData)Model.Clone();
			if (allowLoadingConfiguration)
			{
				FeatureItemData featureItemData = data.ItemData[FeatureSet.MtpIndoor.Values];
				DataTable featureData = featureItemData.FeatureData;
				// Enabled is read only when the model supports it and the table has the column,
				// matching GetFeatureData, which writes it only when HasEnabled is set.
				if (mtpIndoorViewModelData.HasEnabled && featureData.Columns.Contains("Enabled"))
				{
					mtpIndoorViewModelData.FeatureEnabled = (bool)featureData.Rows[0]["Enabled"];
				}
				MtpIndoorResistance mtpIndoorResistance = ReadResistance(featureData);
				// The index is looked up in the live Model's resistance list, not in the clone's.
				mtpIndoorViewModelData.SelectedResistanceIndex.Value = featureModel.AvailableResistances.IndexOf(mtpIndoorResistance);
				if (mtpIndoorViewModelData.HasLedLightEngines && data.ItemData.ContainsKey(FeatureSet.MtpIndoor.LedLightEnginesEnabled))
				{
					featureItemData = data.ItemData[FeatureSet.MtpIndoor.LedLightEnginesEnabled];
					mtpIndoorViewModelData.LightEnginesEnabled.Value = (bool)featureItemData.FeatureData.Rows[0][FeatureSet.MtpIndoor.LedLightEnginesEnabled];
				}
				mtpIndoorViewModelData.BetaValue.Value = (int)featureData.Rows[0]["BetaValue"];
				mtpIndoorViewModelData.ResistanceValue.Value = (int)featureData.Rows[0]["Resistance"];
				// For the base feature id, resistance is mapped onto the schedule first, and then
				// DimLevel, RStartDim, RStopDim and RTurnOff are assigned from the file. Any
				// schedule values the mapping set for those fields are therefore replaced by the
				// stored ones.
				if (base.FeatureId == FeatureSet.MtpIndoor.FeatureId)
				{
					MtpIndoorResistanceMapper.ApplyResistanceToSchedule(mtpIndoorViewModelData.Schedule, MtpIndoorResistanceMapper.BuildResistanceFromModel(mtpIndoorViewModelData));
				}
				mtpIndoorViewModelData.Schedule.DimLevel.Value = (int)featureData.Rows[0]["DimLevel"];
				mtpIndoorViewModelData.Schedule.RStartDim.Value = (int)featureData.Rows[0]["RStartDim"];
				mtpIndoorViewModelData.Schedule.RStopDim.Value = (int)featureData.Rows[0]["RStopDim"];
				// Without a turn-off point, the base feature copies RStopDim into RTurnOff; for
				// example, RStopDim 40 gives RTurnOff 40. Other feature ids keep the clone's
				// RTurnOff.
				if (mtpIndoorViewModelData.HasTurnOffPoint.Value)
				{
					mtpIndoorViewModelData.Schedule.RTurnOff.Value = (int)featureData.Rows[0]["RTurnOff"];
				}
				else if (base.FeatureId == FeatureSet.MtpIndoor.FeatureId)
				{
					mtpIndoorViewModelData.Schedule.RTurnOff.Value = (int)featureData.Rows[0]["RStopDim"];
				}
			}
			// Validate runs even when nothing was loaded, so the returned clone's validity state
			// is always refreshed.
			mtpIndoorViewModelData.Validate();
			return mtpIndoorViewModelData;
		}
		return null;
	}

	/// <summary>
	/// Only a script that implements EnabledFeature can read the enabled flag; for other scripts
	/// nothing is requested.
	/// </summary>
	public override void ReadEnabled()
	{
		EnabledFeature mtpScriptV3 = base.Script as EnabledFeature;
		if (mtpScriptV3 != null)
		{
			ExecuteReadWriteFunction(delegate
			{
				mtpScriptV3.ReadEnabled(base.ReadNode);
			}, FeatureSet.MtpIndoor.Enabled);
		}
	}

	/// <summary>
	/// Reads are requested in this order: NTC setting, resistance, temperature values, dim level.
	/// The first two run only when the script offers them. The hard cast throws
	/// InvalidCastException if Script is not an MtpIndoorScript.
	/// </summary>
	public override void ReadConfiguration()
	{
		MtpIndoorScript mtpScript = (MtpIndoorScript)base.Script;
		NtcSettingsController mtpScriptV4 = mtpScript as NtcSettingsController;
		if (mtpScriptV4 != null)
		{
			ExecuteReadWriteFunction(delegate
			{
				mtpScriptV4.RequestRefresh(base.ReadNode);
			}, FeatureSet.MtpIndoor.SelectedNtcSetting);
		}
		ResistanceFeature mtpScriptV2 = mtpScript as ResistanceFeature;
		if (mtpScriptV2 != null)
		{
			ExecuteReadWriteFunction(delegate
			{
				mtpScriptV2.ReadResistance(base.ReadNode);
			}, FeatureSet.MtpIndoor.Resistance);
		}
		ExecuteReadWriteFunction(delegate
		{
			mtpScript.ReadTempValuesForNode(base.ReadNode);
		}, FeatureSet.MtpIndoor.TempValues);
		ExecuteReadWriteFunction(delegate
		{
			mtpScript.ReadDimLevelForNode(base.ReadNode);
		}, FeatureSet.MtpIndoor.DimLevel);
	}

	public override void WriteEnabled()
	{
		EnabledFeature mtpScriptV3 = base.Script as EnabledFeature;
		if (mtpScriptV3 != null)
		{
			ExecuteReadWriteFunction(delegate
			{
				mtpScriptV3.WriteEnabled(featureModel.FeatureEnabled, base.WriteNode);
			}, FeatureSet.MtpIndoor.Enabled);
		}
	}

	/// <summary>
	/// The schedule values are copied into locals before the delegates are built. Each delegate
	/// therefore uses the values the model held when WriteConfiguration ran.
	/// </summary>
	public override void WriteConfiguration()
	{
		MtpIndoorScript mtpScript = (MtpIndoorScript)base.Script;
		int dimStart = featureModel.Schedule.RStartDim.Value;
		int dimStop = featureModel.Schedule.RStopDim.Value;
		int switchOff = featureModel.Schedule.RTurnOff.Value;
		int dimLevel = featureModel.Schedule.DimLevel.Value;
		// With a turn-off point, start, stop and switch-off are written together; otherwise only
		// the dim range is sent and RTurnOff is not written.
		if (featureModel.HasTurnOffPoint.Value)
		{
			ExecuteReadWriteFunction(delegate
			{
				mtpScript.ValidateAndQueueDimRangeSwitch(dimStart, dimStop, switchOff, base.WriteNode);
			}, FeatureSet.MtpIndoor.TempValues);
		}
		else
		{
			ExecuteReadWriteFunction(delegate
			{
				mtpScript.ValidateAndQueueDimRange(dimStart, dimStop, base.WriteNode);
			}, FeatureSet.MtpIndoor.TempValues);
		}
		ExecuteReadWriteFunction(delegate
		{
			mtpScript.ValidateAndQueueDimLevel(dimLevel, base.WriteNode);
		}, FeatureSet.MtpIndoor.DimLevel);
		ResistanceFeature mtpScriptV2 = base.Script as ResistanceFeature;
		if (mtpScriptV2 != null)
		{
			int resistance = featureModel.ResistanceValue.Value;
			int betaValue = featureModel.BetaValue.Value;
			ExecuteReadWriteFunction(delegate
			{
				mtpScriptV2.WriteResistance(resistance, betaValue, base.WriteNode);
			}, FeatureSet.MtpIndoor.Resistance);
		}
		NtcSettingsController mtpScriptV4 = mtpScript as NtcSettingsController;
		if (mtpScriptV4 != null)
		{
			List<MtpIndoorResistance> availableResistances = featureModel.AvailableResistances;
			// An index equal to or above Count throws here before the NTC setting is requested.
			// This includes the Count value that SetViewModelBasedOnSelectedNtcSetting assigns for
			// an unmatched option.
			if (featureModel.SelectedResistanceIndex.Value >= availableResistances.Count)
			{
				throw new ArgumentOutOfRangeException(Strings.ResourceText31);
			}
			MTPIndoorViewModelData.NtcOptions option = availableResistances[featureModel.SelectedResistanceIndex.Value].Name;
			// LED light engines take precedence: when they are enabled, LedLightEnignes is sent
			// regardless of the selected resistance.
			NtcSetting selectedsetting = ConvertNtcOptionToSelectedNtcSetting(option, featureModel.LightEnginesEnabled.Value);
			ExecuteReadWriteFunction(delegate
			{
				mtpScriptV4.ApplyNtcSetting(selectedsetting, base.WriteNode);
			}, FeatureSet.MtpIndoor.SelectedNtcSetting);
		}
	}

	/// <summary>
	/// Each branch reads row 0 of the script's table for featureName and writes it into TempModel;
	/// a name matching no branch copies nothing. HasTurnOffPoint is taken from Model, not from
	/// TempModel.
	/// </summary>
	public override void HandleFeatureDataReceived(string featureName)
	{
		DataTable data = base.Script.GetData(featureName);
		if (featureName == FeatureSet.MtpIndoor.TempValues)
		{
			tempFeatureModel.Schedule.RStartDim.Value = (int)data.Rows[0]["RStartDim"];
			tempFeatureModel.Schedule.RStopDim.Value = (int)data.Rows[0]["RStopDim"];
			if (featureModel.HasTurnOffPoint.Value)
			{
				tempFeatureModel.Schedule.RTurnOff.Value = (int)data.Rows[0]["RTurnOff"];
			}
			else
			{
				if (base.FeatureId == FeatureSet.MtpIndoor.FeatureId)
				{
					tempFeatureModel.Schedule.RTurnOff.Value = (int)data.Rows[0]["RStopDim"];
				}
			}
		}
		else
		{
			if (featureName == FeatureSet.MtpIndoor.DimLevel)
			{
				tempFeatureModel.Schedule.DimLevel.Value = (int)data.Rows[0]["DimLevel"];
			}
			else
			{
				if (featureName == FeatureSet.MtpIndoor.Resistance)
				{
					tempFeatureModel.ResistanceValue.Value = (int)data.Rows[0]["Resistance"];
					tempFeatureModel.BetaValue.Value = (int)data.Rows[0]["BetaValue"];
					if (base.FeatureId == FeatureSet.MtpIndoor.FeatureId)
					{
						// For the base feature id, a newly received resistance is rebuilt from
						// TempModel and mapped onto its schedule, as SetFeatureData does for
						// loaded data.
						MtpIndoorResistanceMapper.ApplyResistanceToSchedule(tempFeatureModel.Schedule, MtpIndoorResistanceMapper.BuildResistanceFromModel(tempFeatureModel));
					}
				}
				else
				{
					if (featureName == FeatureSet.MtpIndoor.Enabled)
					{
						tempFeatureModel.FeatureEnabled = (bool)data.Rows[0][FeatureSet.MtpIndoor.Enabled];
					}
					else
					{
						if (featureName == FeatureSet.MtpIndoor.SelectedNtcSetting)
						{
							// Unboxing requires the cell to hold a boxed NtcSetting or its
							// underlying integer type; any other type throws InvalidCastException.
							NtcSetting selectedNtcSetting = (NtcSetting)data.Rows[0][FeatureSet.MtpIndoor.SelectedNtcSetting];
							SetViewModelBasedOnSelectedNtcSetting(selectedNtcSetting, tempFeatureModel);
							if (base.FeatureId == FeatureSet.MtpIndoor.FeatureId)
							{
								MtpIndoorResistanceMapper.ApplyResistanceToSchedule(tempFeatureModel.Schedule, MtpIndoorResistanceMapper.BuildResistanceFromModel(tempFeatureModel));
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Column order must match the value order built in AddModelRow(), because rows are added positionally;
	/// Enabled is included in both only when HasEnabled is set.
	/// </summary>
	private DataTable GetFeatureData()
	{
		DataTable dataTable = new DataTable();
		dataTable.Columns.Add("DimLevel", typeof(int));
		dataTable.Columns.Add("RStartDim", typeof(int));
		dataTable.Columns.Add("RStopDim", typeof(int));
		dataTable.Columns.Add("RTurnOff", typeof(int));
		dataTable.Columns.Add("Resistance", typeof(int));
		dataTable.Columns.Add("BetaValue", typeof(int));
		if (base.Model.HasEnabled)
		{
			dataTable.Columns.Add("Enabled", typeof(bool));
		}
		dataTable.Columns.Add("NtcOption", typeof(string));
		AddModelRow(dataTable);
		return dataTable;
	}

	/// <summary>
	/// Values follow the same positional order as GetFeatureData's columns. When
	/// LightEnginesEnabled is true, the RTurnOff slot takes a ConstantTable value instead of the
	/// schedule's RTurnOff.
	/// </summary>
	private void AddModelRow(DataTable table)
	{
		bool value = featureModel.LightEnginesEnabled.Value;
		List<object> list = new List<object>
		{
			featureModel.Schedule.DimLevel.Value,
			featureModel.Schedule.RStartDim.Value,
			featureModel.Schedule.RStopDim.Value,
			value ? ConstantTable.tb(8) : featureModel.Schedule.RTurnOff.Value,
			featureModel.ResistanceValue.Value,
			featureModel.BetaValue.Value
		};
		if (base.Model.HasEnabled)
		{
			list.Add(featureModel.FeatureEnabled);
		}
		// The option is stored as its enum name text, which ReadResistance parses back with
		// Enum.Parse.
		list.Add(featureModel.SelectedOptionName.ToString());
		table.Rows.Add(list.ToArray());
	}

	/// <summary>
	/// Falls back to the Custom entry, with an error message, when the stored text names no
	/// NtcOptions member or no available resistance has that name. If both fail, two messages are
	/// raised. SingleOrDefault throws InvalidOperationException if two entries share the name.
	/// </summary>
	private MtpIndoorResistance ReadResistance(DataTable table)
	{
		MTPIndoorViewModelData.NtcOptions option;
		try
		{
			option = (MTPIndoorViewModelData.NtcOptions)Enum.Parse(typeof(MTPIndoorViewModelData.NtcOptions), (string)table.Rows[0]["NtcOption"]);
		}
		catch (ArgumentException)
		{
			base.InvokeErrorMessage(Strings.ResourceText01);
			option = MTPIndoorViewModelData.NtcOptions.Custom;
		}
		MtpIndoorResistance item = featureModel.AvailableResistances.SingleOrDefault((MtpIndoorResistance x) => x.Name == option);
		if (item == null)
		{
			base.InvokeErrorMessage(Strings.ResourceText01);
			item = featureModel.AvailableResistances.SingleOrDefault((MtpIndoorResistance x) => x.Name == MTPIndoorViewModelData.NtcOptions.Custom);
		}
		return item;
	}

	/// <summary>
	/// An enabled LED light engine short-circuits the switch. Otherwise Custom and Ntc1 to Ntc4 map
	/// one to one, and any other option throws.
	/// </summary>
	private NtcSetting ConvertNtcOptionToSelectedNtcSetting(MTPIndoorViewModelData.NtcOptions selectedOption, bool ledLightEnginesEnabled)
	{
		if (ledLightEnginesEnabled)
		{
			return NtcSetting.LedLightEnignes;
		}
		switch (selectedOption)
		{
		case MTPIndoorViewModelData.NtcOptions.Custom:
			return NtcSetting.Custom;
		case MTPIndoorViewModelData.NtcOptions.Ntc1:
			return NtcSetting.Ntc1;
		case MTPIndoorViewModelData.NtcOptions.Ntc2:
			return NtcSetting.Ntc2;
		case MTPIndoorViewModelData.NtcOptions.Ntc3:
			return NtcSetting.Ntc3;
		case MTPIndoorViewModelData.NtcOptions.Ntc4:
			return NtcSetting.Ntc4;
		default:
			throw new ArgumentOutOfRangeException(Strings.ResourceText09);
		}
	}

	/// <summary>
	/// Reverse mapping of the script's setting onto a model. LedLightEnignes only sets
	/// LightEnginesEnabled and leaves the selected index as it was. Unknown is treated as Custom.
	/// </summary>
	private void SetViewModelBasedOnSelectedNtcSetting(NtcSetting selectedSetting, MTPIndoorViewModelData model)
	{
		MTPIndoorViewModelData.NtcOptions selectedOption;
		switch (selectedSetting)
		{
		case NtcSetting.Ntc1:
			selectedOption = MTPIndoorViewModelData.NtcOptions.Ntc1;
			break;
		case NtcSetting.Ntc2:
			selectedOption = MTPIndoorViewModelData.NtcOptions.Ntc2;
			break;
		case NtcSetting.Ntc3:
			selectedOption = MTPIndoorViewModelData.NtcOptions.Ntc3;
			break;
		case NtcSetting.Ntc4:
			selectedOption = MTPIndoorViewModelData.NtcOptions.Ntc4;
			break;
		case NtcSetting.LedLightEnignes:
			model.LightEnginesEnabled.Value = true;
			return;
		case NtcSetting.Custom:
		case NtcSetting.Unknown:
			selectedOption = MTPIndoorViewModelData.NtcOptions.Custom;
			break;
		default:
			throw new ArgumentOutOfRangeException(Strings.ResourceText09);
		}
		model.LightEnginesEnabled.Value = false;
		// The option is searched in Model's list, but when it is missing the index becomes the
		// target model's count, one past its last entry.
		MtpIndoorResistance item = featureModel.AvailableResistances.SingleOrDefault((MtpIndoorResistance x) => x.Name == selectedOption);
		model.SelectedResistanceIndex.Value = ((item != null) ? featureModel.AvailableResistances.IndexOf(item) : model.AvailableResistances.Count);
	}
}
