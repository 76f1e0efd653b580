/*
 * Moves the addressing data to the bank selected by Constants.me(6) and adds a personality value
 * stored in the same bank. Every read and write of the base class is overridden only to change the
 * bank and offsets. The decoding callbacks, the _groupSize handoff and the row builders are
 * inherited unchanged. Personality follows the same pattern: a one-byte read whose callback adds a
 * row to the Personality table, and a one-byte write between unlock and lock calls.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;
using Utility;

internal class PersonalityDriver : AddressingDriver
{
    internal PersonalityDriver(ICommunicationManager commManager) : base(commManager) { }

    /// <summary>
    /// Replaces the base class list rather than extending it, so only this bank is reported.
    /// </summary>
    public override List<UInt16> UsedMemoryBanks() => new List<UInt16> { (UInt16)Constants.me(6) };

    protected override void ReadDmxAddress(NetworkNode node)
    {
        ReadMemoryBank((UInt16)Constants.me(6), (byte)Constants.me(4), (byte)Constants.me(0), OnDmxAddressReceived, node);
    }

    protected override void ReadPersonality(NetworkNode node)
    {
        ReadMemoryBank((UInt16)Constants.me(6), (byte)Constants.me(7), (byte)Constants.me(1), OnPersonalityReceived, node);
    }

    protected override void ReadGrouping(NetworkNode node)
    {
        // Size is read before address here too, since the inherited OnGroupAddressReceived
        // combines the address with the stored _groupSize. These offsets differ from the base
        // class, so both reads must change together if the layout moves.
        ReadMemoryBank((UInt16)Constants.me(6), (byte)Constants.me(8), (byte)Constants.me(1), OnGroupSizeReceived, node);
        ReadMemoryBank((UInt16)Constants.me(6), (byte)Constants.me(9), (byte)Constants.me(1), OnGroupAddressReceived, node);
    }

    protected override void WriteDmxAddress(Int32 dmxAddress, NetworkNode node)
    {
        Byte[] data = new byte[Constants.me(0)];
        // Uses the same split as the base class, so the inherited OnDmxAddressReceived still
        // decodes it. Only the bank and offset differ.
        data[Constants.me(2)] = (byte)((dmxAddress >> Constants.me(5)) & Constants.me(10));
        data[Constants.me(1)] = (byte)(dmxAddress & Constants.me(10));
        UnlockMemoryBank((UInt16)Constants.me(6), node);
        WriteMemoryBank((UInt16)Constants.me(6), (byte)Constants.me(4), data, node);
        LockMemoryBank((UInt16)Constants.me(6), node);
    }

    protected override void WritePersonality(Byte personality, NetworkNode node)
    {
        UnlockMemoryBank((UInt16)Constants.me(6), node);
        Byte[] data = new byte[Constants.me(1)];
        // The personality arrives as a Byte, so unlike the grouping values it needs no truncating
        // cast.
        data[Constants.me(2)] = personality;
        WriteMemoryBank((UInt16)Constants.me(6), (byte)Constants.me(7), data, node);
        LockMemoryBank((UInt16)Constants.me(6), node);
    }

    protected override void WriteGrouping(Int32 groupSize, Int32 groupAddress, NetworkNode node)
    {
        UnlockMemoryBank((UInt16)Constants.me(6), node);
        Byte[] addressData = new byte[Constants.me(1)];
        addressData[Constants.me(2)] = (byte)groupAddress;
        WriteMemoryBank((UInt16)Constants.me(6), (byte)Constants.me(9), addressData, node);
        Byte[] sizeData = new byte[Constants.me(1)];
        sizeData[Constants.me(2)] = (byte)groupSize;
        WriteMemoryBank((UInt16)Constants.me(6), (byte)Constants.me(8), sizeData, node);
        LockMemoryBank((UInt16)Constants.me(6), node);
    }

    protected void OnPersonalityReceived(CommunicationMessage message)
        => AddPersonalityRow(message.Data[Constants.me(2)]);

    protected void AddPersonalityRow(Byte personality)
    {
        Object[] values = new Object[Constants.me(1)];
        values[Constants.me(2)] = personality;
        FeatureData[FeatureSet.DriverAddressing.Personality].Rows.Add(values);
    }
}
