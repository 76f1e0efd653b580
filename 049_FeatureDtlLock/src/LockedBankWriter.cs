/*
 * Reads and writes one lock byte held in a single memory bank of a network node. Reading requests
 * the bank, and the callback copies one byte of the reply into a new row of the Enabled feature
 * table; writing unlocks, writes and relocks the bank in that order.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using Utility;

internal class LockedBankWriter : DtlLockScript {

    private static ushort MemBank { get { return (ushort)ConstantTable.lj(4); } }

    private static byte BankOffset { get { return (byte)ConstantTable.lj(3); } }

    private static byte BankLength { get { return (byte)ConstantTable.lj(1); } }

    private static int FirstByte { get { return ConstantTable.lj(0); } }

    internal LockedBankWriter (ICommunicationManager manager) : base(manager) {
    }

    public override List<ushort> UsedMemoryBanks() {  return   new List<ushort>() { MemBank}; }

    protected override void ReadValue(NetworkNode node) {

        ReadMemoryBank(MemBank, BankOffset, BankLength, new Action<CommunicationMessage>(OnBankRead), node);
    }

    protected override void ApplyLockValue(byte value, NetworkNode node) {

        var numUserMembytes = BankLength;
        // The new array is zero-filled, so the write sets every other byte in the range to zero.
        Byte[] userMemBytes = new byte[numUserMembytes];
        userMemBytes[FirstByte] = value;
        UnlockMemoryBank(MemBank, node);
        WriteMemoryBank(MemBank, BankOffset, userMemBytes, node);
        LockMemoryBank(MemBank, node);
    }

    private void OnBankRead(CommunicationMessage message) {

        DataRowCollection rows = FeatureData[FeatureSet.DtlLock.Enabled].Rows;
        // Only the FirstByte column is filled; the other columns of the row stay null.
        object[] row = new object[BankLength];
        row[FirstByte] = message.Data[FirstByte];
        rows.Add(row);
    }
}
