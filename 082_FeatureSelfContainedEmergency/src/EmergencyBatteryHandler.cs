/*
 * Reads and writes a node's self-contained emergency battery settings through one memory bank,
 * whose index comes from AddressTable.mn(7) in every call here. ReadNodeSettings requests part of
 * that bank and passes HandleMessage as the callback, which splits the reply's bytes into rows of
 * three FeatureData tables. The write methods share one pattern: unlock the bank, write a byte
 * array at an offset, then lock it again for the same node.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class EmergencyBatteryHandler : SelfContainedEmergencyFeature
{
    public EmergencyBatteryHandler(ICommunicationManager commManager)
        : base(commManager) { }

    /// <summary>
    /// Reports only the one bank that every read and write in this handler uses.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (UInt16)AddressTable.mn(7) };
    }

    protected override void ReadNodeSettings(NetworkNode node)
    {
        // The start offset and the read size are also taken from the address table.
        this.ReadMemoryBank((UInt16)AddressTable.mn(7), (byte)AddressTable.mn(5), (byte)AddressTable.mn(8), new Action<CommunicationMessage>(HandleMessage), node);
    }

    protected override void WriteNodeValues(byte[] values, NetworkNode node)
    {
        // Unlock, write and lock all name the same bank and node, and the write sits between the
        // other two so the bank ends up locked again.
        this.UnlockMemoryBank((UInt16)AddressTable.mn(7), node);
        this.WriteMemoryBank((UInt16)AddressTable.mn(7), (byte)AddressTable.mn(5), values, node);
        this.LockMemoryBank((UInt16)AddressTable.mn(7), node);
    }

    protected override void WriteBatteryCapacity(byte value, NetworkNode node)
    {
        this.UnlockMemoryBank((UInt16)AddressTable.mn(7), node);

        // The buffer holds the value only in the slot at mn(1), and any other slots keep their
        // default zero.
        byte[] data = new byte[AddressTable.mn(2)];
        data[AddressTable.mn(1)] = value;
        this.WriteMemoryBank((UInt16)AddressTable.mn(7), (byte)AddressTable.mn(9), data, node);

        this.LockMemoryBank((UInt16)AddressTable.mn(7), node);
    }

    protected override void WriteBatteryType(byte value, NetworkNode node)
    {
        // Follows the same steps as WriteBatteryCapacity and differs only in the write offset.
        this.UnlockMemoryBank((UInt16)AddressTable.mn(7), node);

        byte[] data = new byte[AddressTable.mn(2)];
        data[AddressTable.mn(1)] = value;
        // The battery type is written at the offset named for battery type; that offset and
        // the one used by WriteBatteryCapacity both go through the address table.
        this.WriteMemoryBank((UInt16)AddressTable.mn(7), (byte)AddressTable.mn(START_BATTERY_TYPE_ADDR), data, node);

        this.LockMemoryBank((UInt16)AddressTable.mn(7), node);
    }

    protected override void HandleMessage(CommunicationMessage message)
    {
        // Each field is one byte taken from message.Data at an index from the table, so a reply
        // shorter than the largest index makes the indexing throw.
        Byte featureFlags = message.Data[AddressTable.mn(1)];
        Byte uliPresence = message.Data[AddressTable.mn(2)];
        Byte productId = message.Data[AddressTable.mn(3)];
        Byte functionalProfile = message.Data[AddressTable.mn(4)];
        Byte virtualCodeId = message.Data[AddressTable.mn(5)];
        Byte focusState = message.Data[AddressTable.mn(6)];
        Byte rating = message.Data[AddressTable.mn(0)];
        Byte batteryType = message.Data[AddressTable.mn(START_BATTERY_TYPE_ADDR)];

        // Rows are appended and never replaced, so reading the same node twice leaves two rows in
        // each table.
        DataRowCollection valueRows = FeatureData[Utility.FeatureSet.SelfContainedEmergency.Values].Rows;
        object[] values = new object[AddressTable.mn(0)];
        values[AddressTable.mn(1)] = featureFlags;
        values[AddressTable.mn(2)] = uliPresence;
        values[AddressTable.mn(3)] = productId;
        values[AddressTable.mn(4)] = functionalProfile;
        values[AddressTable.mn(5)] = virtualCodeId;
        values[AddressTable.mn(6)] = focusState;
        valueRows.Add(values);

        // Capacity and type each get a single-value row in their own table rather than columns in
        // the values row.
        DataRowCollection capacityRows = FeatureData[Utility.FeatureSet.SelfContainedEmergency.EmBatteryCapacity].Rows;
        object[] capacity = new object[AddressTable.mn(2)];
        capacity[AddressTable.mn(1)] = rating;
        capacityRows.Add(capacity);

        DataRowCollection typeRows = FeatureData[Utility.FeatureSet.SelfContainedEmergency.EmBatteryType].Rows;
        object[] type = new object[AddressTable.mn(2)];
        type[AddressTable.mn(1)] = batteryType;
        typeRows.Add(type);
    }
}
