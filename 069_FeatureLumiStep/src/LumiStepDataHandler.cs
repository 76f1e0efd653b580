using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureLumiStep;
using Utility;
using System;
using System.Data;

/// <summary>
/// This class has the methods for saving and loading the configuration of lumi step feature data to a file.
/// </summary>
/// <seealso cref="FeatureGenerics.DataHandler.FeatureDataHandlerBase" />
/// <seealso cref="FeatureGenerics.DataHandler.IFileDataHandler" />
internal class LumiStepDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    #region Constructor
    /// <summary>
    /// Instantiate LumiStepDataHandler
    /// </summary>
    /// <param name="model"></param>
    public LumiStepDataHandler(FeatureViewModel model) : base(model, FeatureSet.LumiStep)
    {

    }
    #endregion

    #region Properties
    /// <summary>Real model</summary>
    private LumiStepViewModelData RealModel => (LumiStepViewModelData)this.Model;

    /// <summary>Temporary model</summary>
    private LumiStepViewModelData TemporaryModel => (LumiStepViewModelData)base.TempModel;
    #endregion

    #region Methods
    /// <summary>
    /// Checks whether the data can be saved
    /// </summary>
    /// <returns>true if data is ok, false if there is error in contents of view model</returns>
    public bool IsDataValidForSaving()
    {
        // Saving is refused whenever the view model reports itself invalid; this handler adds no
        // further checks.
        return this.Model.IsValid;
    }

    /// <summary>
    /// Get current feature data for the feature
    /// </summary>
    /// <param name="allowSaving"></param>
    /// <returns></returns>
    public FeatureGenerics.DataHandler.FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData featureData = new FeatureData(this.FeatureId, this.Model.FeatureIdExtension, this.Model.FeatureVersion);
        // An invalid model still gives back a FeatureData carrying id, extension and version but
        // no items, after the error is shown.
        if (!this.Model.IsValid)
        {
            // Read Feature Values - something went wrong
            string caption = String.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId);
            string message = null;
            this.InvokeErrorMessage(caption, message);
            return featureData;
        }

        // When saving is not allowed the result is the same empty shell, with no error shown.
        if (!allowSaving)
        {
            return featureData;
        }

        // The enabled item is written only for models that have an enabled state; SetFeatureData
        // asks for it only from those models.
        if (this.Model.HasEnabled)
        {
            FeatureItemData item = new FeatureItemData();
            DataTable data = new DataTable(FeatureSet.LumiStep.Enabled);
            item.ItemName = FeatureSet.LumiStep.Enabled;
            data.Columns.Add(FeatureSet.LumiStep.Enabled, typeof(Boolean));
            data.Rows.Add(this.Model.FeatureEnabled);

            item.FeatureData = data;
            featureData.ItemData.Add(item.ItemName, item);
        }

        {
            FeatureItemData item = new FeatureItemData();
            DataTable data = new DataTable(FeatureSet.LumiStep.DimPeriod);
            item.ItemName = FeatureSet.LumiStep.DimPeriod;
            data.Columns.Add(FeatureSet.LumiStep.DimPeriod, typeof(Int32));
            // Dim period and dim level are always saved, each as a one-row, one-column Int32 table
            // named after the item.
            data.Rows.Add(this.RealModel.DimPeriod.Value);

            item.FeatureData = data;
            featureData.ItemData.Add(item.ItemName, item);
        }

        {
            FeatureItemData item = new FeatureItemData();
            DataTable data = new DataTable(FeatureSet.LumiStep.DimLevel);
            item.ItemName = FeatureSet.LumiStep.DimLevel;
            data.Columns.Add(FeatureSet.LumiStep.DimLevel, typeof(Int32));
            data.Rows.Add(this.RealModel.DimLevel.Value);

            item.FeatureData = data;
            featureData.ItemData.Add(item.ItemName, item);
        }

        return featureData;
    }

    /// <summary>
    /// Sets feature view model data from a data table based on the data id.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="allowLoadingEnabled"></param>
    /// <param name="allowLoadingConfiguration"></param>
    /// <returns></returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // All items must be present (the enabled item only for a model with an enabled state), even
        // when a flag below skips loading them; otherwise an error is shown and null is returned,
        // leaving the current model unchanged.
        if (!((!this.Model.HasEnabled || data.ItemData.ContainsKey(FeatureSet.LumiStep.Enabled)) &&
              data.ItemData.ContainsKey(FeatureSet.LumiStep.DimPeriod) &&
              data.ItemData.ContainsKey(FeatureSet.LumiStep.DimLevel)))
        {
            // Something is wrong
            string caption = String.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, this.FeatureId);
            string message = null;
            this.InvokeErrorMessage(caption, message);
            return null;
        }

        // Values go into a clone, so the live model changes only if the caller takes the returned
        // copy.
        LumiStepViewModelData model = (LumiStepViewModelData) this.Model.Clone();
        if (this.Model.HasEnabled && allowLoadingEnabled)
        {
            DataTable table = data.ItemData[FeatureSet.LumiStep.Enabled].FeatureData;
            // The cast picks the overload that reads only the enabled column.
            this.SetViewModelValue(table, (FeatureViewModel)model);
        }

        if (allowLoadingConfiguration)
        {
            {
                DataTable table = data.ItemData[FeatureSet.LumiStep.DimPeriod].FeatureData;
                // Only the first row is read; a missing row or a non-Int32 cell throws instead of
                // going through the error path.
                model.DimPeriod.Value = (int) table.Rows[0][FeatureSet.LumiStep.DimPeriod];
            }
            {
                DataTable table = data.ItemData[FeatureSet.LumiStep.DimLevel].FeatureData;
                model.DimLevel.Value = (int)table.Rows[0][FeatureSet.LumiStep.DimLevel];
            }
        }

        // Validation runs after any load, including when both flags are false.
        model.Validate();
        return model;
    }

    /// <summary>
    /// Temporarily reads the ‘enabled’ state of this device
    /// </summary>
    public override void ReadEnabled()
    {
        // Devices without an enabled state skip the read entirely and no request is sent.
        if (!this.Model.HasEnabled)
        {
            return;
        }

        // A script of any other class makes this cast throw, so this handler needs the V1 script.
        DynadimScenesFeature lumiStepScriptV1 = (DynadimScenesFeature)this.Script;
        this.ExecuteReadWriteFunction(
            () => lumiStepScriptV1.ApplyEnabledSettings(this.ReadNode),
            FeatureSet.LumiStep.Enabled);

    }

    /// <summary>
    /// Temporarily reads the configuration 
    /// </summary>
    public override void ReadConfiguration()
    {
        DynadimScenesFeature lumiStepScriptV1 = (DynadimScenesFeature)this.Script;
        this.ExecuteReadWriteFunction(
            () => lumiStepScriptV1.ApplyScenesSettings(this.ReadNode),
            FeatureSet.LumiStep.Scenes);
    }

    /// <summary>
    /// Temporarily writes the 'enabled' state for this device.
    /// </summary>
    public override void WriteEnabled()
    {
        if (!this.Model.HasEnabled)
        {
            return;
        }

        DynadimScenesFeature lumiStepScriptV1 = (DynadimScenesFeature)this.Script;
        this.ExecuteReadWriteFunction(
            () => lumiStepScriptV1.ApplyEnabledStateSettings(this.RealModel.FeatureEnabled, this.WriteNode),
            FeatureSet.LumiStep.Enabled);
    }
    /// <summary>
    /// Temporarily writes the configuration 
    /// </summary>
    public override void WriteConfiguration()
    {
        DynadimScenesFeature lumiStepScriptV1 = (DynadimScenesFeature)this.Script;
        this.ExecuteReadWriteFunction(
            () => lumiStepScriptV1.ApplyDimScenes(this.RealModel.DimPeriod.Value, this.RealModel.DimLevel.Value, this.WriteNode),
            FeatureSet.LumiStep.Scenes);
    }

    #region Data Received from device
    /// <summary>
    /// Handles the data receive from device event of the lumi step script and call the read function.
    /// </summary>
    /// <param name="featureName">Name of the feature.</param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // Device data goes into the temporary model, not the real one, matching the temporary read
        // methods.
        DataTable data = this.Script.GetData(featureName);

        if (featureName == FeatureSet.LumiStep.Enabled)
        {
            // The cast selects the overload that touches only the enabled column.
            this.SetViewModelValue(data, (FeatureViewModel)this.TemporaryModel);
            return;
        }

        if (featureName == FeatureSet.LumiStep.Scenes)
        {
            this.SetViewModelValue(data, this.TemporaryModel);
        }
    }

    /// <summary>
    /// Sets the enabled state of the view model from the data
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="model">The model.</param>
    private void SetViewModelValue(DataTable data, FeatureViewModel model)
    {

        if (data.Columns.Contains(FeatureSet.LumiStep.Enabled))
        {
            // The enabled state is taken only when there is exactly one row; otherwise the model
            // keeps its current value.
            if (data.Rows.Count == 1)
                model.FeatureEnabled = (bool)data.Rows[0][FeatureSet.LumiStep.Enabled];
        }
    }

    /// <summary>
    /// Fills dim period and dim level from the first row and reports whether that read had a
    /// recoverable error.
    /// </summary>
    private void SetViewModelValue(DataTable data, LumiStepViewModelData model)
    {

        bool res = true;
        if (data.Rows.Count > 0)
        {
            model.DimPeriod.Value = (int) data.Rows[0][FeatureSet.LumiStep.DimPeriod];
            model.DimLevel.Value = (int)data.Rows[0][FeatureSet.LumiStep.DimLevel];
            // The IoState column flags a recoverable error for this read; false sets the flag
            // below.
            res = (bool)data.Rows[0][AlarmNodeDefaultData.IoState];
        }
        else
        {
            // An empty reply resets both values to 0 and is not treated as an error, since res
            // stays true.
            model.DimPeriod.Value = 0;
            model.DimLevel.Value = 0;
        }

        this.RecoverableErrorDetectedDuringRead = res == false;
    }
    #endregion Data Received from device
    #endregion
}
