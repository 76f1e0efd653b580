/*
 * Moves the AmpDim feature's settings (an enabled flag and four integer values) between the view
 * model, file-style FeatureData tables and the device script. GetFeatureData and SetFeatureData
 * convert between the model and DataTables keyed by FeatureSet.AmpDim names. The Read methods only
 * ask the script to refresh; the values that come back arrive through HandleFeatureDataReceived,
 * which fills TempModel rather than Model. The Write methods copy the current Model values into
 * locals and hand them to the script through ExecuteReadWriteFunction.
 */
using System;
using System.Data;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureAmpDim
{
  internal class AmpDimDataHandler : FeatureDataHandlerBase, IFileDataHandler
  {
    public AmpDimDataHandler(AmpDimViewModel model)
      : base(model, FeatureSet.AmpDim)
    {
    }

    /// <summary>
    /// Casts the base Model; this throws InvalidCastException if the model is not an
    /// AmpDimViewModelData.
    /// </summary>
    private AmpDimViewModelData ModelData
    {
      get
      {
        return (AmpDimViewModelData) this.Model;
      }
    }

    /// <summary>
    /// Holds values read from the script; HandleFeatureDataReceived writes here, not into Model.
    /// </summary>
    private AmpDimViewModelData TempModelData
    {
      get
      {
        return (AmpDimViewModelData) this.TempModel;
      }
    }

    public bool IsDataValidForSaving()
    {
      return this.Model.IsValid;
    }

    /// <summary>
    /// An invalid model, or allowSaving false, yields a FeatureData with no items rather than null,
    /// so callers must check its contents.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
      FeatureItemData featureItemData1 = new FeatureItemData();
      FeatureItemData featureItemData2 = new FeatureItemData();
      FeatureData featureData = new FeatureData(this.FeatureId, this.Model.FeatureIdExtension, this.Model.FeatureVersion);
      if (!this.ModelData.IsValid)
      {
        this.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId), null);
        return featureData;
      }
      if (allowSaving)
      {
        if (this.Model.HasEnabled)
        {
          // The table and its only column share the Enabled name, and the table holds one row with
          // the current flag.
          DataTable table = new DataTable(FeatureSet.AmpDim.Enabled);
          table.Columns.Add(FeatureSet.AmpDim.Enabled, typeof (bool));
          table.Rows.Add(this.Model.FeatureEnabled);
          featureItemData2.ItemName = FeatureSet.AmpDim.Enabled;
          featureItemData2.FeatureData = table;
          featureData.ItemData.Add(featureItemData2.ItemName, featureItemData2);
        }
        DataTable table1 = new DataTable(FeatureSet.AmpDim.Values);
        table1.Columns.Add(FeatureSet.AmpDim.StopLevel, typeof (int));
        table1.Columns.Add(FeatureSet.AmpDim.StopVoltage, typeof (int));
        table1.Columns.Add(FeatureSet.AmpDim.StartLevel, typeof (int));
        table1.Columns.Add(FeatureSet.AmpDim.StartVoltage, typeof (int));
        // Values must follow the column order added above: stop level, stop voltage, start level,
        // start voltage.
        table1.Rows.Add(this.ModelData.Values.StopLevel.Value, this.ModelData.Values.StopVoltage.Value, this.ModelData.Values.StartLevel.Value, this.ModelData.Values.StartVoltage.Value);
        featureItemData1.ItemName = FeatureSet.AmpDim.Values;
        featureItemData1.FeatureData = table1;
        featureData.ItemData.Add(featureItemData1.ItemName, featureItemData1);
      }
      return featureData;
    }

    /// <summary>
    /// Returns null only when the Values item is missing; otherwise it returns a validated clone of
    /// the model with the allowed parts loaded.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
      if (!data.ItemData.ContainsKey(FeatureSet.AmpDim.Values))
      {
        this.InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, this.FeatureId), null);
        return null;
      }
      // Works on a clone so Model stays unchanged; the caller decides whether to adopt the
      // returned copy.
      AmpDimViewModelData ampDimViewModelData = (AmpDimViewModelData) this.Model.Clone();
      // The flag is taken only when loading is allowed, the model supports it, and the table has
      // exactly one row; otherwise the clone keeps the current value.
      if (allowLoadingEnabled && this.Model.HasEnabled && (data.ItemData.ContainsKey(FeatureSet.AmpDim.Enabled) && data.ItemData[FeatureSet.AmpDim.Enabled].FeatureData.Rows.Count == 1))
        ampDimViewModelData.FeatureEnabled = (bool) data.ItemData[FeatureSet.AmpDim.Enabled].FeatureData.Rows[0][FeatureSet.AmpDim.Enabled];
      if (allowLoadingConfiguration)
      {
        FeatureItemData featureItemData = data.ItemData[FeatureSet.AmpDim.Values];
        // A table with zero rows or several rows is skipped silently and the clone keeps its
        // current values; a column that is not int makes the cast throw.
        if (featureItemData.FeatureData.Rows.Count == 1)
        {
          int stopLevel = (int) featureItemData.FeatureData.Rows[0][FeatureSet.AmpDim.StopLevel];
          int stopVoltage = (int) featureItemData.FeatureData.Rows[0][FeatureSet.AmpDim.StopVoltage];
          int startLevel = (int) featureItemData.FeatureData.Rows[0][FeatureSet.AmpDim.StartLevel];
          int startVoltage = (int) featureItemData.FeatureData.Rows[0][FeatureSet.AmpDim.StartVoltage];
          ampDimViewModelData.Values.StopLevel.Value = stopLevel;
          ampDimViewModelData.Values.StopVoltage.Value = stopVoltage;
          ampDimViewModelData.Values.StartLevel.Value = startLevel;
          ampDimViewModelData.Values.StartVoltage.Value = startVoltage;
        }
      }
      // Validation runs even when nothing was loaded, so the returned model's validity is always
      // recomputed.
      ampDimViewModelData.Validate();
      return ampDimViewModelData;
    }

    public override void ReadEnabled()
    {
      // A model without an enabled flag skips the read entirely; ReadConfiguration has no such
      // guard.
      if (!this.Model.HasEnabled)
        return;
      AmpDimFeature ampdimScript = (AmpDimFeature) this.Script;
      this.ExecuteReadWriteFunction(new Action(() => ampdimScript.RefreshEnabled(this.ReadNode)), FeatureSet.AmpDim.Enabled);
    }

    public override void ReadConfiguration()
    {
      AmpDimFeature ampdimScript = (AmpDimFeature) this.Script;
      this.ExecuteReadWriteFunction(new Action(() => ampdimScript.RefreshValues(this.ReadNode)), FeatureSet.AmpDim.Values);
    }

    public override void WriteEnabled()
    {
      if (!this.Model.HasEnabled)
        return;
      AmpDimFeature ampdimScript = (AmpDimFeature) this.Script;
      bool enabled = this.Model.FeatureEnabled;
      // The flag is read before the lambda is built, so the action passes the value held at this
      // call even if Model changes before it runs.
      this.ExecuteReadWriteFunction(new Action(() => ampdimScript.SetEnabled(enabled, this.WriteNode)), FeatureSet.AmpDim.Enabled);
    }

    public override void WriteConfiguration()
    {
      AmpDimFeature ampdimScript = (AmpDimFeature) this.Script;
      int stopLevel = this.ModelData.Values.StopLevel.Value;
      int startLevel = this.ModelData.Values.StartLevel.Value;
      int stopvoltage = this.ModelData.Values.StopVoltage.Value;
      int startVoltage = this.ModelData.Values.StartVoltage.Value;
      // SetValues takes start voltage, stop voltage, start level, stop level, which is a different
      // order from the saved table's columns.
      this.ExecuteReadWriteFunction(new Action(() => ampdimScript.SetValues(startVoltage, stopvoltage, startLevel, stopLevel, this.WriteNode)), FeatureSet.AmpDim.Values);
    }

    /// <summary>
    /// Only the Enabled and Values names are handled; other names return without effect. Only row 0
    /// is read, so an empty table throws.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
      DataTable data = this.Script.GetData(featureName);
      if (featureName == FeatureSet.AmpDim.Enabled)
      {
        this.TempModelData.FeatureEnabled = (bool) data.Rows[0][FeatureSet.AmpDim.Enabled];
      }
      else
      {
        if (!(featureName == FeatureSet.AmpDim.Values))
          return;
        int stopLevel = (int) data.Rows[0][FeatureSet.AmpDim.StopLevel];
        int stopVoltage = (int) data.Rows[0][FeatureSet.AmpDim.StopVoltage];
        int startLevel = (int) data.Rows[0][FeatureSet.AmpDim.StartLevel];
        int startVoltage = (int) data.Rows[0][FeatureSet.AmpDim.StartVoltage];
        this.TempModelData.Values.StopLevel.Value = stopLevel;
        this.TempModelData.Values.StopVoltage.Value = stopVoltage;
        this.TempModelData.Values.StartLevel.Value = startLevel;
        this.TempModelData.Values.StartVoltage.Value = startVoltage;
      }
    }
  }
}
