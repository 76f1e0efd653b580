using System.Runtime.CompilerServices;
using System.Threading;
using System.Data;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;


/// <summary>
/// Base for the power supply feature script. It keeps one table keyed by the Enabled name, with a
/// single bool column, and concrete subclasses supply the read, write and message handling.
/// </summary>
internal abstract class SrPowerSupplyFeature : FeatureScript
{
    
    /// <summary>
    /// Protected abstract method for the [OnRead] UpdateSrPsuValues Method.
    /// </summary>
    /// <param name="node">
    /// A pointer to the node on which to act.
    /// </param>
    protected abstract void UpdateSrPsuValues(NetworkNode node);

    /// <summary>
    /// Protected abstract method for the [OnWrite] UpdateSrPsuConfig Method.
    /// </summary>
    /// <param name="message">
    /// The request message.
    /// </param>
    protected abstract void HandleMessage(CommunicationMessage message);

    /// <summary>
    /// Protected abstract method for the [Execute] DisableEnable Method.
    /// </summary>
    /// <param name="enabled">
    /// Whether the feature is to be enabled.
    /// </param>
    /// <param name="node">
    /// The node to send the function to.
    /// </param>
    protected abstract void ApplyEnabledState(bool enabled, NetworkNode node);

    /// <summary>
    /// Initializes a new instance of the <see cref = "SrPowerSupplyFeature" /> class.
    /// </summary>
    /// <param name="commManager">
    /// Communications manager used to read from a device.
    /// </param>
    protected SrPowerSupplyFeature(ICommunicationManager commManager) : 
            base(commManager)
    {
        // The table, its one column and the FeatureData key all use the same Enabled name, so
        // AddEnabledRow and the clears in RefreshNode and WriteEnabledState find this table by
        // that key.
        DataTable feature_enabled_data = new DataTable(Utility.FeatureSet.SrPowerSupply.Enabled);
        feature_enabled_data.Columns.Add(Utility.FeatureSet.SrPowerSupply.Enabled, typeof(bool));
        this.FeatureData.Add(Utility.FeatureSet.SrPowerSupply.Enabled, feature_enabled_data);
    }
    
    /// <summary>
    /// On read UpdateSrPsuValues method.
    /// </summary>
    /// <param name="node">
    /// A pointer to the node on which to act.
    /// </param>
    internal void RefreshNode(NetworkNode node)
    {
        // Old rows are dropped before the read is queued, so the table holds only what this read
        // adds through AddEnabledRow.
        base.FeatureData[Utility.FeatureSet.SrPowerSupply.Enabled].Clear();
        // A read is queued with ReadWriteStatus.Successful, while the write below uses
        // ReadWriteStatus.Timeout.
        this.QueueAction(() => this.UpdateSrPsuValues(node), Utility.FeatureSet.SrPowerSupply.Enabled, ReadWriteStatus.Successful, node);
    }
    
    /// <summary>
    /// Execute DisableEnable method.
    /// </summary>
    /// <param name="enabled">
    /// Whether the feature is to be enabled.
    /// </param>
    /// <param name="node">
    /// The node to send the function to.
    /// </param>
    internal void WriteEnabledState(bool enabled, NetworkNode node)
    {
        // The table is emptied before the write is queued, so stale enabled rows are not reported
        // after a change of state.
        base.FeatureData[Utility.FeatureSet.SrPowerSupply.Enabled].Clear();
        this.QueueAction(() => this.ApplyEnabledState(enabled, node), Utility.FeatureSet.SrPowerSupply.Enabled, ReadWriteStatus.Timeout, node);
    }
    
    /// <summary>
    /// Store the UpdateSrPsuValues values in the appropriate data source.
    /// </summary>
    /// <param name="enabled">
    /// Whether the feature is enabled.
    /// </param>
    protected void AddEnabledRow(bool enabled)
    {
        // The single bool fills the table's only column. A table that was not cleared gains
        // another row on each call.
        DataRowCollection enabled_rows = base.FeatureData[Utility.FeatureSet.SrPowerSupply.Enabled].Rows;
        enabled_rows.Add(enabled);
    }
}
