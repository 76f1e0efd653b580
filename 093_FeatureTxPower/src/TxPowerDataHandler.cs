/*
 * Moves the single signed TxPower value between the view model, saved feature data tables and the
 * device script. SetFeatureData loads a one-row table into a clone of the model, and
 * GetFeatureData builds such a table from the model. ReadConfiguration and WriteConfiguration
 * queue script actions under the Values name, and HandleFeatureDataReceived copies a completed
 * read into TempModel.
 */
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureTxPower;
using Utility;
using System.Data;

internal class TxPowerDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public TxPowerDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.TxPower)
    { }

    private TxPowerViewModelData TxPowerModel => (TxPowerViewModelData)Model;
    private TxPowerViewModelData TxPowerTempModel => (TxPowerViewModelData)TempModel;

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureViewModel SetFeatureData(FeatureData data,
        bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Works on a clone so the live Model is untouched; the caller gets the clone back,
        // validated even when loading configuration is not allowed.
        TxPowerViewModelData txPowerTempModel = (TxPowerViewModelData)TxPowerModel.Clone();

        if (allowLoadingConfiguration)
        {
            txPowerTempModel.SuspendEvents();
            FeatureItemData txPowerTx;
            // The indexer and Rows[0] require the data to contain a TxPower item with at least one
            // row, and the cell is unboxed as sbyte, so the column must hold sbyte values.
            txPowerTx = data.ItemData[FeatureSet.TxPower.TxPower];
            txPowerTempModel.TxPower.Value = (sbyte)txPowerTx.FeatureData.Rows[0][FeatureSet.TxPower.TxPower];
            txPowerTempModel.ResumeEvents();
        }
        txPowerTempModel.Validate();

        return txPowerTempModel;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData outputData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model raises an error message and returns feature data with no items instead
        // of throwing.
        if (TxPowerModel.IsValid == false)
        {
            string message = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            string messageDetails = null;

            InvokeErrorMessage(message, messageDetails);
            return outputData;
        }

        // When saving is not allowed, the output carries only the id, extension and version.
        if (allowSaving)
        {
            #region TXPower
            FeatureItemData txPowerTxpowerItemData = default;
            DataTable txPowerTxpowerTable = new DataTable(FeatureSet.TxPower.TxPower);
            txPowerTxpowerTable.Columns.Add(FeatureSet.TxPower.TxPower, typeof(sbyte));
            {
                txPowerTxpowerTable.Rows.Add(TxPowerModel.TxPower.Value);
            }
            txPowerTxpowerItemData = new FeatureItemData
            {
                ItemName = FeatureSet.TxPower.TxPower,
                FeatureData = txPowerTxpowerTable
            };
            outputData.ItemData.Add(txPowerTxpowerItemData.ItemName, txPowerTxpowerItemData);
            #endregion TXPower
        }

        return outputData;
    }

    #region Read & Write Configuration


    public override void ReadConfiguration()
    {
        TxPowerScriptBase script = (TxPowerScriptBase)Script;
        ExecuteReadWriteFunction(() => { script.QueueReadNode(ReadNode); }, FeatureSet.TxPower.Values);
    }

    public override void WriteConfiguration()
    {
        TxPowerScriptBase script = (TxPowerScriptBase)Script;
        byte[] values = new byte[1];
        // The sbyte is reinterpreted bit for bit as a byte, so -4 dBm-style values like -4 are
        // sent as 252.
        values[0] = (byte)TxPowerModel.TxPower.Value;
        ExecuteReadWriteFunction(() => { script.QueueWriteValues(values, WriteNode); }, FeatureSet.TxPower.Values);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        if (featureName == FeatureSet.TxPower.Values)
        {
            DataTable txPowerDataTable = Script.GetData(FeatureSet.TxPower.TxPower);

            // Read results go into TempModel rather than Model; Field<sbyte> needs the script's
            // table to hold a row, which QueueReadNode cleared before the read.
            TxPowerTempModel.TxPower.Value = txPowerDataTable.Rows[0].Field<sbyte>(FeatureSet.TxPower.TxPower);
        }
    }
    #endregion Read & Write Configuration
}
