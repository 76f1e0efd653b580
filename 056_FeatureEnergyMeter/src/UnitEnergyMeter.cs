using System;
using System.Linq;

using CommLayerInterface;
using CommLayer;
using DeviceLayerInterface;
using NetworkLayout;
using System.Data;
using Utility;

// Adds the reading of:
//   Unit of Energy Consumed and Unit of Energy Consumed Total
class UnitEnergyMeter : EnergyMeterDevice
{
    /// <summary>
    /// Calls the base constructors first, so the tables created there exist before the two unit
    /// tables are added.
    /// </summary>
    public UnitEnergyMeter(ICommunicationManager commManager) : base(commManager)
    {
        // Initialize the DataTables this class will use to store the response
        DataTable unitOfEnergyConsumedTable = new DataTable(FeatureSet.EnergyMeter.UnitOfEnergyConsumed);
        DataTable unitOfEnergyConsumedTotalTable = new DataTable(FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal);

        // Both unit columns are signed bytes, matching the SByte values stored by the callbacks.
        unitOfEnergyConsumedTable.Columns.Add(FeatureSet.EnergyMeter.UnitOfEnergyConsumed, typeof(SByte));
        unitOfEnergyConsumedTotalTable.Columns.Add(FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal, typeof(SByte));

        // FeatureData.Add with a key that is already present would throw, so each key must be
        // registered only once across the hierarchy.
        FeatureData.Add(FeatureSet.EnergyMeter.UnitOfEnergyConsumed, unitOfEnergyConsumedTable);
        FeatureData.Add(FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal, unitOfEnergyConsumedTotalTable);
    }

    /// <summary>
    /// Adds the request to get the UnitOfEnergyConsumed to the device request queue
    /// </summary>
    /// <param name="node">The Node of the device that the UnitOfEnergyConsumed is to be read from</param>
    internal void ReadUnitOfEnergyConsumed(NetworkNode node)
    {
        // Clearing before queuing leaves the table empty until the reply arrives, so readers see
        // either no row or the newest value.
        FeatureData[FeatureSet.EnergyMeter.UnitOfEnergyConsumed].Clear();
        QueueAction(() => ProcessGetUnitOfEnergyConsumed(node), FeatureSet.EnergyMeter.UnitOfEnergyConsumed, (ReadWriteStatus)ValueHelper.pp(5), node);
    }

    /// <summary>
    /// Adds the request to get the UnitOfEnergyConsumedTotal to the device request queue
    /// </summary>
    /// <param name="node">The Node of the device that the UnitOfEnergyConsumedTotal is to be read from</param>
    internal void ReadUnitOfEnergyConsumedTotal(NetworkNode node)
    {
        // Same clear-then-queue rule as ReadUnitOfEnergyConsumed, applied to the total table.
        FeatureData[FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal].Clear();
        QueueAction(() => ReadUnitOfEnergyTotalBank(node), FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal, (ReadWriteStatus)ValueHelper.pp(5), node);
    }

    /// <summary>
    /// Processes a request to read the UnitOfEnergyConsumed from the PA, 
    /// this will be serialized.
    /// </summary>
    /// <param name="node">The Node of the device that the UnitOfEnergyConsumed is to be read from</param>
    protected virtual void ProcessGetUnitOfEnergyConsumed(NetworkNode node)
    {
        // Both unit reads use the same first and third arguments and differ only in the offset
        // argument, so the two offsets must stay distinct.
        base.ReadMemoryBank((ushort)ValueHelper.pp(6),
                            (byte)ValueHelper.pp(15), (byte)ValueHelper.pp(1),
                            OnUnitOfEnergyConsumedReceived, node);
    }

    /// <summary>
    /// Processes a request to read the UnitOfEnergyConsumedTotal from the PA, 
    /// this will be serialized.
    /// </summary>
    /// <param name="node">The Node of the device that the UnitOfEnergyConsumedTotal is to be read from</param>
    protected virtual void ReadUnitOfEnergyTotalBank(NetworkNode node)
    {
        base.ReadMemoryBank((ushort)ValueHelper.pp(6),
                            (byte)ValueHelper.pp(16), (byte)ValueHelper.pp(1),
                            UnitOfEnergyConsumedTotalCallback, node);
    }

    /// <summary>
    /// Handles the callback message for reading the UnitOfEnergyConsumed data value
    /// </summary>
    /// <param name="message">The message that was returned from reading the UnitOfEnergyConsumed</param>
    protected virtual void OnUnitOfEnergyConsumedReceived(CommunicationMessage message)
    {
        // The byte is reinterpreted as signed: 0xFD becomes -3, 0x02 stays 2. Only the first data
        // byte is used.
        SByte unitOfEnergyConsumed = (SByte)message.Data[0];
        AddUnitOfEnergyConsumedRow(unitOfEnergyConsumed);
    }

    /// <summary>
    /// Handles the callback message for reading the UnitOfEnergyConsumedTotal data value
    /// </summary>
    /// <param name="message">The message that was returned from reading the UnitOfEnergyConsumedTotal</param>
    protected virtual void UnitOfEnergyConsumedTotalCallback(CommunicationMessage message)
    {
        // Same signed reinterpretation as for UnitOfEnergyConsumed; an empty Data array would
        // throw here.
        SByte unitOfEnergyConsumedTotal = (SByte)message.Data[0];
        AddUnitOfEnergyConsumedTotalRow(unitOfEnergyConsumedTotal);
    }

    /// <summary>
    /// Parse the UnitOfEnergyConsumed by adding it to the feature dataset
    /// </summary>
    /// <param name="unitOfEnergyConsumed">The energy meter's UnitOfEnergyConsumed value to be added to the feature data set</param>
    protected void AddUnitOfEnergyConsumedRow(SByte unitOfEnergyConsumed)
    {
        // The SByte value matches the column type, so it is stored without conversion.
        FeatureData[FeatureSet.EnergyMeter.UnitOfEnergyConsumed].Rows.Add(unitOfEnergyConsumed);
    }

    /// <summary>
    /// Parse the UnitOfEnergyConsumedTotal by adding it to the feature dataset
    /// </summary>
    /// <param name="unitOfEnergyConsumedTotal">The energy meter's UnitOfEnergyConsumedTotal value to be added to the feature data set</param>
    protected void AddUnitOfEnergyConsumedTotalRow(SByte unitOfEnergyConsumedTotal)
    {
        // Adds one row per reply; the table is cleared only when a new read is queued.
        FeatureData[FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal].Rows.Add(unitOfEnergyConsumedTotal);
    }
}
