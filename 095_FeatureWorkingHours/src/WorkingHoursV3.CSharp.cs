/*
 * Stores working hours on a node as a count of minutes in a three-byte field. ScheduleWorkingHours
 * converts hours to minutes, checks the range, clears the stored working-hours data and queues
 * WriteWorkingHours. WriteWorkingHours builds the bytes with ShiftBytes and sends them through
 * WriteCommandEntry. GetWorkingHours reads the bank, and HandleReadResponse rebuilds the minute
 * count from the first three bytes, then reports whole hours through WorkingHoursInHours.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using Utility;
using NetworkLayout;
using FeatureGenerics;
class WorkingMinutesSync : NetworkFeature
{
    public WorkingMinutesSync(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    #region Feature Interface

    public override void ScheduleWorkingHours(int workingHours, NetworkNode node)
    {
        int hoursToMinute = 60;
        // For example, 10 hours becomes 600 minutes, and that value goes to both the range check
        // and the write.
        int workingHourinMins = workingHours * (hoursToMinute);

        // Only the minute value is checked, while the error message states the limit in hours.
        if (workingHourinMins > 1345739775 || workingHourinMins < 0)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "WorkingHours", "In Hours : 0 - 22413"));
        }

        FeatureData[FeatureSet.WorkingHours.Value].Clear();
        QueueAction(() => WriteWorkingHours(workingHourinMins, node), FeatureSet.WorkingHours.Value, ReadWriteStatus.Write, node);
    }
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { HmmLib.BankWorkingHoursV3 };
    }

    #endregion

    #region Helper Functions

    protected override void GetWorkingHours(NetworkNode node)
    {
        ReadMemoryBank(HmmLib.BankWorkingHoursV3, HmmLib.BankWorkingHoursAddressV3, HmmLib.BankWorkingHoursLengthV3, HandleReadResponse, node);
    }

    protected override void WriteWorkingHours(int workingHours, NetworkNode node)
    {
        bool useDefaultRetryPolicy = true;
        var workingHoursLittleEndian = BitConverter.GetBytes(Convert.ToUInt32(workingHours));
        Array.Reverse(workingHoursLittleEndian);
        byte[] Uint24ToByteArray;
        // ShiftBytes drops the first byte and appends a zero. For 600 minutes on a little-endian
        // host, the reversed bytes 00 00 02 58 become 00 02 58 00.
        Uint24ToByteArray = ShiftBytes(workingHoursLittleEndian);
        WriteCommandEntry(HmmLib.BankWorkingHoursV3, HmmLib.BankWorkingHoursAddressV3, Uint24ToByteArray, node, useDefaultRetryPolicy);
    }

    protected override void HandleReadResponse(CommunicationMessage message)
    {
        byte[] workingHours = message.Data;
        // The first three bytes are combined lowest first, so 58 02 00 gives 0x000258, which is
        // 600 minutes.
        var MSB = workingHours[2] << 16;
        var lowMSB = workingHours[1] << 8;
        var LSB = workingHours[0];
        int totalWorkingHours = MSB + lowMSB + LSB;
        int hoursToMinute = 60;
        // Integer division drops partial hours, so 659 minutes reports 10 hours.
        int realtimeWorkHours = totalWorkingHours / hoursToMinute;
        WorkingHoursInHours(realtimeWorkHours);

    }

    /// <summary>
    /// Returns a new array of the same length with each element moved one place toward the start
    /// and zero in the last place. The input needs at least one element because the last index is
    /// always written. DupliecateArray and reverseArray are the same array.
    /// </summary>
    protected byte[] ShiftBytes(byte[] param)
    {
        byte[] DupliecateArray = new byte[param.Length];
        byte[] reverseArray = DupliecateArray;
        for (int i = 1; i < param.Length; i += 1)
        {
            reverseArray[i - 1] = param[i];
        }

        reverseArray[reverseArray.Length - 1] = 0x00;

        return reverseArray;
    }
    #endregion
}
