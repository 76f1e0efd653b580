using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureStepDimming;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

/// <summary>
/// Defines Step Dimming data handler.
/// </summary>
internal class StepDimmingDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Initializes a new instance of the <see cref="StepDimmingDataHandler"/> class.
    /// </summary>
    /// <param name="viewModel">The view model of the feature.</param>
    public StepDimmingDataHandler(FeatureViewModel viewModel)
        : base(viewModel, FeatureSet.StepDimming)
    {
    }

    /// <summary>
    /// Gets the model.
    /// </summary>
    private StepDimmingViewModelData StepDimmingModel
    {
        get { return (StepDimmingViewModelData)base.Model; }
    }

    /// <summary>
    /// Gets the temp model.
    /// </summary>
    private StepDimmingViewModelData StepDimmingTempModel
    {
        get { return (StepDimmingViewModelData)base.TempModel; }
    }

    /// <summary>
    /// Check whether the data of the feature view model is valid for saving or not.
    /// </summary>
    /// <returns>Whether the data of the feature view model is valid for saving or not.</returns>
    public bool IsDataValidForSaving()
    {
        return this.Model.IsValid;
    }

    /// <summary>
    /// Set feature data in view model.
    /// </summary>
    /// <param name="data">The data that was set in the view model.</param>
    /// <param name="allowLoadingEnabled">Should load enabled item or not.</param>
    /// <param name="allowLoadingConfiguration">Should load configuration item or not.</param>
    /// <returns>View model with set data.</returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Every key read below must be present, because the dictionary indexer throws on a missing
        // key; with any key absent the load is refused as a whole, an error is raised and null is
        // returned instead of a half-filled model.
        if (!HasModelInputPropertiesAllInData(data, this.Model.HasEnabled))
        {
            string errorMessage = string.Format(
                FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues,
                this.FeatureId);
            this.InvokeErrorMessage(errorMessage, null);
            return null;
        }

        // Work on a clone so the current model stays untouched if a cast or lookup below throws;
        // the caller receives the new model and decides whether to adopt it.
        var model = (StepDimmingViewModelData)this.StepDimmingModel.Clone();
        if (allowLoadingEnabled)
        {
            if (this.Model.HasEnabled)
            {
                FeatureItemData itemData = data.ItemData[FeatureSet.StepDimming.Enabled];
                model.FeatureEnabled = (bool)itemData.FeatureData.Rows[0][FeatureSet.StepDimming.Enabled];
            }
        }

        if (allowLoadingConfiguration)
        {
            // Events stay suspended while the four values are set together, so listeners never see
            // a mix of old and new levels; ResumeEvents must run before Validate or the validation
            // result may not be published.
            model.SuspendEvents();
            FeatureItemData item;

            item = data.ItemData[FeatureSet.StepDimming.Mode];
            // The cell is unboxed straight to byte, so the stored column must be of type byte
            // exactly; an int or other numeric type throws InvalidCastException. Only the first
            // row of each table is read.
            model.Mode.Value = (byte)item.FeatureData.Rows[0][FeatureSet.StepDimming.Mode];

            item = data.ItemData[FeatureSet.StepDimming.BiLevelActiveDimLevel];
            model.BiLevelActiveDimLevel.Value = (byte)item.FeatureData.Rows[0][FeatureSet.StepDimming.BiLevelActiveDimLevel];

            item = data.ItemData[FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel];
            model.TriLevelLine1ActiveDimLevel.Value = (byte)item.FeatureData.Rows[0][FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel];

            item = data.ItemData[FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel];
            model.TriLevelLine2ActiveDimLevel.Value = (byte)item.FeatureData.Rows[0][FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel];

            model.ResumeEvents();
        }

        // Validation runs even when neither flag is set, so the returned clone always carries a
        // fresh validity state.
        model.Validate();

        return model;
    }

    /// <summary>
    /// Gets feature data from the view model.
    /// </summary>
    /// <param name="allowSaving">Allows saving or not.</param>
    /// <returns>Saved feature data.</returns>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData featureData = new FeatureData(FeatureId, this.Model.FeatureIdExtension, this.Model.FeatureVersion);
        // Invalid data is never saved: the caller still gets a FeatureData with its id, extension
        // and version, but with no items, which a later load rejects in
        // HasModelInputPropertiesAllInData.
        if (!StepDimmingModel.IsValid)
        {
            string errorMessage = string.Format(
                FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid,
                this.FeatureId);
            this.InvokeErrorMessage(errorMessage, null);
            return featureData;
        }

        // With allowSaving false the result holds only the header, which is the same empty shape
        // returned for invalid data.
        if (allowSaving)
        {
            if (this.Model.HasEnabled)
            {
                // Feature Enabled
                DataTable table = new DataTable(FeatureSet.StepDimming.Enabled);
                table.Columns.Add(FeatureSet.StepDimming.Enabled, typeof(bool));
                table.Rows.Add(this.StepDimmingModel.FeatureEnabled);
                FeatureItemData enabledItemData = new FeatureItemData() { ItemName = FeatureSet.StepDimming.Enabled, FeatureData = table };
                featureData.ItemData.Add(enabledItemData.ItemName, enabledItemData);
            }

            // Mode
            {
                DataTable table = new DataTable(FeatureSet.StepDimming.Mode);
                // Columns are typed byte to match the direct byte unboxing in SetFeatureData.
                table.Columns.Add(FeatureSet.StepDimming.Mode, typeof(byte));
                table.Rows.Add(this.StepDimmingModel.Mode.Value);
                FeatureItemData itemData = new FeatureItemData() { ItemName = FeatureSet.StepDimming.Mode, FeatureData = table };
                featureData.ItemData.Add(itemData.ItemName, itemData);
            }

            // Bi Level Active Dim Level
            {
                DataTable table = new DataTable(FeatureSet.StepDimming.BiLevelActiveDimLevel);
                table.Columns.Add(FeatureSet.StepDimming.BiLevelActiveDimLevel, typeof(byte));
                table.Rows.Add(this.StepDimmingModel.BiLevelActiveDimLevel.Value);
                FeatureItemData itemData = new FeatureItemData() { ItemName = FeatureSet.StepDimming.BiLevelActiveDimLevel, FeatureData = table };
                featureData.ItemData.Add(itemData.ItemName, itemData);
            }

            // Tri Level Line 1 Active Dim Level
            {
                DataTable table = new DataTable(FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel);
                table.Columns.Add(FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel, typeof(byte));
                table.Rows.Add(this.StepDimmingModel.TriLevelLine1ActiveDimLevel.Value);
                FeatureItemData itemData = new FeatureItemData() { ItemName = FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel, FeatureData = table };
                featureData.ItemData.Add(itemData.ItemName, itemData);
            }

            // Tri Level Line 2 Active Dim Level
            {
                DataTable table = new DataTable(FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel);
                table.Columns.Add(FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel, typeof(byte));
                table.Rows.Add(this.StepDimmingModel.TriLevelLine2ActiveDimLevel.Value);
                FeatureItemData itemData = new FeatureItemData() { ItemName = FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel, FeatureData = table };
                featureData.ItemData.Add(itemData.ItemName, itemData);
            }
        }

        return featureData;
    }

    /// <summary>
    /// Handles the event when feature data is received through remote port.
    /// </summary>
    /// <param name="featureName">The feature name whose data is received.</param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // The combined Values notification refreshes the whole temporary model; an Enabled-only
        // notification refreshes only the enabled state.
        if (featureName == FeatureSet.StepDimming.Enabled && this.Model.HasEnabled)
        {
            DataTable table = this.Script.GetData(FeatureSet.StepDimming.Enabled);
            this.StepDimmingTempModel.FeatureEnabled = table.Rows[0].Field<bool>(FeatureSet.StepDimming.Enabled);
        }

        if (featureName == FeatureSet.StepDimming.Values)
        {
            if (this.Model.HasEnabled)
            {
                DataTable table = this.Script.GetData(FeatureSet.StepDimming.Enabled);
                // Received values go to the temporary model, not the live one, so device data does
                // not overwrite the editor's values by itself. Field<bool> throws if the first
                // cell is DBNull.
                this.StepDimmingTempModel.FeatureEnabled = table.Rows[0].Field<bool>(FeatureSet.StepDimming.Enabled);
            }

            {
                DataTable table = this.Script.GetData(FeatureSet.StepDimming.Mode);
                this.StepDimmingTempModel.Mode.Value = table.Rows[0].Field<byte>(FeatureSet.StepDimming.Mode);
            }

            {
                DataTable table = this.Script.GetData(FeatureSet.StepDimming.BiLevelActiveDimLevel);
                this.StepDimmingTempModel.BiLevelActiveDimLevel.Value = table.Rows[0].Field<byte>(FeatureSet.StepDimming.BiLevelActiveDimLevel);
            }

            {
                DataTable table = this.Script.GetData(FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel);
                this.StepDimmingTempModel.TriLevelLine1ActiveDimLevel.Value = table.Rows[0].Field<byte>(FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel);
            }

            {
                DataTable table = this.Script.GetData(FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel);
                this.StepDimmingTempModel.TriLevelLine2ActiveDimLevel.Value = table.Rows[0].Field<byte>(FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel);
            }
        }
    }

    /// <summary>
    /// Reads the enabled state from the GCU through the script.
    /// </summary>
    public override void ReadEnabled()
    {
        if (this.Model.HasEnabled)
        {
            var script = (StepDimmingScript)this.Script;
            // A read is only attempted when the model exposes an enabled flag; otherwise this call
            // does nothing.
            this.ExecuteReadWriteFunction(() => script.ReadEnabled(this.ReadNode), FeatureSet.StepDimming.Enabled);
        }
    }

    /// <summary>
    /// Writes the enabled state to the GCU through the script.
    /// </summary>
    public override void WriteEnabled()
    {
        if (this.Model.HasEnabled)
        {
            var script = (StepDimmingScript)this.Script;
            this.ExecuteReadWriteFunction(() => script.WriteEnabled(this.Model.FeatureEnabled, this.WriteNode), FeatureSet.StepDimming.Enabled);
        }
    }

    /// <summary>
    /// Reads the step dimming configuration from the GCU through the script.
    /// </summary>
    public override void ReadConfiguration()
    {
        var script = (StepDimmingScript)this.Script;
        // The read result is reported under Values, the name HandleFeatureDataReceived
        // uses for the full configuration.
        this.ExecuteReadWriteFunction(() => script.ReadDimLevels(this.ReadNode), FeatureSet.StepDimming.Values);
    }

    /// <summary>
    /// Writes the step dimming configuration to the GCU through the script.
    /// </summary>
    public override void WriteConfiguration()
    {
        // Keys are the same item names used in the saved file, so the device script and the file
        // share one naming. Values come from the live model, not the temporary one.
        var values = new System.Collections.Generic.Dictionary<string, byte>
        {
            { FeatureSet.StepDimming.Mode, this.StepDimmingModel.Mode.Value },
            { FeatureSet.StepDimming.BiLevelActiveDimLevel, this.StepDimmingModel.BiLevelActiveDimLevel.Value },
            { FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel, this.StepDimmingModel.TriLevelLine1ActiveDimLevel.Value },
            { FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel, this.StepDimmingModel.TriLevelLine2ActiveDimLevel.Value },
        };
        var script = (StepDimmingScript)this.Script;
        this.ExecuteReadWriteFunction(() => script.WriteDimLevels(values, this.WriteNode), FeatureSet.StepDimming.Values);
    }

    /// <summary>
    /// Checks whether has model input properties are all in the given data.
    /// </summary>
    /// <param name="data">The SCU feature data to be checked.</param>
    /// <param name="modelHasEnabled">A value indicating whether the model has enabled properties for front panel.</param>
    /// <returns>true if has model input properties are all in the given data, false otherwise.</returns>
    private static bool HasModelInputPropertiesAllInData(FeatureData data, bool modelHasEnabled)
    {
        // The list must name every item SetFeatureData reads; adding a setting there without
        // adding it here would let a load with that item missing reach a KeyNotFoundException.
        var necessaryPropertyNames = new System.Collections.Generic.List<string>
        {
            FeatureSet.StepDimming.BiLevelActiveDimLevel,
            FeatureSet.StepDimming.Mode,
            FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel,
            FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel
        };

        // Enabled is required only when the model has it, so files saved by a model without the
        // enabled flag can still be loaded.
        if (modelHasEnabled)
        {
            necessaryPropertyNames.Add(FeatureSet.StepDimming.Enabled);
        }

        // All stops at the first missing name; an empty ItemData makes the result false because
        // the list is never empty.
        return necessaryPropertyNames.All(data.ItemData.ContainsKey);
    }
}
