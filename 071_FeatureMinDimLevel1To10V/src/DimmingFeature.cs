/*
 * Reads and writes two settings of a network node, an enabled flag and a minimum dim level,
 * through queued memory-bank and command actions. Each entry point clears the matching FeatureData
 * entry and passes QueueAction a lambda, so the bus traffic runs later from the queue rather than
 * inside the call. Replies come back through handlers that turn message bytes into result rows via
 * AddEnabledRow or AddMinDimLevelRow. The minimum level is written as an unlock, write, lock
 * sequence on one memory bank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FeatureGenerics;
using CommLayer;
using CommLayerInterface;
using Utility;
using DeviceLayerInterface;

internal class DimmingFeature : NetworkNodeFeatureScript
{
    public DimmingFeature(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks() => new List<ushort>() { (ushort)ConstantPool.qd(22) };

    internal void RequestEnabled(NetworkLayout.NetworkNode node)
    {
        // Old rows are dropped before queueing, so earlier results are not mixed with the reply to
        // this read.
        FeatureData[Utility.FeatureSet.MinDimLevelOneToTenVolt.Enabled].Clear();
        QueueAction(() => ReadEnabledBank(node), Utility.FeatureSet.MinDimLevelOneToTenVolt.Enabled, (ReadWriteStatus)ConstantPool.qd(13), node);
    }

    internal void SetEnabled(bool enabled, NetworkLayout.NetworkNode node)
    {
        FeatureData[Utility.FeatureSet.MinDimLevelOneToTenVolt.Enabled].Clear();
        QueueAction(() => WriteEnabledCommand(enabled, node), Utility.FeatureSet.MinDimLevelOneToTenVolt.Enabled, (ReadWriteStatus)ConstantPool.qd(10), node);

    }

    internal override void ProcessNode(int minDimLevel, NetworkLayout.NetworkNode node)
    {
        // The range check runs at call time, before FeatureData is cleared or anything is queued,
        // so an out-of-range level throws and leaves earlier results in place.
        if (minDimLevel < ConstantPool.qd(9) || minDimLevel > ConstantPool.qd(17))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.LookupString(32349), StringLookup.LookupString(32329)));
        }
        FeatureData[Utility.FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel].Clear();
        QueueAction(() => HandleNodeWithLevel(minDimLevel, node), Utility.FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel, (ReadWriteStatus)ConstantPool.qd(10), node);
    }

    protected virtual void ReadEnabledBank(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantPool.qd(23), (byte)ConstantPool.qd(8), (byte)ConstantPool.qd(7), HandleEnabledReply, node);
    }

    protected virtual void WriteEnabledCommand(bool enabled, NetworkLayout.NetworkNode node)
    {
        byte[] data = new byte[ConstantPool.qd(13)];
        data[ConstantPool.qd(9)] = (byte)ConstantPool.qd(10);
        data[ConstantPool.qd(7)] = Convert.ToByte(enabled);
        // The buffer is reversed after filling, so the flag byte and the other set byte end up at
        // mirrored indices in what is sent.
        Array.Reverse(data);

        WriteCommandEntry((ushort)ConstantPool.qd(24), (byte)ConstantPool.qd(13), data, node, ConstantPool.qd(7) != 0);
    }

    protected virtual void HandleEnabledReply(CommLayerInterface.CommunicationMessage message)
    {
        // BitArray numbers bits from the least significant bit of the first byte upward, so index
        // n selects bit n%8 of byte n/8.
        BitArray bitArray = new BitArray(message.Data);

        AddEnabledRow(bitArray[ConstantPool.qd(10)]);
    }

    protected override void readOneToTenMinimumDimLevel(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantPool.qd(22), (byte)ConstantPool.qd(11), (byte)ConstantPool.qd(7), minDimLevelResponseHandler, node);
    }

    protected override void HandleNodeWithLevel(int minDimLevel, NetworkLayout.NetworkNode node)
    {
        byte[] minDimLevelData = new byte[ConstantPool.qd(7)];
        minDimLevelData[ConstantPool.qd(9)] = (byte)minDimLevel;

        // The write sits between an unlock and a lock of the same bank; the level is cast to a
        // single byte, so any bits above the low eight are dropped.
        UnlockMemoryBank((ushort)ConstantPool.qd(22), node);
        WriteMemoryBank((ushort)ConstantPool.qd(22), (byte)ConstantPool.qd(11), minDimLevelData, node);
        LockMemoryBank((ushort)ConstantPool.qd(22), node);
    }

    private void minDimLevelResponseHandler(CommLayerInterface.CommunicationMessage message)
    {
        int minDimLevelData = message.Data[ConstantPool.qd(9)];
        AddMinDimLevelRow(minDimLevelData);
    }
}
