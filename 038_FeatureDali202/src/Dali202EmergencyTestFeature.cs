using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

/// <summary>
/// Base of the DALI 202 emergency test scripts: holds one byte table per value and queues the
/// read and write jobs; the device script reads the two bank ranges and writes the values.
/// </summary>
internal abstract class Dali202EmergencyTestFeature : FeatureScript
{
    private static readonly string[] TableNames =
    {
        FeatureSet.Dali202.EmergencyLevel,
        FeatureSet.Dali202.ProlongTime,
        FeatureSet.Dali202.FunctionTestInterval,
        FeatureSet.Dali202.DurationTestInterval,
        FeatureSet.Dali202.TestExecutionTimeout,
        FeatureSet.Dali202.LampEmergencyTime,
        FeatureSet.Dali202.LampTotalOperationTime
    };

    protected Dali202EmergencyTestFeature(ICommunicationManager commManager) : base(commManager)
    {
        foreach (string name in TableNames)
        {
            var table = new DataTable(name);
            table.Columns.Add(name, typeof(byte));
            FeatureData.Add(name, table);
        }
    }

    /// <summary>
    /// Reads the first bank range (emergency level, prolong time).
    /// </summary>
    protected abstract void ReadConfigurationMemoryBanks(NetworkNode node);

    /// <summary>
    /// Reads the second bank range (test intervals, timeout, lamp times).
    /// </summary>
    protected abstract void RevertNode(NetworkNode node);

    protected abstract void ApplyValues(byte[] firstData, byte[] secondData, NetworkNode node);

    /// <summary>
    /// Empties every table, then queues both range reads as one job under Values.
    /// </summary>
    internal void QueueNodeActions(NetworkNode node)
    {
        foreach (string name in TableNames)
        {
            FeatureData[name].Clear();
        }

        QueueActions(new List<Action> { () => ReadConfigurationMemoryBanks(node), () => RevertNode(node) },
            FeatureSet.Dali202.Values, ReadWriteStatus.Read, node);
    }

    internal void QueueValueActions(byte[] firstData, byte[] secondData, NetworkNode node)
    {
        QueueActions(new List<Action> { () => ApplyValues(firstData, secondData, node) },
            FeatureSet.Dali202.Values, ReadWriteStatus.Write, node);
    }
}
