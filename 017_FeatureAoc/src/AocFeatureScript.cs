/*
 * Abstract base for a feature script that reads and writes an enable flag and an integer value on
 * network nodes. The constructor registers two single-column tables in FeatureData, each keyed by
 * the same name as its table and column. Each queue method clears the matching table, then hands
 * QueueAction a deferred call to one of the abstract low-level reads or writes, along with the
 * node and a read or write status. Subclasses implement those calls and the message handlers, and
 * record reply values through the two row-adding helpers.
 */
using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

internal abstract class AocFeatureScript : FeatureScript
{
    /// <summary>
    /// Enable flag of the first of two replies, kept for the reply that follows it.
    /// </summary>
    protected bool _enabledValue;

    protected AocFeatureScript(ICommunicationManager commManager) : base(commManager)
    {
        // The queue and row methods below look tables up by these keys, so both tables exist
        // before any of them can run.
        var enabledTable = new DataTable(FeatureSet.Aoc.Enabled);
        enabledTable.Columns.Add(FeatureSet.Aoc.Enabled, typeof(bool));
        FeatureData.Add(FeatureSet.Aoc.Enabled, enabledTable);

        var aocTable = new DataTable(FeatureSet.Aoc.Value);
        aocTable.Columns.Add(FeatureSet.Aoc.Value, typeof(int));
        FeatureData.Add(FeatureSet.Aoc.Value, aocTable);
    }

    #region Low level calls that must be implemented

    /// <summary>
    /// The queue methods never call these directly; they run only through the lambdas handed to
    /// QueueAction.
    /// </summary>
    protected abstract void ReadNodeEnabled(NetworkNode node);
    protected abstract void ReadNodeValue(NetworkNode node);
    protected abstract void SetNodeEnabled(bool enabled, NetworkNode node);
    protected abstract void SetNodeValue(int value, NetworkNode node);
    protected abstract void HandleMessage(CommunicationMessage message);
    protected abstract void ProcessMessage(CommunicationMessage message);

    #endregion

    #region Should be called from relevant device-file handlers

    internal void QueueNodeEnabledRead(NetworkNode node)
    {
        // Clearing before queueing means the table holds no rows from an earlier read or write
        // while this request is pending.
        FeatureData[FeatureSet.Aoc.Enabled].Clear();
        // The lambda captures the node and defers the read; ReadWriteData marks reads, while the
        // setters below pass ReadWriteValue.
        QueueAction(() => ReadNodeEnabled(node), FeatureSet.Aoc.Enabled, ReadWriteStatus.ReadWriteData,
                    node);
    }

    internal void QueueNodeValueRead(NetworkNode node)
    {
        FeatureData[FeatureSet.Aoc.Value].Clear();
        QueueAction(() => ReadNodeValue(node), FeatureSet.Aoc.Value, ReadWriteStatus.ReadWriteData, node);
    }

    internal void QueueNodeEnabled(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.Aoc.Enabled].Clear();
        QueueAction(() => SetNodeEnabled(enabled, node), FeatureSet.Aoc.Enabled, ReadWriteStatus.ReadWriteValue,
                    node);
    }

    internal void QueueNodeValue(int aocValue, NetworkNode node)
    {
        // The check accepts 0 through 1500 inclusive. For example, 1501 or -1 throws before the
        // table is cleared, so the existing rows stay in place.
        if (aocValue < 0 || aocValue > 1500)
        {
            throw new ArgumentException(string.Format(
                                            FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                                            FeatureSet.Aoc.Value, "1-1500"));
        }

        FeatureData[FeatureSet.Aoc.Value].Clear();
        QueueAction(() => SetNodeValue(aocValue, node), FeatureSet.Aoc.Value, ReadWriteStatus.ReadWriteValue,
                    node);
    }

    #endregion

    #region Update parameters

    /// <summary>
    /// Each call appends one row, so the table holds a reply only after a subclass records it here.
    /// </summary>
    protected void AddAocValueRow(int aocValue)
    {
        FeatureData[FeatureSet.Aoc.Value].Rows.Add(new object[ 1 ] {aocValue});
    }

    protected void AddEnabledRow(bool enabled)
    {
        FeatureData[FeatureSet.Aoc.Enabled].Rows.Add(new object[ 1 ] {enabled});
    }

    #endregion
}
