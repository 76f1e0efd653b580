/*
 * Validates a working-hours value of 0 to 255, queues a write of it to a node's working-hours
 * memory bank, and reads it back as four bytes. ScheduleWorkingHours clears the stored
 * working-hours feature data, then queues WriteWorkingHours for the node. WriteWorkingHours
 * unlocks the bank, writes the bytes and locks it again. GetWorkingHours reads the bank and passes
 * the reply to HandleReadResponse, which decodes the bytes and reports the count through
 * WorkingHoursInHours.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using Utility;
using NetworkLayout;
using FeatureGenerics;

class WorkingHoursSync : NetworkFeature
{
    public WorkingHoursSync(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    #region Feature Interface

    public override void ScheduleWorkingHours(int workingHours, NetworkNode node)
    {
        // Values outside one unsigned byte's range throw before anything is cleared or queued, so
        // a rejected call leaves the stored feature data as it was.
        if (workingHours < 0 || workingHours > 255)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "WorkingHours", "0-255"));
        }

        // The stored working-hours data is cleared when the write is queued, not when the queued
        // action later runs.
        FeatureData[FeatureSet.WorkingHours.Value].Clear();
        QueueAction(() => WriteWorkingHours(workingHours, node), FeatureSet.WorkingHours.Value, ReadWriteStatus.Write, node);
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { HmmLib.BankWorkingHoursV1 };
    }

    #endregion

    #region Helper Functions

    protected override void GetWorkingHours(NetworkNode node)
    {
        ReadMemoryBank(HmmLib.BankWorkingHoursV1, HmmLib.BankWorkingHoursAddressV1, HmmLib.BankWorkingHoursLengthV1, HandleReadResponse, node);
    }

    protected override void WriteWorkingHours(int workingHours, NetworkNode node)
    {
        var workingHoursLittleEndian = BitConverter.GetBytes(Convert.ToUInt32(workingHours));

        // On a little-endian host GetBytes gives the low byte first, so reversing sends the most
        // significant byte first: 200 becomes 00 00 00 C8.
        System.Array.Reverse(workingHoursLittleEndian);
        // The bank is unlocked, written and locked again in this order for each write.
        UnlockMemoryBank(HmmLib.BankWorkingHoursV1, node);
        WriteMemoryBank(HmmLib.BankWorkingHoursV1, HmmLib.BankWorkingHoursAddressV1, workingHoursLittleEndian, node);
        LockMemoryBank(HmmLib.BankWorkingHoursV1, node);
    }


    protected override void HandleReadResponse(CommunicationMessage message)
    {
        byte[] workingHours = message.Data;

        System.Array.Reverse(workingHours);
        // Reversing restores the order before ToInt32 reads the first four bytes, so 00 00 00 C8
        // yields 200 on a little-endian host.
        int workingHour = BitConverter.ToInt32(workingHours, 0);

        WorkingHoursInHours(workingHour);
    }


    #endregion
}
