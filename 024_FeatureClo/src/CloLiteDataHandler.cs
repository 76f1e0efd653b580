/*
 * Connects the CloLite view model with saved feature files and with the device. GetFeatureData
 * flattens the model into two one-row DataTables stored under the Enabled and Values item names,
 * and SetFeatureData reads them back into a validated clone of the model. Device reads and writes
 * run as CloScript calls passed to ExecuteReadWriteFunction. Device data handed to
 * HandleFeatureDataReceived is written into TempModel, not Model. Schedule times cross to the
 * device as counts of StepValue.
 */
using System.Collections.Generic;
using System.Data;
using FeatureClo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;

using Utility;

internal class CloLiteDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public CloLiteDataHandler(CloLiteViewModel model)
        : base(model, Utility.FeatureSet.CloLite)
    {

    }

    /// <summary>
    /// Typed views of the base models; the casts rely on the base holding CloLiteViewModelData
    /// instances.
    /// </summary>
    private CloLiteViewModelData Model
    {
        get { return (CloLiteViewModelData)base.Model; }
    }

    private CloLiteViewModelData TempModel
    {
        get { return (CloLiteViewModelData)base.TempModel; }
    }

    public bool IsDataValidForSaving()
    {
        return base.Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Invalid data is reported through InvokeErrorMessage and yields null rather than a
        // partial FeatureData.
        if (!base.Model.IsValid)
        {
            var message = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);

            InvokeErrorMessage(message);

            return null;
        }

        var cloLiteViewModelData = (CloLiteViewModel)Model;

        var featureData = new FeatureData(FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);

        DataTable valuesData = null, enabledData = null;

        FeatureItemData featureItemData = null;

        // The enabled flag gets its own table with one bool column and exactly one row, which
        // SetFeatureData reads back by column name.
        enabledData = new DataTable();
        enabledData.Columns.Add(FeatureSet.CloLite.Enabled, typeof(bool));
        enabledData.Rows.Add(Model.FeatureEnabled);

        featureItemData = new FeatureItemData
        {
            ItemName = FeatureSet.CloLite.Enabled,
            FeatureData = enabledData
        };

        featureData.ItemData.Add(featureItemData.ItemName , featureItemData);

        // Both numbers share a single row, and the column names must match the ones SetFeatureData
        // reads.
        valuesData = new DataTable();
        valuesData.Columns.Add(FeatureSet.CloLite.MaximumWorkingHours, typeof(int));
        valuesData.Columns.Add(FeatureSet.CloLite.InitialPowerLevel, typeof(int));
        valuesData.Rows.Add(cloLiteViewModelData.MaximumWorkingHours.Value, cloLiteViewModelData.InitialPowerLevel.Value);

        featureItemData = new FeatureItemData
        {
            ItemName = FeatureSet.CloLite.Values,
            FeatureData = valuesData
        };

        featureData.ItemData.Add(featureItemData.ItemName, featureItemData);

        return featureData;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Both items must be present, otherwise an error is raised and null is returned.
        if (data.ItemData.ContainsKey(FeatureSet.CloLite.Enabled) == false
            || data.ItemData.ContainsKey(FeatureSet.CloLite.Values) == false)
        {
            var message = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            InvokeErrorMessage(message);

            return null;
        }

        // Values are loaded into a clone so Model itself stays unchanged, and the caller receives
        // the validated clone.
        var viewModelData = (CloLiteViewModelData)Model.Clone();

        var itemData = data.ItemData[FeatureSet.CloLite.Enabled];

        // Only row 0 is read; a missing row or a cell of another type makes the cast throw.
        viewModelData.FeatureEnabled = (bool)itemData.FeatureData.Rows[0][FeatureSet.CloLite.Enabled];

        itemData = data.ItemData[FeatureSet.CloLite.Values];

        viewModelData.MaximumWorkingHours.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.CloLite.MaximumWorkingHours];
        viewModelData.InitialPowerLevel.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.CloLite.InitialPowerLevel];

        viewModelData.Validate();

        return viewModelData;
    }

    public override void ReadConfiguration()
    {
        base.ExecuteReadWriteFunction(ReadConfigurationFromDevice, FeatureSet.CloLite.Values);
    }

    public override void ReadEnabled()
    {
        base.ExecuteReadWriteFunction(ReadEnabledFromDevice, FeatureSet.CloLite.Enabled);
    }

    public override void WriteConfiguration()
    {
        var model = (CloLiteViewModel)Model;

        var scenes = new List<CloScene>();
        // Each scene's working hours are sent as a step count: with StepValue 500, 2000 hours
        // become 4.
        foreach (CLOScene scene in model.GenerateSchedule().Parameters)
        {
            scenes.Add(new CloScene(scene.WorkingHours.Value / model.StepValue, scene.DimLevel.Value));
        }

        // The write runs under the Clo values item name, not the CloLite one.
        base.ExecuteReadWriteFunction(() => { ((CloScript)base.Script).WriteValues(scenes, base.WriteNode); }, FeatureSet.Clo.Values);
    }

    public override void WriteEnabled()
    {
        base.ExecuteReadWriteFunction(WriteEnabledToDevice, FeatureSet.CloLite.Enabled);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        var data = base.Script.GetData(featureName);

        // Feature names other than Enabled and Values are ignored.
        if (featureName == FeatureSet.CloLite.Enabled)
        {
            TempModel.FeatureEnabled = (bool)data.Rows[0][FeatureSet.CloLite.Enabled];
        }
        else if (featureName == FeatureSet.CloLite.Values)
        {
            ReadConfigurationFromDevice(data, TempModel);
        }
    }

    /// <summary>
    /// Turns each device row into a scene, keeping row order as scene order, and replaces the
    /// schedule.
    /// </summary>
    private void ReadConfigurationFromDevice(DataTable data, CloLiteViewModelData model)
    {
        var schedule = new ContainerParameter<CLOScene>(ParameterKeys2.ScheduleParameterKey, "");

        foreach (DataRow dataRow in data.Rows)
        {
            // Device time is in steps, the inverse of WriteConfiguration: TargetDimTime 4 with
            // StepValue 500 gives 2000 working hours.
            var workingHours = (int)dataRow[FeatureSet.Clo.TargetDimTime] * model.StepValue;
            var dimLevel = (int)dataRow[FeatureSet.Clo.TargetDimLevel];

            var cloLiteScene = new CLOScene(TempModel.StepValue, workingHours, dimLevel) { DimLevel = { Value = dimLevel }, WorkingHours = { Value = workingHours } };

            schedule.Parameters.Add(cloLiteScene);
        }

        // The schedule always lands in TempModel, whatever model is passed in.
        TempModel.SetSchedule(schedule);
    }

    /// <summary>
    /// These parameterless actions are what ExecuteReadWriteFunction runs; each only starts a
    /// script call with ReadNode or WriteNode.
    /// </summary>
    private void ReadConfigurationFromDevice()
    {
        ((CloScript)Script).ReadValues(ReadNode);
    }

    private void ReadEnabledFromDevice()
    {
        ((CloScript)Script).ReadEnabled(ReadNode);
    }

    private void WriteEnabledToDevice()
    {
        ((CloScript)Script).WriteEnabled(Model.FeatureEnabled, WriteNode);
    }
}
