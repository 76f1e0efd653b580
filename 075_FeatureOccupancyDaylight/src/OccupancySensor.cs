using System.Linq;
using Utility;
using NetworkLayout;
using FeatureGenerics;
using System.Data;
using System.IO.Ports;
using CommLayerInterface;
using CommLayer;
using DeviceLayerInterface;

/// <summary>
/// Handles operations related to Occupancy and Manual Eco Level
/// </summary>
internal class OccupancySensor : OccupancyDaylightMemory
{
    /// <summary>
    /// Constructor of class OccupancySensor
    /// </summary>
    /// <param name="commManager">Communication Manager</param>
    internal OccupancySensor(ICommunicationManager commManager): base(commManager)
    {
        //Can store multiple records for each parameter

        DataTable ol_ecoLevel = new DataTable(Utility.FeatureSet.OccupancyDaylight.EcoLevel);
        // Each table has one byte column named after its parameter, and ReadCallBack adds one row
        // per reply, so repeated reads without a clear pile up rows.
        DataTable ol_occupancyMode = new DataTable(FeatureSet.OccupancyDaylight.OccupancyMode);

        ol_ecoLevel.Columns.Add(Utility.FeatureSet.OccupancyDaylight.EcoLevel, typeof(byte));

        ol_occupancyMode.Columns.Add(Utility.FeatureSet.OccupancyDaylight.OccupancyMode, typeof(byte));

        // FeatureData is keyed by these names; the Read and Write methods index it directly, so
        // both keys must be added here before any request is made.
        FeatureData.Add(Utility.FeatureSet.OccupancyDaylight.EcoLevel, ol_ecoLevel);
        FeatureData.Add(Utility.FeatureSet.OccupancyDaylight.OccupancyMode, ol_occupancyMode);
    }

    /// <summary>
    /// Clears the stored occupancy mode and queues reading the current occupancy mode from the device
    /// </summary>
    /// <param name="node">Node Instance</param>
    internal void ReadOccupancyMode(NetworkNode node)
    {
        // Clearing before queueing means the table stays empty until the read's reply arrives, so
        // an empty table marks a value not yet read.
        FeatureData[FeatureSet.OccupancyDaylight.OccupancyMode].Clear();
        QueueAction(() => GetOccupancyModeFromHW(node), FeatureSet.OccupancyDaylight.OccupancyMode, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Clears the stored eco level and queues reading the current eco level from the device
    /// </summary>
    /// <param name="node">Node Instance</param>
    internal void ReadEcoLevel(NetworkNode node)
    {
        FeatureData[FeatureSet.OccupancyDaylight.EcoLevel].Clear();
        QueueAction(() => GetEcoLevelStageFromHW(node), FeatureSet.OccupancyDaylight.EcoLevel, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Clears the stored occupancy mode and queues writing the occupancy mode to the device
    /// </summary>
    /// <param name="occupancyMode">Occupancy mode to set</param>
    /// <param name="node">Node instance</param>
    internal void WriteOccupancyMode(byte occupancyMode, NetworkNode node)
    {
        // The table is cleared but not refilled after a write; a following ReadOccupancyMode is
        // needed to show the value now on the device.
        FeatureData[FeatureSet.OccupancyDaylight.OccupancyMode].Clear();
        QueueAction(() => SetOccupancyMode(occupancyMode, node), FeatureSet.OccupancyDaylight.OccupancyMode, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Clears the stored eco level and queues writing the eco level to the device
    /// </summary>
    /// <param name="ecoLevel">Eco level to set</param>
    /// <param name="node">Node instance</param>
    internal void WriteEcoLevel(byte ecoLevel, NetworkNode node)
    {
        FeatureData[FeatureSet.OccupancyDaylight.EcoLevel].Clear();
        QueueAction(() => SetEcoLevelStage(ecoLevel, node), FeatureSet.OccupancyDaylight.EcoLevel, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Gets the Current Occupancy mode from the device and stores in FeatureData datatable 
    /// </summary>
    /// <param name="node">Node Instance</param>
    private void GetOccupancyModeFromHW(NetworkNode node)
    {
        //The comm message received from the node is sent to function ReadCallBack
        ReadMemoryBank((ushort)MemoryBank.DEVICE_CONFIG2, (byte)DCConfig2.BufferTimeLimits, 0x01, ReadCallBack, node);

    }

    /// <summary>
    /// Reads one byte at the EcoLevel register; the reply reaches ReadCallBack and is stored in the
    /// eco level table.
    /// </summary>
    private void GetEcoLevelStageFromHW(NetworkNode node)
    {
        //The comm message received from the node is sent to function ReadCallBack
        ReadMemoryBank((ushort)MemoryBank.DEVICE_CONFIG2, (byte)DCConfig2.EcoLevel, 0x01, ReadCallBack, node);
    }

    /// <summary>
    /// Sets Occupancy Mode to the device
    /// </summary>
    /// <param name="occupancyMode">Occupancy mode to set</param>
    /// <param name="node">Node instance</param>
    private void SetOccupancyMode(byte occupancyMode, NetworkNode node)
    {
        //Unlock the memory bank with default password
        UnlockMemoryBank((ushort)MemoryBank.DEVICE_CONFIG2, node);

            //Write the occupancy mode to the memoty bank
            WriteMemoryBank((ushort)MemoryBank.DEVICE_CONFIG2, (byte)DCConfig2.BufferTimeLimits, new byte[] { occupancyMode }, node);

            //Lock the memory bank
            LockMemoryBank((ushort)MemoryBank.DEVICE_CONFIG2, node);
    }

    /// <summary>
    /// Unlock, write and lock run in this order inside one queued action; writing before the unlock
    /// leaves the bank locked, and skipping the lock leaves it open.
    /// </summary>
    private void SetEcoLevelStage(byte ecoLevel, NetworkNode node)
    {
        //Unlock the memory bank with default password
        UnlockMemoryBank((ushort)MemoryBank.DEVICE_CONFIG2, node);

        //Write the eco level to the memoty bank
        WriteMemoryBank((ushort)MemoryBank.DEVICE_CONFIG2, (byte)DCConfig2.EcoLevel, new byte[] { ecoLevel }, node);

        //Lock the memory bank
        LockMemoryBank((ushort)MemoryBank.DEVICE_CONFIG2, node);

    }

        /// <summary>
        /// Callback function for reading the Occupancy mode and the Eco level
        /// </summary>
        /// <param name="message">Communication message recieved from the device</param>
        private void ReadCallBack(CommunicationMessage message)
    {
        //Based on the address read from the NetworkNode the value is stored in the corresponding parameter.
        
        byte slaveID = message.Addr;

        // The reply is routed by the register address it echoes, not by which request was queued,
        // so the occupancy and eco reads can share this one callback.
        switch (slaveID)
        {
            // Occupancy mode is stored in the BufferTimeLimits register of DEVICE_CONFIG2; reads
            // and writes of the mode must both use this address.
            case (byte)DCConfig2.BufferTimeLimits:
                //For occupancy mode - add message data to the datatable
                FeatureData[FeatureSet.OccupancyDaylight.OccupancyMode].Rows.Add(message.Data[0]);
                // Replies from any other address match no case and are dropped without storing
                // anything.
                break;
            case (byte)DCConfig2.EcoLevel:
                //For eco level - add message data to the datatable
                FeatureData[FeatureSet.OccupancyDaylight.EcoLevel].Rows.Add(message.Data[0]);
                break;
        }
    }
}
