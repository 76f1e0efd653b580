/*
 * Base for scripts that read and write a DALI power supply's enabled flag on a network node.
 * Subclasses supply the node access and message handling, while this class owns the shared bool
 * table stored under the Enabled name. Each queue call clears the table before queuing, and
 * subclasses fill it through AppendEnabledRow.
 */
using System.Data;

using FeatureGenerics.Scripts;
using NetworkLayout;
using CommLayerInterface;
using Utility;
using CommLayer;

/// <summary>
/// Implements the <see cref="FeatureScript" />.
/// </summary>
internal abstract class DaliPowerSupplyScriptBase : FeatureScript
{
    #region Constructors

    protected DaliPowerSupplyScriptBase(ICommunicationManager commManager) : base(commManager)
    {
        var daliPowerSupplyTable = new DataTable(FeatureSet.DaliPowerSupply.Enabled);

        daliPowerSupplyTable.Columns.Add(FeatureSet.DaliPowerSupply.Enabled, typeof(bool));

        FeatureData.Add(FeatureSet.DaliPowerSupply.Enabled, daliPowerSupplyTable);
    }

    #endregion

    protected abstract void ReadEnabledFromNode(NetworkNode node);

    protected abstract void ProcessMessage(CommunicationMessage message);

    protected abstract void WriteEnabledToNode(bool enabled, NetworkNode node);

    internal void QueueReadEnabled(NetworkNode node)
    {
        // Clearing first stops a row left from an earlier read or write from being taken as this
        // request's result.
        FeatureData[FeatureSet.DaliPowerSupply.Enabled].Clear();

        QueueAction(() => ReadEnabledFromNode(node), FeatureSet.DaliPowerSupply.Enabled, ReadWriteStatus.READ, node);
    }

    internal void QueueWriteEnabled(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.DaliPowerSupply.Enabled].Clear();

        QueueAction(() => WriteEnabledToNode(enabled, node), FeatureSet.DaliPowerSupply.Enabled, ReadWriteStatus.WRITE, node);
    }

    protected void AppendEnabledRow(bool enabled)
    {
        FeatureData[FeatureSet.DaliPowerSupply.Enabled].Rows.Add(enabled);
    }
}
