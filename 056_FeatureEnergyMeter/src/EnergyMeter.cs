/*
 * Reads energy-meter values from a device's memory banks and keeps them in named DataTables in
 * FeatureData. EnergyCounterReader fills in the counter hooks of ZWaveSetGetCommand: it reads the
 * primary and secondary counters, writes a counter command, and decodes the replies into 64-bit
 * values. PowerConsumptionFeature and UnitOfEnergyFeature each register their tables in their
 * constructors. Each of their reset methods clears its table and then queues a read whose callback
 * appends one decoded row. Tables must already be registered under the same key before any reset
 * or callback indexes FeatureData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using Utility;

class EnergyCounterReader : ZWaveSetGetCommand
{
    public EnergyCounterReader(ICommunicationManager commManager)
          : base(commManager)
    {
    }

    /// <summary>
    /// Returns a new empty list, so this reader reports no memory banks in use.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>();
    }

    protected override void ReadEnergyCountersPrimary(NetworkNode node)
    {
       ReadMemoryBank((ushort)ZWaveMemoryBank.Meter,
              (byte)MeterMemoryOffset.EconomicCounter3, (byte)MemoryBankSize.Byte4, CBReadEconomicEnergyCounter, node);
    }

    protected override void ReadEnergyCountersSecondary(NetworkNode node)
    {
        // Uses the same 4-byte read size as the primary read, but at the PresetCounter1 offset and
        // with a different callback.
        ReadMemoryBank((ushort)ZWaveMemoryBank.Meter,
             (byte)MeterMemoryOffset.PresetCounter1, (byte)MemoryBankSize.Byte4, CBReadPresetCounter, node);
    }

    protected override void WriteEnergyCountersCommand(NetworkNode node)
    {   
        // The 8-byte array is never filled, so every byte written to the command bank is zero.
        byte[] tempValues = new byte[(int)MemoryBankSize.Byte8];
        WriteCommandEntry((ushort)ZWaveMemoryBank.Command, (byte)MeterMemoryOffset.PresetCounter1,
           tempValues, node, true);
    }

    protected override void HandlePrimaryEnergyCountersMessage(CommunicationMessage message)
    {
        // The raw reply is copied, rearranged into a 64-bit value and then stored.
        SetEconomicEnergyCounter(ToEnergyCounterValue(GetMessageData(message)));
    }

    protected override void HandleSecondaryEnergyCountersMessage(CommunicationMessage message)
    {
        SetPresetEnergyCounter(ToEnergyCounterValue(GetMessageData(message)));
    }

    /// <summary>
    /// Moves the source bytes into other slots of an 8-byte buffer: B0 and B1 go to B2 and B3, B2
    /// and B3 go to B6 and B7, and B6 and B7 go to B4 and B5. Slots B0 and B1 stay zero, and source
    /// bytes B4 and B5 are dropped.
    /// </summary>
    protected ulong ToEnergyCounterValue(byte[] energyCounters)
    {
        byte[] inputArray = new byte[(int)MemoryBankSize.Byte8];
        inputArray[(int)Byte8Index.B2] = energyCounters[(int)Byte8Index.B0];
        inputArray[(int)Byte8Index.B3] = energyCounters[(int)Byte8Index.B1];
        inputArray[(int)Byte8Index.B6] = energyCounters[(int)Byte8Index.B2];
        inputArray[(int)Byte8Index.B7] = energyCounters[(int)Byte8Index.B3];
        inputArray[(int)Byte8Index.B4] = energyCounters[(int)Byte8Index.B6];
        inputArray[(int)Byte8Index.B5] = energyCounters[(int)Byte8Index.B7];

        // Reversing on little-endian hosts makes BitConverter read inputArray as big-endian, so
        // its first element is the most significant byte on every host.
        if (BitConverter.IsLittleEndian)
            Array.Reverse(inputArray);

        return BitConverter.ToUInt64(inputArray, 0);
    }

    protected byte[] GetMessageData(CommunicationMessage message)
    {
        // Builds a fresh array of the same length, so later decoding never changes message.Data.
        byte[] data = new byte[(int)message.Data.Length];
        for (int i = (int)Byte8Index.B0; i < message.Data.Length; i++)
        {
            data[i] = message.Data[i];
        }
        return data;
    }
}

class PowerConsumptionFeature : EnergyCounterReader
{
    public PowerConsumptionFeature(ICommunicationManager commManager)
          : base(commManager)
    {
        // Registers a table with one ulong column, using the same key as the table name, which
        // later resets and callbacks index by.
        DataTable temp = new DataTable(FeatureSet.EnergyMeter.ActualPowerConsumption);
        temp.Columns.Add(FeatureSet.EnergyMeter.ActualPowerConsumption, typeof(ulong));
        FeatureData.Add(FeatureSet.EnergyMeter.ActualPowerConsumption, temp);
    }

    internal void ResetPowerConsumption(NetworkNode node)
    {
        FeatureData[FeatureSet.EnergyMeter.ActualPowerConsumption].Clear();
        // Clears the old rows first, so after the queued read completes the table holds only the
        // new value.
        QueueAction(() => { ReadPowerConsumption(node); }, FeatureSet.EnergyMeter.ActualPowerConsumption, ReadWriteStatus.success, node);
    }

    protected virtual void ReadPowerConsumption(NetworkNode node)
    {
        ReadMemoryBank((ushort)ZWaveMemoryBank.Meter, (byte)MeterMemoryOffset.ActualPower,
                (byte)MemoryBankSize.Byte2, ReadActualPowerCB, node);
    }

    protected virtual void ReadActualPowerCB(CommunicationMessage message)
    {
        // Joins two bytes big-endian, with B0 as the high byte. For example, 0x01 and 0x2C give
        // 256 + 44 = 300.
        int actualPowerConsumption = (message.Data[(int)Byte2Index.B0] << 8) | message.Data[(int)Byte2Index.B1];
        AddPowerConsumptionRow(actualPowerConsumption);
    }

    protected void AddPowerConsumptionRow(int actualPowerConsumption)
    {
        FeatureData[FeatureSet.EnergyMeter.ActualPowerConsumption].Rows.Add(actualPowerConsumption);
    }
}

/// <summary>
/// Adds no members and only passes commManager up, so UnitOfEnergyFeature inherits the
/// power-consumption table.
/// </summary>
class ExtendedEnergyMeter : PowerConsumptionFeature
{
     public ExtendedEnergyMeter(ICommunicationManager commManager)
          : base(commManager)
    {
    }
}

class UnitOfEnergyFeature : ExtendedEnergyMeter
{
    public UnitOfEnergyFeature(ICommunicationManager commManager)
          : base(commManager)
    {
        // Registers two tables, each with one sbyte column keyed by its own name. One is for the
        // unit consumed and one for the total.
        DataTable unitOfEnergyConsumed = null, temp = new DataTable(FeatureSet.EnergyMeter.UnitOfEnergyConsumed);
        temp.Columns.Add(FeatureSet.EnergyMeter.UnitOfEnergyConsumed, typeof(sbyte));
        FeatureData.Add(FeatureSet.EnergyMeter.UnitOfEnergyConsumed, temp);

        unitOfEnergyConsumed = new DataTable(FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal);
        unitOfEnergyConsumed.Columns.Add(FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal, typeof(sbyte));
        FeatureData.Add(FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal, unitOfEnergyConsumed);
    }

    internal void ResetUnitOfEnergyConsumed(NetworkNode node)
    {
        FeatureData[FeatureSet.EnergyMeter.UnitOfEnergyConsumed].Clear();
        QueueAction(() => { ReadUnitOfEnergyConsumed(node); }, FeatureSet.EnergyMeter.UnitOfEnergyConsumed, ReadWriteStatus.success, node);
    }

    internal void ResetUnitOfEnergyConsumedTotal(NetworkNode node)
    {
        FeatureData[FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal].Clear();
        QueueAction(() => { ReadUnitOfEnergyConsumedTotal(node); }, FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal, ReadWriteStatus.success, node);
    }

    protected virtual void ReadUnitOfEnergyConsumed(NetworkNode node)
    {
        // Reads a single byte from the UnitConsumed offset. The total uses a separate offset and
        // callback.
        ReadMemoryBank((ushort)ZWaveMemoryBank.Meter, (byte)MeterMemoryOffset.UnitConsumed,
               (byte)MemoryBankSize.Byte1, HandleUnitOfEnergyConsumedMessage, node);
    }

    protected virtual void ReadUnitOfEnergyConsumedTotal(NetworkNode node)
    {
        ReadMemoryBank((ushort)ZWaveMemoryBank.Meter, (byte)MeterMemoryOffset.UnitConsumedTotal,
              (byte)MemoryBankSize.Byte1, CBReadUnitOfEnergyConsumedTotal, node);
    }

    protected virtual void HandleUnitOfEnergyConsumedMessage(CommunicationMessage message)
    {
        // The unchecked byte-to-sbyte cast turns values 128–255 into negatives. For example, 0xFF
        // is stored as -1.
        sbyte unitOfEnergyConsumed = (sbyte)(message.Data[(int)Byte1Index.B0]);
        AddUnitOfEnergyConsumedRow(unitOfEnergyConsumed);
    }

    protected virtual void CBReadUnitOfEnergyConsumedTotal(CommunicationMessage message)
    {
        // Uses the same decoding as the unit consumed, but appends to the total table instead.
        sbyte unitOfEnergyConsumedTotal = (sbyte)(message.Data[(int)Byte1Index.B0]);
        AddUnitOfEnergyConsumedTotalRow(unitOfEnergyConsumedTotal);
    }

    protected void AddUnitOfEnergyConsumedRow(sbyte unitOfEnergyConsumed)
    {
        FeatureData[FeatureSet.EnergyMeter.UnitOfEnergyConsumed].Rows.Add(unitOfEnergyConsumed);
    }

    protected void AddUnitOfEnergyConsumedTotalRow(sbyte unitOfEnergyConsumedTotal)
    {
        FeatureData[FeatureSet.EnergyMeter.UnitOfEnergyConsumedTotal].Rows.Add(unitOfEnergyConsumedTotal);
    }
}
