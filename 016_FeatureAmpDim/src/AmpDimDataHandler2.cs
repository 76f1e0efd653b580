/*
 * Converts the four integer settings (stop and start level, stop and start voltage) between the
 * view model and a one-row DataTable, and drives reads and writes of those settings through the
 * feature's script. GetFeatureData builds the table from the live model for saving. SetFeatureData
 * loads a table into a clone of the model and validates the clone. HandleFeatureDataReceived loads
 * script data into the temp model instead. Both directions use the same four column names from
 * FeatureSet.AmpDimLed.
 */
using System;
using System.Data;
using FeatureAmpDim;
using FeatureGenerics.DataHandler;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using Utility;

internal class AmpDimDataHandler2 : FeatureDataHandlerBase, IFileDataHandler
{
    public AmpDimDataHandler2(AmpDimViewModel model)
        : base(model, FeatureSet.AmpDimLed)
    {
    }

    AmpDimViewModelData _model
    {
        get { return (AmpDimViewModelData)Model; }
    }

    AmpDimViewModelData _tempModel
    {
        get { return (AmpDimViewModelData)TempModel; }
    }

    #region IFileDataHandler Implementation
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureItemData featureItemData;
        // Created before the checks so that invalid or non-saving calls still return a container
        // with id, extension and version but no items, never null.
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (_model.IsValid == false)
        {
            string debugMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            InvokeErrorMessage(debugMessage, null);
            return featureData;
        }

        if (allowSaving == false)
            return featureData;

        var data = CreateDataTable();

        featureItemData = new FeatureItemData();
        featureItemData.ItemName = FeatureSet.AmpDimLed.Values;
        featureItemData.FeatureData = data;

        // Keyed by FeatureSet.AmpDimLed.Values, the same key SetFeatureData requires when loading.
        featureData.ItemData.Add(featureItemData.ItemName, featureItemData);

        return featureData;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Without the Values item, loading stops with an error message and returns null, so
        // callers must handle a null result.
        if (data.ItemData.ContainsKey(FeatureSet.AmpDimLed.Values) == false)
        {
            string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            InvokeErrorMessage(errorMessage, null);

            return null;
        }

        // Loading goes into a clone, so this method leaves the live model unchanged.
        AmpDimViewModelData temp = (AmpDimViewModelData)Model.Clone();

        if (allowLoadingConfiguration == true)
        {
            var featureItemData = data.ItemData[FeatureSet.AmpDimLed.Values];
            // A null or empty table skips loading; the clone keeps its current values but is still
            // validated and returned.
            if ((featureItemData.FeatureData != null) && (featureItemData.FeatureData.Rows.Count > Common.ZERO))
                LoadDataTable(featureItemData.FeatureData, temp);
        }

        // Runs even when configuration loading is disabled, so the returned model always carries
        // fresh validation state.
        temp.Validate();

        return temp;
    }
    #endregion

    public override void ReadConfiguration()
    {
        var ampdimScript = (AmpDimLedScript)Script;
        ExecuteReadWriteFunction(new Action(delegate
        {
            ampdimScript.__n5af0acca57065538ce20fc86(ReadNode);
        }), FeatureSet.AmpDimLed.Values);
    }

    public override void WriteConfiguration()
    {
        // Copied into locals so the delegate captures these ints rather than reading the model
        // when ExecuteReadWriteFunction runs it.
        int stopLevel = _model.Values.StopLevel.Value;
        int stopVoltage = _model.Values.StopVoltage.Value;
        int startLevel = _model.Values.StartLevel.Value;
        int startVoltage = _model.Values.StartVoltage.Value;
        var ampdimScript = (AmpDimLedScript)Script;
        ExecuteReadWriteFunction(new Action(delegate
        {
            // Argument order here is start voltage, stop voltage, start level, stop level, which
            // differs from the table's column order.
            ampdimScript.SetValues(startVoltage, stopVoltage, startLevel, stopLevel, WriteNode);
        }), FeatureSet.AmpDimLed.Values);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName != FeatureSet.AmpDimLed.Values)
            return;

        // Received data updates the temp model, not the live model.
        FeatureAmpDim.AmpDimViewModelData temp = _tempModel;
        DataTable data = Script.GetData(FeatureSet.AmpDimLed.Values);

        LoadDataTable(data, temp);
    }

    #region Data Model Conversion

    void LoadDataTable(System.Data.DataTable data, AmpDimViewModelData model)
    {
        // Exactly one row is required; a table with zero or two rows leaves the model unchanged
        // without any message.
        if (data.Rows.Count != 1)
            return;

        if (CheckColumn(data) == false)
            return;

        // Unboxing casts: a cell holding DBNull or a non-int type such as long throws
        // InvalidCastException.
        int levelValue = (int)data.Rows[Common.ZERO][FeatureSet.AmpDimLed.StopLevel];
        int voltage = (int)data.Rows[Common.ZERO][FeatureSet.AmpDimLed.StopVoltage];
        int startLevel = (int)data.Rows[Common.ZERO][FeatureSet.AmpDimLed.StartLevel];
        int startVoltage = (int)data.Rows[Common.ZERO][FeatureSet.AmpDimLed.StartVoltage];

        model.Values.StopVoltage.Value = voltage;
        model.Values.StopLevel.Value = levelValue;
        model.Values.StartVoltage.Value = startVoltage;
        model.Values.StartLevel.Value = startLevel;
    }

    private bool CheckColumn(System.Data.DataTable data)
    {
        // Checks column names only, not their types; any one missing column rejects the whole
        // table.
        if ((data.Columns.Contains(FeatureSet.AmpDimLed.StopLevel) == false) ||
            (data.Columns.Contains(FeatureSet.AmpDimLed.StopVoltage) == false) ||
            (data.Columns.Contains(FeatureSet.AmpDimLed.StartLevel) == false) ||
            (data.Columns.Contains(FeatureSet.AmpDimLed.StartVoltage) == false))
        {
            return false;
        }
        return true;
    }

    System.Data.DataTable CreateDataTable()
    {
        System.Data.DataTable data = new System.Data.DataTable(FeatureSet.AmpDimLed.Values);

        data.Columns.Add(FeatureSet.AmpDimLed.StopLevel, typeof(int));
        data.Columns.Add(FeatureSet.AmpDimLed.StopVoltage, typeof(int));
        data.Columns.Add(FeatureSet.AmpDimLed.StartLevel, typeof(int));
        data.Columns.Add(FeatureSet.AmpDimLed.StartVoltage, typeof(int));

        int stopLevel = _model.Values.StopLevel.Value;
        int stopVoltage = _model.Values.StopVoltage.Value;
        int startLevel = _model.Values.StartLevel.Value;
        int startVoltage = _model.Values.StartVoltage.Value;

        // Rows.Add fills cells by position, so this argument order must match the column order
        // added above.
        data.Rows.Add(stopLevel, stopVoltage, startLevel, startVoltage);

        return data;
    }
    #endregion
}
