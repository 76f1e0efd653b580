using System.Data;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureSelfContainedEmergency;
using Utility;

/// <summary>
/// Moves the self-contained emergency settings between the model, saved feature data and the device
/// script (the plug-in creates it). The six settings travel together as the
/// Values item, in the script's column order; battery type and capacity are items of their own.
/// </summary>
internal class SelfContainedEmergencyDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public SelfContainedEmergencyDataHandler(SelfContainedEmergencyViewModel viewModel) : base(viewModel, FeatureSet.SelfContainedEmergency)
    {
    }

    private SelfContainedEmergencyViewModelData Data => (SelfContainedEmergencyViewModelData)Model;

    private SelfContainedEmergencyViewModelData TempData => (SelfContainedEmergencyViewModelData)TempModel;

    private string[] ValueNames => new[]
    {
        FeatureSet.SelfContainedEmergency.EmOutputPowerPct,
        FeatureSet.SelfContainedEmergency.EmRegion,
        FeatureSet.SelfContainedEmergency.EmDurationTestAcceptTime,
        FeatureSet.SelfContainedEmergency.EmSelfTestMode,
        FeatureSet.SelfContainedEmergency.EmFunctionTestInterval,
        FeatureSet.SelfContainedEmergency.EmDurationTestInterval
    };

    private static Parameter<byte>[] ValueParameters(SelfContainedEmergencyViewModelData model)
    {
        return new[] { model.EmOutputPowerPct, model.EmRegion, model.EmDurationTestAcceptTime, model.EmSelfTestMode, model.EmFunctionTestInterval, model.EmDurationTestInterval };
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        var data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (!Data.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId));
            return data;
        }

        if (allowSaving)
        {
            var values = new DataTable(FeatureSet.SelfContainedEmergency.Values);
            foreach (var name in ValueNames)
            {
                values.Columns.Add(name, typeof(byte));
            }
            var row = values.NewRow();
            var parameters = ValueParameters(Data);
            for (var i = 0; i < parameters.Length; i++)
            {
                row[i] = parameters[i].Value;
            }
            values.Rows.Add(row);
            AddItem(data, FeatureSet.SelfContainedEmergency.Values, values);
            AddItem(data, FeatureSet.SelfContainedEmergency.EmBatteryType, SingleValue(FeatureSet.SelfContainedEmergency.EmBatteryType, Data.EmBatteryType.Value));
            AddItem(data, FeatureSet.SelfContainedEmergency.EmBatteryCapacity, SingleValue(FeatureSet.SelfContainedEmergency.EmBatteryCapacity, Data.EmBatteryCapacity.Value));
        }

        return data;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        if (!data.ItemData.ContainsKey(FeatureSet.SelfContainedEmergency.Values) ||
            !data.ItemData.ContainsKey(FeatureSet.SelfContainedEmergency.EmBatteryType) ||
            !data.ItemData.ContainsKey(FeatureSet.SelfContainedEmergency.EmBatteryCapacity))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return null;
        }

        var model = (SelfContainedEmergencyViewModelData)Data.Clone();

        if (allowLoadingConfiguration)
        {
            model.SuspendEvents();
            ReadValues(data.ItemData[FeatureSet.SelfContainedEmergency.Values].FeatureData, model);
            model.EmBatteryType.Value = (byte)data.ItemData[FeatureSet.SelfContainedEmergency.EmBatteryType].FeatureData.Rows[0][FeatureSet.SelfContainedEmergency.EmBatteryType];
            model.EmBatteryCapacity.Value = (byte)data.ItemData[FeatureSet.SelfContainedEmergency.EmBatteryCapacity].FeatureData.Rows[0][FeatureSet.SelfContainedEmergency.EmBatteryCapacity];
            model.ResumeEvents();
        }

        model.Validate();
        return model;
    }

    public override void ReadConfiguration()
    {
        var script = (SelfContainedEmergencyFeature)Script;
        // One read refills the values and both battery tables; it reports under the Values name.
        ExecuteReadWriteFunction(() => script.RefreshNodeData(ReadNode), FeatureSet.SelfContainedEmergency.Values);
    }

    public override void WriteConfiguration()
    {
        var script = (SelfContainedEmergencyFeature)Script;
        var parameters = ValueParameters(Data);
        var values = new byte[parameters.Length];
        for (var i = 0; i < parameters.Length; i++)
        {
            values[i] = parameters[i].Value;
        }

        ExecuteReadWriteFunction(() => script.SubmitNodeValues(values, WriteNode), FeatureSet.SelfContainedEmergency.Values);
        // The battery type is written only where the device lets it be configured, the capacity only
        // while it is selected by hand (the view enables the two fields on the same conditions).
        if (Data.BatteryTypeConfigurableProperty)
        {
            ExecuteReadWriteFunction(() => script.SubmitBatteryType(Data.EmBatteryType.Value, WriteNode), FeatureSet.SelfContainedEmergency.EmBatteryType);
        }
        if (Data.EnableManualSelection)
        {
            ExecuteReadWriteFunction(() => script.SubmitBatteryCapacity(Data.EmBatteryCapacity.Value, WriteNode), FeatureSet.SelfContainedEmergency.EmBatteryCapacity);
        }
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName != FeatureSet.SelfContainedEmergency.Values)
        {
            return;
        }

        ReadValues(Script.GetData(FeatureSet.SelfContainedEmergency.Values), TempData);
        TempData.EmBatteryType.Value = Script.GetData(FeatureSet.SelfContainedEmergency.EmBatteryType).Rows[0].Field<byte>(FeatureSet.SelfContainedEmergency.EmBatteryType);
        TempData.EmBatteryCapacity.Value = Script.GetData(FeatureSet.SelfContainedEmergency.EmBatteryCapacity).Rows[0].Field<byte>(FeatureSet.SelfContainedEmergency.EmBatteryCapacity);
    }

    private void ReadValues(DataTable values, SelfContainedEmergencyViewModelData model)
    {
        var names = ValueNames;
        var parameters = ValueParameters(model);
        for (var i = 0; i < parameters.Length; i++)
        {
            parameters[i].Value = values.Rows[0].Field<byte>(names[i]);
        }
    }

    private static DataTable SingleValue(string name, byte value)
    {
        var table = new DataTable(name);
        table.Columns.Add(name, typeof(byte));
        table.Rows.Add(value);
        return table;
    }

    private static void AddItem(FeatureData data, string name, DataTable table)
    {
        data.ItemData.Add(name, new FeatureItemData { ItemName = name, FeatureData = table });
    }
}
