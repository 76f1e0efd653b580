/*
 * Base for TxPower scripts: creates a one-column sbyte table under the TxPower key and queues
 * reads and writes through the framework's action queue under the Values name, leaving network
 * access and message handling to subclasses.
 */
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

internal abstract class TxPowerScriptBase : FeatureScript
{
    protected abstract void ReadFromNetwork(NetworkNode node);

    protected abstract void OnWriteValuesCore(byte[] values, NetworkNode node);

    protected abstract void HandleMessage(CommunicationMessage message);

    protected TxPowerScriptBase(ICommunicationManager commManager) : base(commManager)
    {
        DataTable txPowerTable = new DataTable(FeatureSet.TxPower.TxPower);
        txPowerTable.Columns.Add(FeatureSet.TxPower.TxPower, typeof(sbyte));
        FeatureData.Add(FeatureSet.TxPower.TxPower, txPowerTable);
    }

    internal void QueueReadNode(NetworkNode node)
    {
        // Clearing the rows before queuing the read keeps values from an earlier read out of the
        // table.
        FeatureData[FeatureSet.TxPower.TxPower].Clear();
        QueueAction(() => { ReadFromNetwork(node); }, FeatureSet.TxPower.Values, ReadWriteStatus.Read, node);
    }

    internal void QueueWriteValues(byte[] values, NetworkNode node)
    {
        // The values array is captured by the lambda and used only when the queued action runs.
        QueueAction(() => { OnWriteValuesCore(values, node); }, FeatureSet.TxPower.Values, ReadWriteStatus.Write, node);
    }
}
