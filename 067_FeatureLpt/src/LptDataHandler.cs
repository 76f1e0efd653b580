using System.Data;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureLpt;
using Utility;

/// <summary>
/// Moves the built-in test settings between the view model, configuration files and the device's
/// loop-test bank.
/// </summary>
internal class LptDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public LptDataHandler(LptViewModel viewModel)
        : base(viewModel, FeatureSet.Lpt) { }

    private new LptViewModelData Model => (LptViewModelData)base.Model;

    public bool IsDataValidForSaving() => Model.IsValid;

    public FeatureData GetFeatureData(bool allowSaving)
    {
        var data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
        if (!Model.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);
            return data;
        }

        if (allowSaving)
        {
            AddItem(data, FeatureSet.Lpt.ExecutionState, Model.ExecutionState.Value);
            AddItem(data, FeatureSet.Lpt.TestId, Model.TestId.Value);
        }
        return data;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        var tempData = (LptViewModelData)Model.Clone();
        if (allowLoadingConfiguration)
        {
            tempData.ExecutionState.Value = data.ItemData[FeatureSet.Lpt.ExecutionState].FeatureData.Rows[0].Field<byte>(FeatureSet.Lpt.ExecutionState);
            tempData.TestId.Value = data.ItemData[FeatureSet.Lpt.TestId].FeatureData.Rows[0].Field<byte>(FeatureSet.Lpt.TestId);
        }
        tempData.Validate();
        return tempData;
    }

    public override void ReadConfiguration()
    {
        var script = (BankAccessBase)Script;
        ExecuteReadWriteFunction(() => script.ReadValues(ReadNode), FeatureSet.Lpt.Values);
    }

    public override void WriteConfiguration()
    {
        var script = (BankAccessBase)Script;
        ExecuteReadWriteFunction(() => script.WriteValues(Model.ExecutionState.Value, Model.TestId.Value, WriteNode), FeatureSet.Lpt.Values);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName != FeatureSet.Lpt.Values)
        {
            return;
        }

        var row = Script.GetData(FeatureSet.Lpt.Values).Rows[0];
        var tempModel = (LptViewModelData)TempModel;
        tempModel.ExecutionState.Value = row.Field<byte>(FeatureSet.Lpt.ExecutionState);
        tempModel.TestId.Value = row.Field<byte>(FeatureSet.Lpt.TestId);
        tempModel.TestResult.Value = row.Field<byte>(FeatureSet.Lpt.TestResult);
    }

    private static void AddItem(FeatureData data, string name, byte value)
    {
        var table = new DataTable(name);
        table.Columns.Add(name, typeof(byte));
        table.Rows.Add(value);
        data.ItemData.Add(name, new FeatureItemData { ItemName = name, FeatureData = table });
    }
}
