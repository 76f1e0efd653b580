/*
 * Stores the minimum dim level as a scaled 16-bit value in one memory bank. ProcessNode checks the
 * range, multiplies by the ConstantPool.wy(0) factor and rounds before queueing the write. The
 * read handler divides by the same factor and rounds, so a value read back can differ from the one
 * requested.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FeatureGenerics;
using CommLayer;
using CommLayerInterface;
using Utility;
using DeviceLayerInterface;

internal class MinDimLevelBankFeature : NetworkNodeFeatureScript
{
    public MinDimLevelBankFeature(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks() => new List<ushort>() { (ushort)ConstantPool.qd(19) };

    internal override void ProcessNode(int minDimLevel, NetworkLayout.NetworkNode node)
    {
        if (minDimLevel < ConstantPool.qd(20) || minDimLevel > ConstantPool.qd(17))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringLookup.LookupString(32360), StringLookup.LookupString(32356)));
        }
        // Math.Round rounds halves to even here, so a scaled product of 12.5 becomes 12 and 13.5
        // becomes 14.
        int minDimLevelData = (int)Math.Round(minDimLevel * ConstantPool.wy(0));
        FeatureData[Utility.FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel].Clear();
        QueueAction(() => HandleNodeWithLevel(minDimLevelData, node), Utility.FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel, (ReadWriteStatus)ConstantPool.qd(10), node);
    }
    protected override void readOneToTenMinimumDimLevel(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantPool.qd(19), (byte)ConstantPool.qd(21), (byte)ConstantPool.qd(7), minDimLevelOneToTenReadResponse, node);
    }
    protected override void HandleNodeWithLevel(int minDimLevel, NetworkLayout.NetworkNode node)
    {
        // Convert.ToUInt16 throws OverflowException outside 0 to 65535; BitConverter.GetBytes
        // returns the two bytes in the machine's byte order.
        byte[] minDimLevelData = BitConverter.GetBytes(Convert.ToUInt16(minDimLevel));

        base.UnlockMemoryBank((ushort)ConstantPool.qd(19), node);
        WriteMemoryBank((ushort)ConstantPool.qd(19), (byte)ConstantPool.qd(21), minDimLevelData, node);
        base.LockMemoryBank((ushort)ConstantPool.qd(19), node);
    }
    private void minDimLevelOneToTenReadResponse(CommLayerInterface.CommunicationMessage message)
    {
        // Both bytes of the stored 16-bit value are used, in the same byte order as the write.
        int minDimLevelData = BitConverter.ToUInt16(message.Data, ConstantPool.qd(9));
        // The division is done in floating point before rounding, undoing the scaling applied in
        // ProcessNode.
        minDimLevelData = (int)Math.Round(minDimLevelData / ConstantPool.wy(0));
        AddMinDimLevelRow(minDimLevelData);
    }
}
