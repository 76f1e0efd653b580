/*
 * Reads and writes a node's DMX address and grouping settings through one memory bank, selected by
 * Constants.me(11), by overriding DriverBase's read and write hooks. Each read passes an offset, a
 * length and a callback to ReadMemoryBank. The callback decodes the returned bytes and adds a row
 * to the matching FeatureData table. Each write encodes its values into byte arrays and sends them
 * between unlock and lock calls on the same bank.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;
using Utility;

internal class AddressingDriver : DriverBase
{
    internal AddressingDriver(ICommunicationManager commManager) : base(commManager) { }

    /// <summary>
    /// Reports the single bank that every read and write in this class addresses. A subclass that
    /// moves the data to another bank must override this together with the read and write methods.
    /// </summary>
    public override List<UInt16> UsedMemoryBanks() => new List<UInt16> { (UInt16)Constants.me(11) };

    protected override void ReadDmxAddress(NetworkNode node)
    {
        ReadMemoryBank((UInt16)Constants.me(11), (byte)Constants.me(12), (byte)Constants.me(0), OnDmxAddressReceived, node);
    }

    protected override void ReadGrouping(NetworkNode node)
    {
        // The size is requested before the address because OnGroupAddressReceived pairs the
        // received address with whatever _groupSize last held.
        ReadMemoryBank((UInt16)Constants.me(11), (byte)Constants.me(9), (byte)Constants.me(1), OnGroupSizeReceived, node);
        ReadMemoryBank((UInt16)Constants.me(11), (byte)Constants.me(7), (byte)Constants.me(1), OnGroupAddressReceived, node);
    }

    protected override void WriteDmxAddress(Int32 dmxAddress, NetworkNode node)
    {
        Byte[] data = new byte[Constants.me(0)];
        // Splits the address into a high part, shifted right by Constants.me(5) and masked, and a
        // low part that is only masked. OnDmxAddressReceived reverses this by shifting and ORing
        // the same two indices.
        data[Constants.me(2)] = (byte)((dmxAddress >> Constants.me(5)) & Constants.me(10));
        data[Constants.me(1)] = (byte)(dmxAddress & Constants.me(10));
        UnlockMemoryBank((UInt16)Constants.me(11), node);
        WriteMemoryBank((UInt16)Constants.me(11), (byte)Constants.me(12), data, node);
        LockMemoryBank((UInt16)Constants.me(11), node);
    }

    protected override void WriteGrouping(Int32 groupSize, Int32 groupAddress, NetworkNode node)
    {
        UnlockMemoryBank((UInt16)Constants.me(11), node);
        Byte[] addressData = new byte[Constants.me(1)];
        // The cast keeps only the low eight bits, so a group address of 300 is stored as 44. The
        // size below is cut the same way.
        addressData[Constants.me(2)] = (byte)groupAddress;
        WriteMemoryBank((UInt16)Constants.me(11), (byte)Constants.me(7), addressData, node);
        Byte[] sizeData = new byte[Constants.me(1)];
        sizeData[Constants.me(2)] = (byte)groupSize;
        WriteMemoryBank((UInt16)Constants.me(11), (byte)Constants.me(9), sizeData, node);
        LockMemoryBank((UInt16)Constants.me(11), node);
    }

    protected void OnDmxAddressReceived(CommunicationMessage message)
        => AddDmxAddressRow(message.Data[Constants.me(2)] << Constants.me(5) | message.Data[Constants.me(1)]);

    protected void OnGroupSizeReceived(CommunicationMessage message)
        => _groupSize = message.Data[Constants.me(2)];

    protected void OnGroupAddressReceived(CommunicationMessage message)
        => AddGroupingRow(_groupSize, message.Data[Constants.me(2)]);

    protected void AddGroupingRow(Int32 groupSize, Int32 groupAddress)
    {
        Object[] values = new Object[Constants.me(0)];
        values[Constants.me(2)] = groupSize;
        values[Constants.me(1)] = groupAddress;
        // Each row holds the group size and address in the column order set by the two indices
        // above.
        FeatureData[FeatureSet.DriverAddressing.Grouping].Rows.Add(values);
    }

    protected void AddDmxAddressRow(Int32 dmxAddress)
    {
        Object[] values = new Object[Constants.me(1)];
        values[Constants.me(2)] = dmxAddress;
        FeatureData[FeatureSet.DriverAddressing.DmxAddress].Rows.Add(values);
    }
}
