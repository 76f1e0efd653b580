/*
 * Replaces only the write step of WorkingMinutesSync, while range checking, minute conversion and
 * reading are inherited. The minute value is packed low byte first into a four-byte buffer and
 * written to the bank between an unlock and a lock.
 */
using CommLayer;
using CommLayerInterface;
using Utility;
using NetworkLayout;
using FeatureGenerics;

class EncodedWorkingMinutesSync : WorkingMinutesSync
{
    #region Constructor

    public EncodedWorkingMinutesSync(ICommunicationManager commManager)
        : base(commManager)
    {

    }
    #endregion

    #region Feature Interface

    protected override void WriteWorkingHours(int workingHours, NetworkNode node)
    {
        var workingHoursLittleEndian = GetWorkingHoursForV34(workingHours);

        UnlockMemoryBank(HmmLib.BankWorkingHoursV3, node);
        WriteMemoryBank(HmmLib.BankWorkingHoursV3, HmmLib.BankWorkingHoursAddressV3, workingHoursLittleEndian, node);
        LockMemoryBank(HmmLib.BankWorkingHoursV3, node);

    }

    private byte[] GetWorkingHoursForV34(int value)
    {
        // Bytes 0 to 2 hold the value lowest first and byte 3 stays zero, so 600 becomes 58 02 00
        // 00.
        byte[] workingHoursLittleEndian = new byte[4];
        workingHoursLittleEndian[2] = (byte)(value >> 16);
        workingHoursLittleEndian[0] = (byte)value;
        workingHoursLittleEndian[1] = (byte)(value >> 8);
        return workingHoursLittleEndian;
    }
}
#endregion
