using System;
using System.Linq;

using CommLayerInterface;
using CommLayer;
using DeviceLayerInterface;
using NetworkLayout;
using System.Data;
using Utility;

// Adds the reading of ActualPowerConsumption
class PowerConsumptionMeter : PowerCounterDevice
{
    /// <summary>
    /// Each table is registered in FeatureData under the same key as its name, so later reads can
    /// clear and fill it by that key.
    /// </summary>
    public PowerConsumptionMeter(ICommunicationManager commManager) : base(commManager)
    {
        // Initialize the DataTables this class will use to store the response
        DataTable actualPowerConsumptionTable = new DataTable(FeatureSet.EnergyMeter.ActualPowerConsumption);

        // Rows added later pass an int; the column is UInt64, so the DataTable converts the value
        // on insert.
        actualPowerConsumptionTable.Columns.Add(FeatureSet.EnergyMeter.ActualPowerConsumption, typeof(UInt64));

        FeatureData.Add(FeatureSet.EnergyMeter.ActualPowerConsumption, actualPowerConsumptionTable);
    }

    /// <summary>
    /// Adds the request to get the ActualPowerConsumption to the device request queue
    /// </summary>
    /// <param name="node">The Node of the device that the ActualPowerConsumption is to be read from</param>
    internal void ReadActualPowerConsumption(NetworkNode node)
    {
        // Clearing before queuing means the table holds only rows from the newest read, and is
        // empty until its callback runs.
        FeatureData[FeatureSet.EnergyMeter.ActualPowerConsumption].Clear();
        QueueAction(() => ReadPowerConsumptionBank(node), FeatureSet.EnergyMeter.ActualPowerConsumption, (ReadWriteStatus)ValueHelper.pp(5), node);
    }

    /// <summary>
    /// Processes a request to read the ActualPowerConsumption from the PA, 
    /// this will be serialized.
    /// </summary>
    /// <param name="node">The Node of the device that the ActualPowerConsumption is to be read from</param>
    protected virtual void ReadPowerConsumptionBank(NetworkNode node)
    {
        // Uses the same first argument as the other reads in this hierarchy, with its own offset
        // and length.
        base.ReadMemoryBank((ushort)ValueHelper.pp(6),
                            (byte)ValueHelper.pp(14), (byte)ValueHelper.pp(5),
                            ActualPowerConsumptionCallback, node);
    }

    /// <summary>
    /// Handles the callback message for reading the ActualPowerConsumption data value
    /// </summary>
    /// <param name="message">The message that was returned from reading the ActualPowerConsumption</param>
    protected virtual void ActualPowerConsumptionCallback(CommunicationMessage message)
    {
        // The first byte is the high byte: bytes 0x01, 0x2C give 256 + 44 = 300. At least two data
        // bytes are required, or indexing throws.
        int actualPowerConsumption = (message.Data[0] << 8) | message.Data[1];
        AddPowerConsumptionRow(actualPowerConsumption);
    }

    /// <summary>
    /// Parse the ActualPowerConsumption by adding it to the feature dataset
    /// </summary>
    /// <param name="actualPowerConsumption">The energy meter's ActualPowerConsumption value to be added to the feature data set</param>
    protected void AddPowerConsumptionRow(int actualPowerConsumption)
    {
        // Each callback adds one row; without the Clear in ReadActualPowerConsumption, repeated
        // reads would accumulate rows.
        FeatureData[FeatureSet.EnergyMeter.ActualPowerConsumption].Rows.Add(actualPowerConsumption);
    }
}
