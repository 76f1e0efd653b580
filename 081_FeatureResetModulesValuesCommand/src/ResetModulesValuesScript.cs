/*
 * Base for the feature's scripts. It owns one DataTable, named and keyed by the Values name, with
 * a uint seconds column and a bool reset column that the data handler reads by those types. It
 * turns read and write requests into queued actions and leaves the work on the node to subclasses.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

internal abstract class ResetModulesValuesScript : FeatureScript
{
    protected ResetModulesValuesScript(ICommunicationManager commManager) : base(commManager)
    {
        var data = new DataTable(Utility.FeatureSet.ResetModulesValuesCommand.Values);

        this.FeatureData.Add(Utility.FeatureSet.ResetModulesValuesCommand.Values, data);

        data.Columns.Add(Utility.FeatureSet.ResetModulesValuesCommand.SetLampUpTime, typeof(uint));
        data.Columns.Add(Utility.FeatureSet.ResetModulesValuesCommand.ResetEnabled, typeof(bool));
    }

    public void RequestRead(NetworkNode node)
    {
        // The table is emptied before each request is queued, so rows from an earlier request do
        // not remain. Reads complete with FINISHED and writes with WRITTEN.
        this.FeatureData[Utility.FeatureSet.ResetModulesValuesCommand.Values].Clear();
        this.QueueAction(() => ReadNodeValues(node),
                         Utility.FeatureSet.ResetModulesValuesCommand.Values,
                         ReadWriteStatus.FINISHED,
                         node);
    }

    public void RequestWrite(Byte[] values, NetworkNode node)
    {
        this.FeatureData[Utility.FeatureSet.ResetModulesValuesCommand.Values].Clear();
        this.QueueAction(() => WriteNodeValues(values, node),
                         Utility.FeatureSet.ResetModulesValuesCommand.Values,
                         ReadWriteStatus.WRITTEN,
                         node);
    }

    /// <summary>
    /// Implemented by subclasses; this class never calls SendMessage itself.
    /// </summary>
    protected abstract void ReadNodeValues(NetworkNode node);

    protected abstract void WriteNodeValues(byte[] values, NetworkNode node);

    protected abstract void SendMessage(CommunicationMessage message);
}
