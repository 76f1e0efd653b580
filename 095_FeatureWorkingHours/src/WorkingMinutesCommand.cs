/*
 * Stores working hours on a node as a minute count. WriteHours multiplies by
 * _workingHoursPercentage, range-checks the product and queues WriteHoursToNode, which sends the
 * value as a command entry rather than a bank write. Reading fetches bytes from a memory bank;
 * HandleMessage rebuilds the minute count from them and divides back to hours. The bank fields are
 * protected so that WorkingMinutesBytesCommand can write to the same bank.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using Utility;

internal class WorkingMinutesCommand : WorkingHoursScript
{
    private static readonly int _workingHoursPercentage = ConstantLookup.Get(7);
    private static readonly int _minWorkingMinutes = ConstantLookup.Get(2);
    private static readonly int _maxWorkingMinutes = ConstantLookup.Get(8);

    protected static readonly ushort _workingHoursMemoryBank = (ushort)ConstantLookup.Get(9);
    protected static readonly byte _workingHoursMemoryBankStartRelativeAddress = (byte)ConstantLookup.Get(10);
    private static readonly byte _readLength = (byte)ConstantLookup.Get(6);

    private static readonly ushort _commandEntryAddress = (ushort)ConstantLookup.Get(11);
    private static readonly byte _commandEntryRelativeAddress = (byte)ConstantLookup.Get(12);

    public WorkingMinutesCommand(ICommunicationManager commManager) : base(commManager)
    {
    }

    public override void WriteHours(int workingHours, NetworkNode node)
    {
        // The check applies to the minutes, not the hours. The highest accepted hours value is
        // therefore set by _maxWorkingMinutes divided by the factor.
        int workingHoursInMinutes = workingHours * _workingHoursPercentage;

        if (workingHoursInMinutes > _maxWorkingMinutes || workingHoursInMinutes < _minWorkingMinutes)
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringResources.Lookup(38700), StringResources.Lookup(38689)));

        FeatureData[FeatureSet.WorkingHours.Value].Clear();

        QueueAction(() => WriteHoursToNode(workingHoursInMinutes, node), FeatureSet.WorkingHours.Value, ReadWriteStatus.WaitingForWriting, node);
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
        byte[] data = BitConverter.GetBytes(Convert.ToUInt32(workingHours));

        Array.Reverse(data);
        byte[] commandData = ShiftBytesLeft(data);
        WriteCommandEntry(_commandEntryAddress, _commandEntryRelativeAddress, commandData, node, ConstantLookup.Get(1) != 0);
    }

    protected override void HandleMessage(CommunicationMessage message)
    {
        byte[] messageData = message.Data;

        // Combines three reply bytes by shift and add. It uses the same indices and shifts that
        // WorkingMinutesBytesCommand uses to build them.
        int workingHoursInMinutes = (messageData[ConstantLookup.Get(2)] << ConstantLookup.Get(13)) + (messageData[ConstantLookup.Get(1)] << ConstantLookup.Get(14)) + (messageData[ConstantLookup.Get(0)]);
        // Integer division truncates, so a minute count that is not a whole multiple of the factor
        // loses the remainder on read.
        int workingHours = workingHoursInMinutes / _workingHoursPercentage;

        AddHoursRow(workingHours);
    }

    protected byte[] ShiftBytesLeft(byte[] param)
    {
        // Returns an array of the input's length. For each visited i, param[i] goes to index i
        // minus ConstantLookup.Get(1). The last slot is then set to ConstantLookup.Get(0),
        // overriding anything the loop put there.
        byte[] retValue = new byte[param.Length];

        for (int i = ConstantLookup.Get(1); i < param.Length; i += ConstantLookup.Get(1))
            retValue[i - ConstantLookup.Get(1)] = param[i];

        retValue[retValue.Length - ConstantLookup.Get(1)] = (byte)ConstantLookup.Get(0);

        return retValue;
    }
}
