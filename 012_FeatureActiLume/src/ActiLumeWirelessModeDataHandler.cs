/*
 * Moves the wireless-mode settings between a view model, a table-based feature data format and a
 * device script. GetFeatureData turns Model into two named tables: one single-row table of general
 * values and one table with a row per group. SetFeatureData runs loaded data through
 * WirelessModeConverter and reads both tables into a validated clone of Model. ReadConfiguration
 * and WriteConfiguration pass action objects to ExecuteReadWriteFunction, general values first and
 * group values second. Tables delivered by the script through HandleFeatureDataReceived are loaded
 * into TempModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

internal class ActiLumeWirelessModeDataHandler : FeatureGenerics.DataHandler.FeatureDataHandlerBase, FeatureGenerics.DataHandler.IFileDataHandler
{
  /// <summary>
  /// Written in place of the prolong timer when ProlongTimeInfinite is set, and read back as
  /// infinite. A stored timer equal to this value therefore always loads as infinite with a timer
  /// of 0.
  /// </summary>
  private const int PROLONG_TIME_INFINITE_VALUE = 255;

  public ActiLumeWirelessModeDataHandler(FeatureActiLume.ViewModel.ActiLumeWirelessModeViewModel viewModel)
    : base(viewModel, Utility.FeatureSet.ActiLumeWirelessMode)
  {
  }

  /// <summary>
  /// Typed view of the base Model; the cast throws if Model holds any other type.
  /// </summary>
  private FeatureActiLume.ViewModel.ActiLumeWirelessModeViewModelData ModelData
  {
    get
    {
      return (FeatureActiLume.ViewModel.ActiLumeWirelessModeViewModelData) this.Model;
    }
  }

  /// <summary>
  /// Typed view of TempModel, the target for tables handed to HandleFeatureDataReceived.
  /// </summary>
  private FeatureActiLume.ViewModel.ActiLumeWirelessModeViewModelData TempModelData
  {
    get
    {
      return (FeatureActiLume.ViewModel.ActiLumeWirelessModeViewModelData) this.TempModel;
    }
  }

  public bool IsDataValidForSaving()
  {
    return this.Model.IsValid;
  }

  /// <summary>
  /// On an invalid model this reports an error and returns feature data that holds no items.
  /// </summary>
  public FeatureGenerics.DataHandler.FeatureData GetFeatureData(bool allowSaving)
  {
    FeatureGenerics.DataHandler.FeatureData featureData = new FeatureGenerics.DataHandler.FeatureData(this.FeatureId, this.Model.FeatureIdExtension, this.Model.FeatureVersion);
    if (!this.Model.IsValid)
    {
      this.InvokeErrorMessage(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_ViewModelIsInvalid, null);
      return featureData;
    }
    FeatureGenerics.DataHandler.FeatureItemData generalValues = new FeatureGenerics.DataHandler.FeatureItemData()
    {
      ItemName = Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues,
      FeatureData = new DataTable(Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues)
    };
    generalValues.FeatureData.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.HoldTimer, typeof (int));
    generalValues.FeatureData.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimer, typeof (int));
    generalValues.FeatureData.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimeBackgroundLevel, typeof (int));
    generalValues.FeatureData.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.LightStatusOnPowerUp, typeof (int));
    generalValues.FeatureData.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.CalibratedSetpoint, typeof (int));
    // The RetentionTime column exists only when the model has retention time, so the table has
    // either five or six columns.
    if (this.ModelData.HasRetentionTime)
    {
      generalValues.FeatureData.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.RetentionTime, typeof (int));
    }
    DataRowCollection rows = generalValues.FeatureData.Rows;
    // Sized for six values. When there is no retention column the array is cut to five below,
    // because DataRowCollection.Add throws when it gets more values than the table has columns.
    object[] generalRow = new object[6];
    generalRow[0] = this.ModelData.HoldTimer.Value;
    // Example: with ProlongTimeInfinite true the value is 255 whatever ProlongTimer holds; with it
    // false and ProlongTimer 30 the value is 30.
    generalRow[1] = !this.ModelData.ProlongTimeInfinite.Value ? this.ModelData.ProlongTimer.Value : PROLONG_TIME_INFINITE_VALUE;
    generalRow[2] = this.ModelData.ProlongTimeBackgroundLevel.Value;
    generalRow[3] = this.ModelData.LightStatus.Value;
    generalRow[4] = this.ModelData.CalibratedSetpoint.Value;
    if (this.ModelData.HasRetentionTime)
    {
      generalRow[5] = this.ModelData.RetentionTime.Value;
    }
    else
      generalRow = generalRow.Take<object>(5).ToArray<object>();
    rows.Add(generalRow);
    featureData.ItemData.Add(generalValues.ItemName, generalValues);
    FeatureGenerics.DataHandler.FeatureItemData groupValues = new FeatureGenerics.DataHandler.FeatureItemData()
    {
      ItemName = Utility.FeatureSet.ActiLumeWirelessMode.GroupValues,
      FeatureData = new DataTable()
    };
    groupValues.FeatureData.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.GroupOccupancyMode, typeof (int));
    // Adds one row per group in the order of Parameters, each holding only the occupancy mode.
    // LoadGroupValues maps rows back to groups by this position.
    using (List<FeatureActiLume.ViewModel.ActiLumeWirelessModeGroupData>.Enumerator enumerator = ModelData.GroupData.Parameters.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        FeatureActiLume.ViewModel.ActiLumeWirelessModeGroupData current = enumerator.Current;
        groupValues.FeatureData.Rows.Add(current.OccupancyMode.Value);
      }
    }
    featureData.ItemData.Add(groupValues.ItemName, groupValues);
    return featureData;
  }

  /// <summary>
  /// Loads into a clone, so Model itself is left unchanged. Returns null after reporting an error
  /// when conversion is not possible, when conversion throws, or when either table is missing.
  /// </summary>
  public FeatureGenerics.ViewModel.FeatureViewModel SetFeatureData(FeatureGenerics.DataHandler.FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
  {
    FeatureGenerics.DataHandler.FeatureItemData generalValues;
    FeatureGenerics.DataHandler.FeatureItemData groupValues;
    int featureVersion = this.Model.FeatureVersion;
    // The converter is asked to bring data to the model's FeatureVersion before any table is read.
    FeatureGenerics.Interfaces.IFeatureConversion featureConversion = new WirelessModeConverter();
    if (featureConversion.ConversionPossible(data, featureVersion))
    {
      try
      {
        List<string> report = new List<string>();
        featureConversion.ConvertData(data, featureVersion, report);
      }
      catch (Exception)
      {
        this.InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId), null);
        return null;
      }
    }
    else
    {
      this.InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, data.FeatureId, data.FeatureVersion), null);
      return null;
    }
    // Both tables are required; data with only one of them is rejected as a whole.
    if (!data.ItemData.ContainsKey(Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues) || !data.ItemData.ContainsKey(Utility.FeatureSet.ActiLumeWirelessMode.GroupValues))
    {
      this.InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId), null);
      return null;
    }
    FeatureActiLume.ViewModel.ActiLumeWirelessModeViewModelData clone = (FeatureActiLume.ViewModel.ActiLumeWirelessModeViewModelData) this.Model.Clone();
    generalValues = data.ItemData[Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues];
    this.LoadGeneralValues(generalValues.FeatureData, clone);
    groupValues = data.ItemData[Utility.FeatureSet.ActiLumeWirelessMode.GroupValues];
    this.LoadGroupValues(groupValues.FeatureData, clone);
    // Validate runs after both loads, so it checks the complete set of values on the clone.
    clone.Validate();
    return clone;
  }

  /// <summary>
  /// Each action is run through ExecuteReadWriteFunction under its table name, general values
  /// before group values, using the model's Mode and ReadNode.
  /// </summary>
  public override void ReadConfiguration()
  {
    var implClass = new ActiLumeWirelessModeDataHandler.ReadActions();
    implClass.Owner = this;
    implClass.modeScript = (ActiLumeWirelessModeScript) this.Script;
    this.ExecuteReadWriteFunction(new Action(implClass.ReadGeneralValues), Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues);
    this.ExecuteReadWriteFunction(new Action(implClass.ReadGroupValues), Utility.FeatureSet.ActiLumeWirelessMode.GroupValues);
  }

  /// <summary>
  /// Mirrors ReadConfiguration, but targets WriteNode and sends payloads built from Model.
  /// </summary>
  public override void WriteConfiguration()
  {
    var implClass = new ActiLumeWirelessModeDataHandler.WriteActions();
    implClass.Owner = this;
    implClass.modeScript = (ActiLumeWirelessModeScript) this.Script;
    this.ExecuteReadWriteFunction(new Action(implClass.WriteGeneralValues), Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues);
    this.ExecuteReadWriteFunction(new Action(implClass.WriteGroupValues), Utility.FeatureSet.ActiLumeWirelessMode.GroupValues);
  }

  /// <summary>
  /// Dispatches on the table name; a name that matches neither table is ignored.
  /// </summary>
  public override void HandleFeatureDataReceived(string featureName)
  {
    DataTable data = this.Script.GetData(featureName);
    if (featureName == Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues)
    {
      this.LoadGeneralValues(data, this.TempModelData);
    }
    else
    {
      if (!(featureName == Utility.FeatureSet.ActiLumeWirelessMode.GroupValues))
        return;
      this.LoadGroupValues(data, this.TempModelData);
    }
  }

  /// <summary>
  /// Reads only the first row. Field&lt;int&gt; throws if a column is missing or holds DBNull, so
  /// every expected column must carry an int.
  /// </summary>
  private void LoadGeneralValues(
    DataTable data,
    FeatureActiLume.ViewModel.ActiLumeWirelessModeViewModelData model)
  {
    model.HoldTimer.Value = data.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.HoldTimer);
    int prolongTimer = data.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimer);
    // Example: a stored 255 sets ProlongTimer to 0 and ProlongTimeInfinite to true; a stored 40
    // sets ProlongTimer to 40 and clears the flag.
    if (prolongTimer == PROLONG_TIME_INFINITE_VALUE)
    {
      model.ProlongTimer.Value = 0;
      model.ProlongTimeInfinite.Value = true;
    }
    else
    {
      model.ProlongTimer.Value = prolongTimer;
      model.ProlongTimeInfinite.Value = false;
    }
    model.ProlongTimeBackgroundLevel.Value = data.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimeBackgroundLevel);
    model.LightStatus.Value = data.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.LightStatusOnPowerUp);
    model.CalibratedSetpoint.Value = data.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.CalibratedSetpoint);
    // The retention column is read only when the target model has retention time, matching the
    // condition under which GetFeatureData writes it.
    if (!model.HasRetentionTime)
      return;
    model.RetentionTime.Value = data.Rows[0].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.RetentionTime);
  }

  /// <summary>
  /// Builds the general-values payload for the script, using the same 255 marker for infinite
  /// prolong time as GetFeatureData.
  /// </summary>
  private FeatureActiLume.Scripts.ActiLumeWirelessModeGeneralData CreateGeneralData()
  {
    FeatureActiLume.Scripts.ActiLumeWirelessModeGeneralData generalData = new FeatureActiLume.Scripts.ActiLumeWirelessModeGeneralData() { HoldTimer = this.ModelData.HoldTimer.Value };
    generalData.ProlongTimer = this.ModelData.ProlongTimeInfinite.Value ? PROLONG_TIME_INFINITE_VALUE : this.ModelData.ProlongTimer.Value;
    generalData.BackgroundLevel = this.ModelData.ProlongTimeBackgroundLevel.Value;
    generalData.LightStatus = this.ModelData.LightStatus.Value;
    generalData.CalibratedSetpoint = this.ModelData.CalibratedSetpoint.Value;
    // RetentionTime is set only when the model has retention time; otherwise it keeps its default.
    if (this.ModelData.HasRetentionTime)
      generalData.RetentionTime = this.ModelData.RetentionTime.Value;
    return generalData;
  }

  /// <summary>
  /// Builds the group payload for the script, one entry per model group.
  /// </summary>
  private List<FeatureActiLume.Scripts.ActiLumeWirelessModeGroupData> CreateGroupData()
  {
    List<FeatureActiLume.Scripts.ActiLumeWirelessModeGroupData> occupancyModeDataList = new List<FeatureActiLume.Scripts.ActiLumeWirelessModeGroupData>();
    using (List<FeatureActiLume.ViewModel.ActiLumeWirelessModeGroupData>.Enumerator enumerator = ModelData.GroupData.Parameters.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        FeatureActiLume.ViewModel.ActiLumeWirelessModeGroupData current = enumerator.Current;
        FeatureActiLume.Scripts.ActiLumeWirelessModeGroupData modeGroupData = new FeatureActiLume.Scripts.ActiLumeWirelessModeGroupData();
        // The occupancy mode value is passed on as is, one entry per group in list
        // order.
        modeGroupData.OccupancyMode = current.OccupancyMode.Value;
        occupancyModeDataList.Add(modeGroupData);
      }
    }
    return occupancyModeDataList;
  }

  /// <summary>
  /// Maps rows to groups by position, so row i sets the occupancy mode of group i. With fewer rows
  /// than groups, the later groups keep their values. With more rows than groups, the list indexer
  /// throws ArgumentOutOfRangeException.
  /// </summary>
  private void LoadGroupValues(
    DataTable groupData,
    FeatureActiLume.ViewModel.ActiLumeWirelessModeViewModelData model)
  {
    for (int index = 0; index < groupData.Rows.Count; ++index)
    {
      FeatureGenerics.ViewModel.Parameter<int> occupancyMode = model.GroupData.Parameters[index].OccupancyMode;
      occupancyMode.Value = groupData.Rows[index].Field<int>(Utility.FeatureSet.ActiLumeWirelessMode.GroupOccupancyMode);
    }
  }

  /// <summary>
  /// Carries the script and the owning handler, so the read steps can be passed as plain Action
  /// delegates.
  /// </summary>
  private sealed class ReadActions
  {
    public ActiLumeWirelessModeScript modeScript;
    public ActiLumeWirelessModeDataHandler Owner;

    public ReadActions()
    {
    }

    /// <summary>
    /// Queues a mode settings call for the model's Mode against the owner's ReadNode.
    /// </summary>
    internal void ReadGeneralValues()
    {
      this.modeScript.QueueModeSettingsWrite(this.Owner.ModelData.Mode, this.Owner.ReadNode);
    }

    /// <summary>
    /// Queues a mode channel call for the model's Mode against the owner's ReadNode.
    /// </summary>
    internal void ReadGroupValues()
    {
      this.modeScript.QueueModeChannelWrite(this.Owner.ModelData.Mode, this.Owner.ReadNode);
    }
  }

  /// <summary>
  /// Carries the script and the owning handler, so the write steps can be passed as plain Action
  /// delegates.
  /// </summary>
  private sealed class WriteActions
  {
    public ActiLumeWirelessModeScript modeScript;
    public ActiLumeWirelessModeDataHandler Owner;

    public WriteActions()
    {
    }

    /// <summary>
    /// The payload is built when this action runs, so it reflects Model at that moment.
    /// </summary>
    internal void WriteGeneralValues()
    {
      this.modeScript.QueueGeneralSettingsWrite(this.Owner.CreateGeneralData(), this.Owner.ModelData.Mode, this.Owner.WriteNode);
    }

    /// <summary>
    /// Sends one entry per group in Parameters order, built at run time like the general payload.
    /// </summary>
    internal void WriteGroupValues()
    {
      this.modeScript.QueueGroupSettingsWrite(this.Owner.CreateGroupData(), this.Owner.ModelData.Mode, this.Owner.WriteNode);
    }
  }
}
