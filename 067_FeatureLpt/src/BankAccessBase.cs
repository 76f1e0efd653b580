using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

/// <summary>
/// LPT feature script: reads the loop-test bank into the Values table and writes a run state and
/// test id to it. The bank layout is given by the concrete class.
/// </summary>
internal abstract class BankAccessBase : FeatureScript
{
    protected BankAccessBase(ICommunicationManager commManager) : base(commManager)
    {
        // One row per read; the slots the reply fills are named after the values they hold.
        var values = new DataTable(FeatureSet.Lpt.Values);
        for (int i = 0; i < ConstantTable.ll(5); i++)
        {
            values.Columns.Add(null, typeof(byte));
        }
        values.Columns[ConstantTable.ll(0)].ColumnName = FeatureSet.Lpt.ExecutionState;
        values.Columns[ConstantTable.ll(1)].ColumnName = FeatureSet.Lpt.TestResult;
        values.Columns[ConstantTable.ll(2)].ColumnName = FeatureSet.Lpt.TestId;
        FeatureData.Add(FeatureSet.Lpt.Values, values);
    }

    protected abstract void ReadAction(NetworkNode node);

    protected abstract void ApplyExecutionState(byte executionState, byte testId, NetworkNode node);

    protected abstract void AppendLptRow(CommunicationMessage message);

    internal void ReadValues(NetworkNode node)
    {
        FeatureData[FeatureSet.Lpt.Values].Clear();
        QueueAction(() => ReadAction(node), FeatureSet.Lpt.Values, ReadWriteStatus.Read, node);
    }

    internal void WriteValues(byte executionState, byte testId, NetworkNode node)
    {
        QueueAction(() => ApplyExecutionState(executionState, testId, node), FeatureSet.Lpt.Values, ReadWriteStatus.Write, node);
    }

    /// <summary>Reply of the bank read.</summary>
    protected void OnValuesRead(CommunicationMessage message)
    {
        AppendLptRow(message);
    }
}
