/*
 * Moves the minimum dim level feature between its view model, DataTable-based feature data and the
 * device script. GetFeatureData packs the model into two single-row tables stored under the
 * Enabled and Value item names. SetFeatureData unpacks those tables into a clone of the model and
 * validates the clone. The Read and Write overrides run script route calls through
 * ExecuteReadWriteFunction, each under a feature name. HandleFeatureDataReceived fetches the
 * script table for such a name and loads it into TempModelData, not Model, using the same load
 * helpers as file loading.
 */
using System.Data;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureMinDimLevel;

internal class MinDimLevelDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public MinDimLevelDataHandler(MinDimLevelViewModel model)
        : base(model, FeatureSet.MinDimLevel)
    {
    }

    /// <summary>
    /// Casts the shared base Model, so it throws if Model is not a MinDimLevelViewModelData.
    /// </summary>
    private MinDimLevelViewModelData ModelData
    {
        get
        {
            return (MinDimLevelViewModelData)Model;
        }
    }

    private MinDimLevelViewModelData TempModelData
    {
        get
        {
            return (MinDimLevelViewModelData)TempModel;
        }
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// The result always carries the feature id, extension and version. Its item data stays empty
    /// when the model is invalid (an error is also reported) or when allowSaving is false.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureItemData enabledItem = default;
        DataTable valueTable = default;
        FeatureItemData valueItem = default;
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
        if (!Model.IsValid)
        {
            string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            string errorDetails = null;
            InvokeErrorMessage(errorMessage, errorDetails);
            return featureData;
        }

        if (allowSaving)
        {
            DataTable enabledTable = CreateEnabledTable();
            valueTable = CreateValueTable();
            enabledItem = new FeatureItemData { ItemName = FeatureSet.MinDimLevel.Enabled, FeatureData = enabledTable };
            valueItem = new FeatureItemData { ItemName = FeatureSet.MinDimLevel.Value, FeatureData = valueTable };
            featureData.ItemData.Add(enabledItem.ItemName, enabledItem);
            featureData.ItemData.Add(valueItem.ItemName, valueItem);
        }

        return featureData;
    }

    /// <summary>
    /// Returns null if either item is missing, even when the flags would skip loading it. Otherwise
    /// loading happens on a clone, so the live Model is untouched, and the caller gets the
    /// validated clone.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        bool hasEnabled = data.ItemData.ContainsKey(FeatureSet.MinDimLevel.Enabled);
        bool hasValue = data.ItemData.ContainsKey(FeatureSet.MinDimLevel.Value);
        if (hasEnabled is false || hasValue is false)
        {
            string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            string errorDetails = null;
            InvokeErrorMessage(errorMessage, errorDetails);
            return null;
        }

        MinDimLevelViewModelData newModel = (MinDimLevelViewModelData)Model.Clone();
        if (allowLoadingEnabled)
        {
            DataTable enabledTable = data.ItemData[FeatureSet.MinDimLevel.Enabled].FeatureData;
            LoadEnabledTable(enabledTable, newModel);
        }

        if (allowLoadingConfiguration)
        {
            DataTable valueTable = data.ItemData[FeatureSet.MinDimLevel.Value].FeatureData;
            LoadValueTable(valueTable, newModel);
        }

        // Runs even when both flags are false, so the result is a validated copy of the current
        // model.
        newModel.Validate();
        return newModel;
    }

    public override void ReadEnabled()
    {
        MinDimLevelScript2 minDimLevelScript = (MinDimLevelScript2)Script;
        ExecuteReadWriteFunction(() => minDimLevelScript.RouteNodeUpdate(this.ReadNode), FeatureSet.MinDimLevel.Enabled);
    }

    public override void ReadConfiguration()
    {
        MinDimLevelScript2 minDimLevelScript = (MinDimLevelScript2)Script;
        // The physical minimum is read only when the model has no device parameter. Either way,
        // its table is routed to LoadValueTable alongside the Value read.
        if (!ModelData.HadDeviceParameter)
        {
            ExecuteReadWriteFunction(() => minDimLevelScript.RoutePhysicalNodeUpdate(this.ReadNode), FeatureSet.MinDimLevel.PhysicalMinDimLevel);
        }

        ExecuteReadWriteFunction(() => minDimLevelScript.RouteValueNodeClear(this.ReadNode), FeatureSet.MinDimLevel.Value);
    }

    public override void WriteEnabled()
    {
        MinDimLevelScript2 minDimLevelScript = (MinDimLevelScript2)Script;
        ExecuteReadWriteFunction(() => minDimLevelScript.RouteEnabledNodeUpdate(this.Model.FeatureEnabled, this.WriteNode), FeatureSet.MinDimLevel.Enabled);
    }

    public override void WriteConfiguration()
    {
        MinDimLevelScript2 minDimLevelScript = (MinDimLevelScript2)Script;
        ExecuteReadWriteFunction(() => minDimLevelScript.RouteValueNodeUpdate(this.ModelData.MinDimLevelValue.Value, this.WriteNode), FeatureSet.MinDimLevel.Value);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable table = Script.GetData(featureName);
        // Names other than Enabled, Value and PhysicalMinDimLevel are ignored, and the fetched
        // table is dropped.
        if (featureName == FeatureSet.MinDimLevel.Enabled)
        {
            LoadEnabledTable(table, this.TempModelData);
        }
        else if (featureName == FeatureSet.MinDimLevel.Value || featureName == FeatureSet.MinDimLevel.PhysicalMinDimLevel)
        {
            LoadValueTable(table, this.TempModelData);
        }
    }

    private DataTable CreateEnabledTable()
    {
        DataTable table = new DataTable(FeatureSet.MinDimLevel.Enabled);
        table.Columns.Add(FeatureSet.MinDimLevel.Enabled, typeof(bool));
        table.Rows.Add(Model.FeatureEnabled);
        return table;
    }

    private DataTable CreateValueTable()
    {
        DataTable table = new DataTable(FeatureSet.MinDimLevel.Value);
        table.Columns.Add(FeatureSet.MinDimLevel.Value, typeof(int));
        table.Rows.Add(ModelData.MinDimLevelValue.Value);
        return table;
    }

    private void LoadEnabledTable(DataTable table, MinDimLevelViewModelData model)
    {
        // A missing column or a row count other than one leaves the model unchanged. A non-bool
        // cell, DBNull included, makes the cast throw.
        if (table.Columns.Contains(FeatureSet.MinDimLevel.Enabled) && table.Rows.Count == 1)
            model.FeatureEnabled = (bool)table.Rows[0][FeatureSet.MinDimLevel.Enabled];
    }

    private void LoadValueTable(DataTable table, MinDimLevelViewModelData model)
    {
        if (table.Columns.Contains(FeatureSet.MinDimLevel.Value) && table.Rows.Count == 1)
            model.MinDimLevelValue.Value = (int)table.Rows[0][FeatureSet.MinDimLevel.Value];

        // Checked separately from Value, so one table may update the value, the minimum, both, or
        // neither. A physical minimum of 0 keeps the existing Min. A value of 5 sets Min to 5. The
        // current Value is not compared against the new Min here.
        if (table.Columns.Contains(FeatureSet.MinDimLevel.PhysicalMinDimLevel) && table.Rows.Count == 1)
        {
            int physicalMinimum = (int)table.Rows[0][FeatureSet.MinDimLevel.PhysicalMinDimLevel];
            if (physicalMinimum != 0)
                model.MinDimLevelValue.Min = physicalMinimum;
        }
    }
}
