/*
 * Abstract device script for the aux supply voltage. It owns a byte table registered in
 * FeatureData under the voltage item name. It turns read and write requests into queued actions
 * tagged with the Values feature name. Subclasses supply the actual node read, node write and
 * message handling.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Data;
using Utility;

internal abstract class AuxPowerSupplyScript : FeatureGenerics.Scripts.FeatureScript
{
    protected abstract void OnReadNodeValues(NetworkNode node);

    protected abstract void OnWriteNodeValues(byte[] values, NetworkNode node);

    protected abstract void HandleMessage(CommunicationMessage message);

    protected AuxPowerSupplyScript(ICommunicationManager commManager) : base(commManager)
    {
        // The handler's GetData reads this table, so its name, column and byte type must match
        // what the handler expects.
        DataTable dataTable = new DataTable(FeatureSet.AuxPowerSupply.AuxSupplyVoltage);
        dataTable.Columns.Add(FeatureSet.AuxPowerSupply.AuxSupplyVoltage, typeof(byte));
        base.FeatureData.Add(FeatureSet.AuxPowerSupply.AuxSupplyVoltage, dataTable);
    }

    internal void ReadNodeValues(NetworkNode node)
    {
        AuxPowerSupplyScript.ReadNodeContext context = new AuxPowerSupplyScript.ReadNodeContext();
        context.Script = this;
        context.node = node;
        // Clearing the rows before queuing means a later GetData never sees the previous read's
        // value; the table and its column remain.
        base.FeatureData[FeatureSet.AuxPowerSupply.AuxSupplyVoltage].Clear();
        base.QueueAction(new Action(context.InvokeReadNodeValues), FeatureSet.AuxPowerSupply.Values, ReadWriteStatus.Read, context.node);
    }

    internal void WriteNodeValues(byte[] values, NetworkNode node)
    {
        AuxPowerSupplyScript.WriteNodeContext context = new AuxPowerSupplyScript.WriteNodeContext();
        context.Script = this;
        context.values = values;
        context.node = node;
        // Writes leave the table as it is, so it keeps the last value read.
        base.QueueAction(new Action(context.InvokeWriteNodeValues), FeatureSet.AuxPowerSupply.Values, ReadWriteStatus.Write, context.node);
    }

    /// <summary>
    /// Binds the node to the queued read so the abstract hook gets it when the action runs.
    /// </summary>
    private sealed class ReadNodeContext
    {
        public AuxPowerSupplyScript Script;

        public NetworkNode node;

        internal void InvokeReadNodeValues()
        {
            this.Script.OnReadNodeValues(this.node);
        }
    }

    private sealed class WriteNodeContext
    {
        public AuxPowerSupplyScript Script;

        public byte[] values;

        public NetworkNode node;

        internal void InvokeWriteNodeValues()
        {
            this.Script.OnWriteNodeValues(this.values, this.node);
        }
    }
}
