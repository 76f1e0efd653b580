/*
 * Stores a working-hours count on a network node as four big-endian bytes in one memory bank, and
 * reads it back into an hours row. WriteHours checks the range, clears the cached feature value
 * and passes WriteHoursToNode to QueueAction as a deferred action. That method unlocks the bank,
 * writes to it and relocks it. Reading goes through NodeCommandReadWorkingHours, and HandleMessage
 * decodes the reply.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using Utility;

internal class WorkingHoursCommand : WorkingHoursScript
{
    /// <summary>
    /// The read and write paths share this bank, start offset and length, so both address the same
    /// bytes.
    /// </summary>
    private static readonly ushort _workingHoursMemoryBank = (ushort)ConstantLookup.Get(5);
    private static readonly byte _workingHoursMemoryBankStartRelativeAddress = (byte)ConstantLookup.Get(6);
    private static readonly byte _readLength = (byte)ConstantLookup.Get(4);
    private static readonly int _minWorkingHours = ConstantLookup.Get(2);
    private static readonly int _maxWorkingHours = ConstantLookup.Get(3);

    public WorkingHoursCommand(ICommunicationManager commManager) : base(commManager)
    {
    }

    public override void WriteHours(int workingHours, NetworkNode node)
    {
        if (workingHours > _maxWorkingHours || workingHours < _minWorkingHours)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringResources.Lookup(38660), StringResources.Lookup(38713)));

        FeatureData[FeatureSet.WorkingHours.Value].Clear();

        QueueAction(() => WriteHoursToNode(workingHours, node), FeatureSet.WorkingHours.Value, ReadWriteStatus.WaitingForWriting, node);
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { _workingHoursMemoryBank };
    }

    protected override void NodeCommandReadWorkingHours(NetworkNode node)
    {
        ReadMemoryBank(_workingHoursMemoryBank, _workingHoursMemoryBankStartRelativeAddress, _readLength, HandleMessage, node);
    }

    protected override void WriteHoursToNode(int workingHours, NetworkNode node)
    {
        // NOTE: Regardless of the endianness of the PC/Device, values sent to the device
        // are always Big Endian and numbers read back from the device are Big Endian. 
        byte[] data = BitConverter.GetBytes(Convert.ToUInt32(workingHours));

        Array.Reverse(data);
        UnlockMemoryBank(_workingHoursMemoryBank, node);
        WriteMemoryBank(_workingHoursMemoryBank, _workingHoursMemoryBankStartRelativeAddress, data, node);
        LockMemoryBank(_workingHoursMemoryBank, node);
    }

    protected override void HandleMessage(CommunicationMessage message)
    {
        byte[] messageData = message.Data;

        // Reverses the reply array in place before BitConverter reads four bytes starting at
        // offset ConstantLookup.Get(2).
        Array.Reverse(messageData);
        int workingHours = BitConverter.ToInt32(messageData, ConstantLookup.Get(2));

        AddHoursRow(workingHours);
    }
}
