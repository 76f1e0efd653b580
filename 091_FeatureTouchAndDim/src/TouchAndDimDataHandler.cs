/*
 * Moves a touch-and-dim feature's settings between the view model, file data and a device script.
 * File data is a FeatureData whose items each hold a one-row, one-column DataTable keyed by item
 * name. GetFeatureData builds those tables, adding more items as FeatureVersion rises.
 * SetFeatureData checks and converts loaded data, then reads it into a validated clone of the
 * model. The Read and Write methods queue device operations through ExecuteReadWriteFunction, and
 * HandleFeatureDataReceived copies each reply into TempModel. The values 6 (brown-out) and 7
 * (power-on CCT) stand for UseLastKnownLevel in every direction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureTouchAndDim;
using Utility;
using DataRowExtensions = System.Data.DataRowExtensions;

internal class TouchAndDimDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public TouchAndDimDataHandler(TouchAndDimViewModel viewModel) : base(viewModel, FeatureSet.TouchAndDim)
    {
    }
    
    /// <summary>
    /// ModelData is the source for saving and writing; TempModelData is where device replies land
    /// in HandleFeatureDataReceived.
    /// </summary>
    private TouchAndDimViewModelData ModelData => (TouchAndDimViewModelData)base.Model;
    private TouchAndDimViewModelData TempModelData => (TouchAndDimViewModelData)base.TempModel;
    /// <summary>
    /// Declared with new, not override, so a call made through a FeatureDataHandlerBase reference
    /// runs the base member instead of this one.
    /// </summary>
    public new bool IsDataValidForSaving() => ModelData.IsValid;
    
    public new FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

    // An invalid model still yields a FeatureData, but with no items, after the error is shown.
    if(!ModelData.IsValid)
    {
      string htmlMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
      string strMessage = null;
      InvokeErrorMessage(htmlMessage, strMessage);
      return featureData;
    }

    // With allowSaving false the container is also returned empty, but without an error.
    if(allowSaving)
    {
      DataTable BrownOutLevelDataTable = new DataTable();
      DataColumn BrownOutLevelColumn = BrownOutLevelDataTable.Columns.Add(FeatureSet.TouchAndDim.BrownOutLevel, typeof(Int32));
      // With UseLastKnownLevel true the stored level is 6 whatever BrownOutLevel holds; with it
      // false and BrownOutLevel 3, the stored level is 3.
      BrownOutLevelDataTable.Rows.Add(ModelData.UseLastKnownLevel.Value ? 0x06 : ModelData.BrownOutLevel.Value);
      FeatureItemData BrownOutLevelData = new FeatureItemData()
      {
        ItemName = FeatureSet.TouchAndDim.BrownOutLevel,
        FeatureData = BrownOutLevelDataTable,
      };
      featureData.ItemData.Add(BrownOutLevelData.ItemName, BrownOutLevelData);
      // The nested gates give version 1 only BrownOutLevel. Version 2 adds IgnoreToggleLimits,
      // version 3 adds Enabled, and version 4 and above add PowerOnCCT and TWEnabled.
      if(ModelData.FeatureVersion > 1)
      {
        DataTable IgnoreToggleLimitsDataTable = new DataTable();
        DataColumn IgnoreToggleLimitsColumn = IgnoreToggleLimitsDataTable.Columns.Add(FeatureSet.TouchAndDim.IgnoreToggleLimits, typeof(Boolean));
        IgnoreToggleLimitsDataTable.Rows.Add(ModelData.IgnoreToggleLimits.Value);
        FeatureItemData IgnoreToggleLimitsData = new FeatureItemData()
        {
          ItemName = FeatureSet.TouchAndDim.IgnoreToggleLimits,
          FeatureData = IgnoreToggleLimitsDataTable,
        };
        featureData.ItemData.Add(IgnoreToggleLimitsData.ItemName, IgnoreToggleLimitsData);
        if(ModelData.FeatureVersion > 2)
        {
          DataTable EnabledDataTable = new DataTable();
          DataColumn EnabledColumn = EnabledDataTable.Columns.Add(FeatureSet.TouchAndDim.Enabled, typeof(Boolean));
          EnabledDataTable.Rows.Add(ModelData.FeatureEnabled);
          FeatureItemData EnabledData = new FeatureItemData()
          {
            ItemName = FeatureSet.TouchAndDim.Enabled,
            FeatureData = EnabledDataTable,
          };
          featureData.ItemData.Add(EnabledData.ItemName, EnabledData);

          if(ModelData.FeatureVersion > 3)
          {
            DataTable PowerOnCCTDataTable = new DataTable();
            DataColumn PowerOnCCTColumn = PowerOnCCTDataTable.Columns.Add(FeatureSet.TouchAndDim.PowerOnCCT, typeof(Int32));
            // Power-on CCT uses its own marker, 7, but follows the same UseLastKnownLevel flag as
            // the brown-out level.
            PowerOnCCTDataTable.Rows.Add(ModelData.UseLastKnownLevel.Value ? 0x07 : ModelData.PowerOnCCT.Value);

            FeatureItemData PowerOnCCTData = new FeatureItemData()
            {
              ItemName = FeatureSet.TouchAndDim.PowerOnCCT,
              FeatureData = PowerOnCCTDataTable,
            };
            featureData.ItemData.Add(PowerOnCCTData.ItemName, PowerOnCCTData);

            DataTable TWEnabledDataTable = new DataTable();
            DataColumn TWEnabledColumn = TWEnabledDataTable.Columns.Add(FeatureSet.TouchAndDim.TWEnabled, typeof(Boolean));
            TWEnabledDataTable.Rows.Add(ModelData.TouchAndDimTWEnabled.Value);

            FeatureItemData TWEnabledData = new FeatureItemData()
            {
              ItemName = FeatureSet.TouchAndDim.TWEnabled,
              FeatureData = TWEnabledDataTable,
            };
            featureData.ItemData.Add(TWEnabledData.ItemName, TWEnabledData);
          }
        }
      }
    }

        return featureData;
    }

    public new FeatureViewModel SetFeatureData(FeatureData data, Boolean allowLoadingEnabled, Boolean allowLoadingConfiguration)
    {
    // BrownOutLevel is required at every version; without it nothing is converted and null is
    // returned.
    if (!data.ItemData.ContainsKey(FeatureSet.TouchAndDim.BrownOutLevel))
    {
      string htmlMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
      string strMessage = null;
      InvokeErrorMessage(htmlMessage, strMessage);
      return null;
    }

    //convert data if necessary.
    int extractedVersion = data.FeatureVersion;
    int desiredVersion = Model.FeatureVersion; //desired version is this version. Anything older than the data to be saved is going to be converted
    // Data from a newer version than the model is refused only when it carries a TWEnabled item
    // set to true; false or absent lets conversion go ahead.
    if (extractedVersion > desiredVersion)
    {
      //check touch and dim tw enabled
      if (data.ItemData.ContainsKey(FeatureSet.TouchAndDim.TWEnabled))
      {
        DataTable TWEnabledDataTable = data.ItemData[FeatureSet.TouchAndDim.TWEnabled].FeatureData;
        // The cast assumes row 0 exists and holds a Boolean; any exception from it is not caught
        // here.
        Boolean TWEnabled = (Boolean)TWEnabledDataTable.Rows[0][FeatureSet.TouchAndDim.TWEnabled];
        if (TWEnabled == true)
        {
          InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
          return null;
        }
      }
    }

    // Asks the converter to bring the data to the model's version; failures have already shown
    // their error by the time null is returned.
    if (!ConvertingData(data, Model.FeatureVersion))
    {
      return null;
    }
    // Work on a clone, so every early null return leaves ModelData as it was.
    TouchAndDimViewModelData tempModelData = (TouchAndDimViewModelData)ModelData.Clone();
    // This overload only confirms that the items the model's version needs are present.
    if (!ConvertingData(data, tempModelData))
    {
      return null;
    }

    // Enabled exists only from version 3, and ConvertingData has already confirmed the item is
    // there.
    if (allowLoadingEnabled && tempModelData.FeatureVersion > 0x02)
    {
      DataTable featureEnabledDataTable = data.ItemData[FeatureSet.TouchAndDim.Enabled].FeatureData;
      tempModelData.FeatureEnabled =
        (Boolean)featureEnabledDataTable.Rows[0][FeatureSet.TouchAndDim.Enabled];
    }
    if (allowLoadingConfiguration)
    {
      DataTable brownOutLevelDataTable = data.ItemData[FeatureSet.TouchAndDim.BrownOutLevel].FeatureData;
      Int32 brownOutLevel = (Int32)(brownOutLevelDataTable.Rows[0][FeatureSet.TouchAndDim.BrownOutLevel]);
      // A loaded 6 keeps the BrownOutLevel copied from the model and sets UseLastKnownLevel. A
      // loaded 4 sets the level to 4 and clears the flag.
      switch (brownOutLevel)
      {
        case 0x06:
          break;
        default:
          tempModelData.BrownOutLevel.Value = brownOutLevel;
          break;
      }
      tempModelData.UseLastKnownLevel.Value = brownOutLevel == 0x06;

      // IgnoreToggleLimits was confirmed present for version 2 and above.
      if (tempModelData.FeatureVersion > 0x01)
      {
        DataTable ignoreToggleLimitsDataTable = data.ItemData[FeatureSet.TouchAndDim.IgnoreToggleLimits].FeatureData;
        Boolean ignoreToggleLimits = (Boolean)(ignoreToggleLimitsDataTable.Rows[0][FeatureSet.TouchAndDim.IgnoreToggleLimits]);
        tempModelData.IgnoreToggleLimits.Value = ignoreToggleLimits;
      }
      // TWEnabled and PowerOnCCT are looked up directly, so version 4+ data must contain both
      // items.
      if (tempModelData.FeatureVersion > 0x03)
      {
        DataTable TWEnabled = data.ItemData[FeatureSet.TouchAndDim.TWEnabled].FeatureData;
        tempModelData.TouchAndDimTWEnabled.Value = (Boolean)TWEnabled.Rows[0][FeatureSet.TouchAndDim.TWEnabled];

        DataTable powerOnCCTDataTable = data.ItemData[FeatureSet.TouchAndDim.PowerOnCCT].FeatureData;
        Int32 powerOnCCT = (Int32)(powerOnCCTDataTable.Rows[0][FeatureSet.TouchAndDim.PowerOnCCT]);
        // A loaded 7 leaves PowerOnCCT as cloned; UseLastKnownLevel is set only from the brown-out
        // value above.
        if (powerOnCCT != 0x07)
        {
          tempModelData.PowerOnCCT.Value = powerOnCCT;
        }
      }
    }
    //validate since the validation for each feature is not done in setter of features/enums due to dependence with other features
    tempModelData.Validate();

    return tempModelData;
    }

    public override void ReadEnabled()
    {
        // Enabled is queued only when Script is a TouchAndDimController; otherwise nothing is
        // read.
        TouchAndDimController script = base.Script as TouchAndDimController;
		if (script != null)
			ExecuteReadWriteFunction(() => script.QueueReadEnabled(ReadNode), FeatureSet.TouchAndDim.Enabled);
    }

    public override void ReadConfiguration()
    {
        {
            // The brown-out cast is unconditional, so Script must be a BrownOutFeatureBase when
            // the queued function runs.
            ExecuteReadWriteFunction(() => ((BrownOutFeatureBase)Script).ReadLevel(ReadNode), FeatureSet.TouchAndDim.BrownOutLevel);

            // Type tests decide which extra items the script supports. Reads are queued in the
            // order brown-out, toggle limits, touch, power-on.
            IgnoreToggleLimitsFeature touchAndDimScriptV2 = base.Script as IgnoreToggleLimitsFeature;
            if (touchAndDimScriptV2 != null)
            {
                ExecuteReadWriteFunction(() => touchAndDimScriptV2.RequestReadIgnoreToggleLimits(ReadNode), FeatureSet.TouchAndDim.IgnoreToggleLimits);
            }

            TouchAndDimFeature touchAndDimScriptV4 = base.Script as TouchAndDimFeature;
            if (touchAndDimScriptV4 != null)
            {
                ExecuteReadWriteFunction(() => touchAndDimScriptV4.QueueTouchRead(ReadNode), FeatureSet.TouchAndDim.TWEnabled);
                ExecuteReadWriteFunction(() => touchAndDimScriptV4.QueuePowerOnRead(ReadNode), FeatureSet.TouchAndDim.PowerOnCCT);
            }
        }
    }

    public override void WriteEnabled()
    {
        // As in ReadEnabled, nothing is queued unless Script is a TouchAndDimController.
        TouchAndDimController script = base.Script as TouchAndDimController;
		if (script != null)
		    ExecuteReadWriteFunction(() => script.QueueWriteEnabled(ModelData.FeatureEnabled, WriteNode), FeatureSet.TouchAndDim.Enabled);
    }

    public override void WriteConfiguration()
    {
        {
            BrownOutFeatureBase script = (BrownOutFeatureBase)base.Script;
            // Sends 6 instead of the level when UseLastKnownLevel is set, matching the value
            // GetFeatureData saves.
            ExecuteReadWriteFunction(() => script.WriteLevel((ModelData.UseLastKnownLevel.Value ? 6 : ModelData.BrownOutLevel.Value), WriteNode), FeatureSet.TouchAndDim.BrownOutLevel);

            IgnoreToggleLimitsFeature touchAndDimScriptV2 = base.Script as IgnoreToggleLimitsFeature;
            if (touchAndDimScriptV2 != null)
            {
                ExecuteReadWriteFunction(() => touchAndDimScriptV2.RequestWriteIgnoreToggleLimits(ModelData.IgnoreToggleLimits.Value, WriteNode), FeatureSet.TouchAndDim.IgnoreToggleLimits);
            }

            TouchAndDimFeature touchAndDimScriptV4 = base.Script as TouchAndDimFeature;
            if (touchAndDimScriptV4 != null)
            {
                ExecuteReadWriteFunction(() => touchAndDimScriptV4.QueueTouchWrite((ModelData.TouchAndDimTWEnabled.Value), WriteNode), FeatureSet.TouchAndDim.TWEnabled);
                // Sends 7 under the same flag, so both last-level markers are written together.
                ExecuteReadWriteFunction(() => touchAndDimScriptV4.QueuePowerOnWrite((ModelData.UseLastKnownLevel.Value ? 7 : ModelData.PowerOnCCT.Value), WriteNode), FeatureSet.TouchAndDim.PowerOnCCT);
            }
        }
    }

    /// <summary>
    /// Called with an item name once its data is available. It reads row 0 of Script.GetData for
    /// that name into TempModel, and names it does not know are ignored.
    /// </summary>
    public override void HandleFeatureDataReceived(String featureName)
    {
        if (featureName == FeatureSet.TouchAndDim.BrownOutLevel)
        {
            DataTable brownOutLevelDataTable = base.Script.GetData(featureName);
            Int32 brownOutLevel = DataRowExtensions.Field<Int32>(brownOutLevelDataTable.Rows[0], FeatureSet.TouchAndDim.BrownOutLevel);

            switch (brownOutLevel)
            {
                case 0x06:
                    //Use last
                    break;
                default:
                    TempModelData.BrownOutLevel.Value = brownOutLevel;
                    break;
            }

            // Decodes the brown-out level the same way SetFeatureData does: 6 sets the flag and
            // keeps the old level.
            TempModelData.UseLastKnownLevel.Value = brownOutLevel == 0x06;
        }
        else
    if (featureName == FeatureSet.TouchAndDim.IgnoreToggleLimits)
  {
    DataTable dt = base.Script.GetData(featureName);
    Boolean ignoreToggleLimits = DataRowExtensions.Field<Boolean>(dt.Rows[0], FeatureSet.TouchAndDim.IgnoreToggleLimits);
    TempModelData.IgnoreToggleLimits.Value = ignoreToggleLimits;
  }
  else if (featureName == FeatureSet.TouchAndDim.Enabled)
  {
    DataTable FeatureEnabledDataTable = base.Script.GetData(featureName);
    TempModelData.FeatureEnabled = DataRowExtensions.Field<Boolean>(FeatureEnabledDataTable.Rows[0], FeatureSet.TouchAndDim.Enabled);
  }
  else if (featureName == FeatureSet.TouchAndDim.PowerOnCCT)
  {
    DataTable powerOnCCTDataTable = base.Script.GetData(featureName);
    Int32 powerOnCCT = DataRowExtensions.Field<Int32>(powerOnCCTDataTable.Rows[0], FeatureSet.TouchAndDim.PowerOnCCT);
    // Unlike SetFeatureData, a received 7 is stored in PowerOnCCT as is.
    TempModelData.PowerOnCCT.Value = powerOnCCT;
  }
  else if (featureName == FeatureSet.TouchAndDim.TWEnabled)
  {
    DataTable TWEnabled = base.Script.GetData(featureName);
    TempModelData.TouchAndDimTWEnabled.Value = DataRowExtensions.Field<Boolean>(TWEnabled.Rows[0], FeatureSet.TouchAndDim.TWEnabled);
  }
    }

    /// <summary>
    /// Asks TouchAndDimConverter whether data can reach targetVersion, then converts it. An
    /// impossible conversion, or any exception during conversion, shows an error and returns false.
    /// </summary>
    private Boolean ConvertingData(FeatureData data, Int32 targetVersion)
{
  IFeatureConversion conversion = new TouchAndDimConverter();
  if(!conversion.ConversionPossible(data, targetVersion))
  {
    string htmlMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues,
      data.FeatureId, data.FeatureVersion);
    string strMessage = null;
    InvokeErrorMessage(htmlMessage, strMessage);
    return false;
  }

  List<string> warnings = new List<string>();
  try
  {
    conversion.ConvertData(data, targetVersion, warnings);
  }
  catch(Exception)
  {
    string htmlMessage = string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId);
    string strMessage = null;
    InvokeErrorMessage(htmlMessage, strMessage);
    return false;
  }
  return true;
}

/// <summary>
/// Checks the items each target version requires. Up to version 1 nothing more is needed; version 2
/// needs IgnoreToggleLimits; version 3 and above also need Enabled. For example, version 3 data
/// lacking Enabled shows an error and returns false.
/// </summary>
private Boolean ConvertingData(FeatureData data, TouchAndDimViewModelData tempModelData)
{
  Int32 targetVersion = tempModelData.FeatureVersion;
  if (targetVersion <= 0x01)
  {
    return true;
  }
  if(!data.ItemData.ContainsKey(FeatureSet.TouchAndDim.IgnoreToggleLimits))
  {
    string htmlMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
    string strMessage = null;
    InvokeErrorMessage(htmlMessage, strMessage);
    return false;
  }
  if (tempModelData.FeatureVersion <= 0x02)
  {
    return true;
  }
  if (!data.ItemData.ContainsKey(FeatureSet.TouchAndDim.Enabled))
  {
    InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
    return false;
  }
  return true;
}
}
