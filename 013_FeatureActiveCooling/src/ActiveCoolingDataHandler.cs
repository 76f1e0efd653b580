using System.Data;
using FeatureActiveCooling;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

/// <summary>
/// Bridges the active cooling view model and its script: reads and writes the start point, max point
/// and minimum level, reads the thermistor's beta and resistance, and keeps them in feature files as
/// one table per FeatureSet name, the same tables the script fills.
/// </summary>
internal class ActiveCoolingDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    private static readonly string[] ItemNames =
    {
        FeatureSet.ActiveCooling.StartPoint, FeatureSet.ActiveCooling.MaxPoint, FeatureSet.ActiveCooling.MinLevel,
        FeatureSet.ActiveCooling.Resistance, FeatureSet.ActiveCooling.Beta
    };

    public ActiveCoolingDataHandler(ActiveCoolingViewModel model)
        : base(model, FeatureSet.ActiveCooling)
    {
    }

    private ActiveCoolingViewModelData FeatureModel => (ActiveCoolingViewModelData)Model;

    public bool IsDataValidForSaving() => Model.IsValid;

    public FeatureData GetFeatureData(bool allowSaving)
    {
        var featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
        if (!Model.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId));
        }
        else if (allowSaving)
        {
            foreach (var name in ItemNames)
            {
                featureData.ItemData.Add(name, new FeatureItemData { ItemName = name, FeatureData = GetDataTable(name) });
            }
        }
        return featureData;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        foreach (var name in ItemNames)
        {
            if (!data.ItemData.ContainsKey(name))
            {
                InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
                return null;
            }
        }
        var model = (ActiveCoolingViewModelData)Model.Clone();
        if (allowLoadingConfiguration)
        {
            foreach (var name in ItemNames)
            {
                FillModel(name, data.ItemData[name].FeatureData, model);
            }
        }
        model.Validate();
        return model;
    }

    public override void ReadConfiguration()
    {
        var script = (ActiveCoolingScript)Script;
        ExecuteReadWriteFunction(() => script.ReadResistance(ReadNode), FeatureSet.ActiveCooling.Resistance);
        ExecuteReadWriteFunction(() => script.ReadBeta(ReadNode), FeatureSet.ActiveCooling.Beta);
        ExecuteReadWriteFunction(() => script.ReadStartPoint(ReadNode), FeatureSet.ActiveCooling.StartPoint);
        ExecuteReadWriteFunction(() => script.ReadMaxPoint(ReadNode), FeatureSet.ActiveCooling.MaxPoint);
        ExecuteReadWriteFunction(() => script.ReadMinLevel(ReadNode), FeatureSet.ActiveCooling.MinLevel);
    }

    /// <summary>
    /// Values are taken now, so the queued writes send the model as it was when writing started.
    /// </summary>
    public override void WriteConfiguration()
    {
        var script = (ActiveCoolingScript)Script;
        var schedule = FeatureModel.Schedule;
        int startTemp = schedule.RFanStartTemperature.Value, startLevel = schedule.FanStartLevel.Value;
        int maxTemp = schedule.RFanMaxTemperature.Value, maxLevel = schedule.FanMaxLevel.Value;
        int minLevel = schedule.FanMinLevel.Value;
        ExecuteReadWriteFunction(() => script.SetStartPoint(startTemp, startLevel, WriteNode), FeatureSet.ActiveCooling.StartPoint);
        ExecuteReadWriteFunction(() => script.SetMaxPoint(maxTemp, maxLevel, WriteNode), FeatureSet.ActiveCooling.MaxPoint);
        ExecuteReadWriteFunction(() => script.SetMinLevel(minLevel, WriteNode), FeatureSet.ActiveCooling.MinLevel);
    }

    /// <summary>
    /// Device results land in the temporary model, not the live one.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        FillModel(featureName, Script.GetData(featureName), (ActiveCoolingViewModelData)TempModel);
    }

    private DataTable GetDataTable(string name)
    {
        var schedule = FeatureModel.Schedule;
        var table = new DataTable(name);
        if (name == FeatureSet.ActiveCooling.StartPoint || name == FeatureSet.ActiveCooling.MaxPoint)
        {
            table.Columns.Add(FeatureSet.ActiveCooling.FanTemp, typeof(int));
            table.Columns.Add(FeatureSet.ActiveCooling.FanLevel, typeof(int));
            if (name == FeatureSet.ActiveCooling.StartPoint)
                table.Rows.Add(schedule.RFanStartTemperature.Value, schedule.FanStartLevel.Value);
            else
                table.Rows.Add(schedule.RFanMaxTemperature.Value, schedule.FanMaxLevel.Value);
        }
        else
        {
            table.Columns.Add(name, typeof(int));
            table.Rows.Add(name == FeatureSet.ActiveCooling.MinLevel ? schedule.FanMinLevel.Value
                : name == FeatureSet.ActiveCooling.Beta ? FeatureModel.BetaValue.Value : FeatureModel.ResistanceValue.Value);
        }
        return table;
    }

    /// <summary>
    /// A table without rows, as left by a failed read, leaves the model unchanged.
    /// </summary>
    private static void FillModel(string name, DataTable table, ActiveCoolingViewModelData model)
    {
        if (table.Rows.Count == 0)
        {
            return;
        }
        DataRow row = table.Rows[0];
        var schedule = model.Schedule;
        if (name == FeatureSet.ActiveCooling.StartPoint)
        {
            schedule.RFanStartTemperature.Value = (int)row[FeatureSet.ActiveCooling.FanTemp];
            schedule.FanStartLevel.Value = (int)row[FeatureSet.ActiveCooling.FanLevel];
        }
        else if (name == FeatureSet.ActiveCooling.MaxPoint)
        {
            schedule.RFanMaxTemperature.Value = (int)row[FeatureSet.ActiveCooling.FanTemp];
            schedule.FanMaxLevel.Value = (int)row[FeatureSet.ActiveCooling.FanLevel];
        }
        else if (name == FeatureSet.ActiveCooling.MinLevel)
        {
            schedule.FanMinLevel.Value = (int)row[name];
        }
        else if (name == FeatureSet.ActiveCooling.Beta)
        {
            model.BetaValue.Value = (int)row[name];
        }
        else if (name == FeatureSet.ActiveCooling.Resistance)
        {
            model.ResistanceValue.Value = (int)row[name];
        }
    }
}
