/*
 * Base for coded light device scripts: it keeps one DataTable named for the enabled flag, with a
 * single bool column. It queues read and write actions whose device-specific bodies subclasses
 * supply, and subclasses report a value through AddEnabledRow.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System.Data;
using Utility;

internal abstract class CodedLightScriptBase : FeatureScript
{
    protected CodedLightScriptBase(ICommunicationManager commManager) : base(commManager)
    {
        // The table is created once here, and the queue methods later clear its rows but keep the
        // column.
        this.FeatureData.Add(FeatureSet.CodedLight.Enabled, new DataTable(FeatureSet.CodedLight.Enabled));
        this.FeatureData[FeatureSet.CodedLight.Enabled].Columns.Add(FeatureSet.CodedLight.Enabled, typeof(bool));
    }

    #region ReadWrite
    internal void QueueReadNode(NetworkNode node)
    {
        // Clear
        this.FeatureData[FeatureSet.CodedLight.Enabled].Clear();

        // Queue
        QueueAction(() => ReadCodedLightEnabledActionImplementation(node), FeatureSet.CodedLight.Enabled, ReadWriteStatus.Read, node);
    }

    internal void QueueWriteNode(bool enabled, NetworkNode node)
    {
        // Clear
        this.FeatureData[FeatureSet.CodedLight.Enabled].Clear();

        // Queue
        QueueAction(() => OnWriteEnabled(enabled, node), FeatureSet.CodedLight.Enabled, ReadWriteStatus.Write, node);
    }

    protected void AddEnabledRow(bool enabled)
    {
        DataTable dtCodedLightSettings = this.FeatureData[FeatureSet.CodedLight.Enabled];
        // Rows are appended, so a second add in the same run lands at Rows[1] and the data handler
        // never sees it.
        dtCodedLightSettings.Rows.Add(enabled);
    }

    protected abstract void ReadCodedLightEnabledActionImplementation(NetworkNode node);
    protected abstract void OnWriteEnabled(bool enabled, NetworkNode node);
    protected abstract void ProcessMessage(CommunicationMessage message);
    #endregion ReadWrite
}
