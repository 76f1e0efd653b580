using System;
using System.Collections.Generic;
using System.Linq;

using CommLayerInterface;
using CommLayer;
using NetworkLayout;
using DeviceLayerInterface;
using Utility;

class PowerCounterDevice : EnergyMeterScriptBase2
{
    public PowerCounterDevice(ICommunicationManager commManager) : base(commManager){}

    // Returns the memory banks that are expected to be used by this feature.
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>
        {
            
        };
    }

    // Reads the ActivePowerImport value stored in the device
    protected override void ExecuteConsumedRead(NetworkNode node)
    {
        // The bank, offset and length arguments come from ValueHelper.pp, so changing those
        // indices changes which device bytes are read.
        base.ReadMemoryBank((ushort)ValueHelper.pp(6),
                            (byte)ValueHelper.pp(7), (byte)ValueHelper.pp(8),
                            OnConsumedMessage, node);
    }

    // Reads the ActivePowerExport value stored in the device
    protected override void ExecuteConsumedTotalRead(NetworkNode node)
    {
        // Shares the first and third ReadMemoryBank arguments with ExecuteConsumedRead and differs
        // only in the offset argument.
        base.ReadMemoryBank((ushort)ValueHelper.pp(6),
                            (byte)ValueHelper.pp(3), (byte)ValueHelper.pp(8),
                            OnConsumedTotalMessage, node);
    }

    // Resets the CumulativeActivePowerImport_Export to zero
    protected override void ExecuteConsumedReset(NetworkNode node)
    {
        // The payload is always eight bytes; only one element is explicitly set to zero and the
        // rest stay at their default zero.
        byte[] time = new byte[8];
        time[ValueHelper.pp(10)] = 0x00;
        WriteCommandEntry((ushort)ValueHelper.pp(11),
                          (byte)ValueHelper.pp(3),
                          time, node, true);
    }

    //
    // Callback for when the energy meter requests the unit of active power import
    //
    protected override void OnConsumedMessage(CommunicationMessage message)
    {
        // The counter bytes are reordered by BytesToUInt64 before the value is stored as a
        // consumed row.
        AddConsumedRow(BytesToUInt64(ExtractMessageData(message)));
    }

    //
    // Callback for when the energy meter requests the unit of active power export
    //
    protected override void OnConsumedTotalMessage(CommunicationMessage message)
    {
        AddConsumedTotalRow(BytesToUInt64(ExtractMessageData(message)));
    }

    //
    // byte order of data type "uint48" and "uint96" is Least Significant Octet First
    //   Need to reverse the byte order
    // Need to rearrange the message bytes to match the data type
    //   See Bluetooth Mesh Device Properties Section 2.2.2.2.1 (page 18)
    //
    protected ulong BytesToUInt64(byte[] energyCounters)
    {
        // Only six of the eight bytes are assigned here, so the two remaining bytes stay zero and
        // the result never exceeds the range those six bytes can hold.
        byte[] data = new byte[8];
        // The source must hold at least as many bytes as the highest index read below, or this
        // throws IndexOutOfRangeException.
        data[ValueHelper.pp(5)] = energyCounters[0];
        data[ValueHelper.pp(12)] = energyCounters[1];
        data[ValueHelper.pp(3)] = energyCounters[ValueHelper.pp(5)];
        data[ValueHelper.pp(13)] = energyCounters[ValueHelper.pp(12)];
        data[ValueHelper.pp(8)] = energyCounters[ValueHelper.pp(3)];
        data[ValueHelper.pp(10)] = energyCounters[ValueHelper.pp(13)];

        // Check if system is in little endian format
        // In little endian, byte order needs to be reversed before converting to uint64
        // In big endian, byte order does not need to be reversed
        if (BitConverter.IsLittleEndian)
            Array.Reverse(data);
        // After the optional reverse, BitConverter reads the bytes in the machine's native order,
        // so the result is the same on both endiannesses.
        return BitConverter.ToUInt64(data, 0);
    }

    // Reorders the message data because of the way the mesh message data is sent
    protected byte[] ExtractMessageData(CommunicationMessage message)
    {
        // Copies every byte unchanged into a new array, so later changes to the result do not
        // touch message.Data.
        byte[] messageArray = new byte[message.Data.Length];
        for (int i = 0; i < message.Data.Length; ++i)
            messageArray[i] = message.Data[i];
        return messageArray;
    }
}
