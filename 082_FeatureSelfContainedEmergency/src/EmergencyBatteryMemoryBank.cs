/*
 * Reads and writes one memory bank of a network node that holds emergency battery settings, using
 * the read, write, unlock and lock operations inherited from MemoryBankAccessor. The three write
 * methods share one pattern: unlock the bank, write, then lock it again. A read hands its reply to
 * HandleBatteryTypeResponse. ProcessBatteryMessage splits a reply's data bytes into rows of three
 * FeatureData tables: values, capacity and type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommLayerInterface;
using FeatureGenerics;
using NetworkLayout;

internal class EmergencyBatteryMemoryBank : MemoryBankAccessor
{
    public EmergencyBatteryMemoryBank(CommLayer.ICommunicationManager commManager) : base(commManager) { }

    /// <summary>
    /// Reports the one bank this class touches, the same bank number used by every read and write
    /// below.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)ValueTable.mn(7) };
    }

    /// <summary>
    /// The reply is delivered to HandleBatteryTypeResponse rather than returned from this method.
    /// </summary>
    protected override void ReadBatteryBank(NetworkNode node)
    {
        ReadMemoryBank((ushort)ValueTable.mn(7), (byte)ValueTable.mn(5), (byte)ValueTable.mn(8), new Action<CommunicationMessage>(HandleBatteryTypeResponse), node);
    }

    /// <summary>
    /// Writes the caller's bytes as given, with no length check here, keeping the unlock-write-lock
    /// order the other writes follow.
    /// </summary>
    protected override void WriteBatteryBank(byte[] values, NetworkNode node)
    {
        UnlockMemoryBank((ushort)ValueTable.mn(7), node);
        WriteMemoryBank((ushort)ValueTable.mn(7), (byte)ValueTable.mn(5), values, node);
        LockMemoryBank((ushort)ValueTable.mn(7), node);
    }

    protected override void WriteBatteryStatusByte(byte value, NetworkNode node)
    {
        UnlockMemoryBank((ushort)ValueTable.mn(7), node);
        // Only one slot of the new buffer is set; the rest stay zero from array initialisation, so
        // those bytes are written as zero too.
        byte[] data = new byte[ValueTable.mn(2)];
        data[ValueTable.mn(1)] = value;
        WriteMemoryBank((ushort)ValueTable.mn(7), (byte)ValueTable.mn(9), data, node);
        LockMemoryBank((ushort)ValueTable.mn(7), node);
    }

    protected override void WriteBatteryCapacityByte(byte value, NetworkNode node)
    {
        UnlockMemoryBank((ushort)ValueTable.mn(7), node);
        byte[] data = new byte[ValueTable.mn(2)];
        data[ValueTable.mn(1)] = value;
        // Same as the status write except for the start offset, START_BATTERY_CAPACITY_ADDR.
        WriteMemoryBank((ushort)ValueTable.mn(7), (byte)ValueTable.mn(START_BATTERY_CAPACITY_ADDR), data, node);
        LockMemoryBank((ushort)ValueTable.mn(7), node);
    }

    protected override void ProcessBatteryMessage(CommunicationMessage message)
    {
        // All bytes are read before any row is added, so a reply too short for any index throws
        // IndexOutOfRangeException and leaves the tables unchanged.
        byte value1 = message.Data[ValueTable.mn(1)];
        byte value2 = message.Data[ValueTable.mn(2)];
        byte value3 = message.Data[ValueTable.mn(3)];
        byte value4 = message.Data[ValueTable.mn(4)];
        byte value5 = message.Data[ValueTable.mn(5)];
        byte value6 = message.Data[ValueTable.mn(6)];
        byte batteryCapacity = message.Data[ValueTable.mn(0)];
        byte emBatteryType = message.Data[ValueTable.mn(START_BATTERY_TYPE_ADDR)];

        // Each reply appends a new row to each table, so repeated reads add rows rather than
        // replacing earlier ones.
        DataRowCollection valuesRows = FeatureData[Utility.FeatureSet.SelfContainedEmergency.Values].Rows;
        object[] valuesRow = new object[ValueTable.mn(0)];
        valuesRow[ValueTable.mn(1)] = value1;
        valuesRow[ValueTable.mn(2)] = value2;
        valuesRow[ValueTable.mn(3)] = value3;
        valuesRow[ValueTable.mn(4)] = value4;
        valuesRow[ValueTable.mn(5)] = value5;
        valuesRow[ValueTable.mn(6)] = value6;
        valuesRows.Add(valuesRow);

        DataRowCollection capacityRows = FeatureData[Utility.FeatureSet.SelfContainedEmergency.EmBatteryCapacity].Rows;
        object[] capacityRow = new object[ValueTable.mn(2)];
        capacityRow[ValueTable.mn(1)] = batteryCapacity;
        capacityRows.Add(capacityRow);

        DataRowCollection typeRows = FeatureData[Utility.FeatureSet.SelfContainedEmergency.EmBatteryType].Rows;
        object[] typeRow = new object[ValueTable.mn(2)];
        typeRow[ValueTable.mn(1)] = emBatteryType;
        typeRows.Add(typeRow);
    }
}
