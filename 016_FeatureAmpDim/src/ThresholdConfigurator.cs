/*
 * Writes a start and stop voltage plus two scaled levels into one memory bank of a network node,
 * and writes or reads an on/off flag in that same bank. Each write sequence unlocks the bank,
 * writes the values, then locks it again. Reading the flag is asynchronous: the read names
 * OnEnabledRead as its callback, which turns the returned byte into a boolean and records it with
 * AddEnabledRow.
 */
#pragma warning disable CS0109 // Member does not hide an accessible member; new keyword is not required

using System;

using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class ThresholdConfigurator : AmpDimFeature
{
    /// <summary>
    /// Passes the communication manager to the base class; this class keeps no state of its own.
    /// </summary>
    internal ThresholdConfigurator(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    #region Write to the Tag

    /// <summary>Write the voltage and level limits to the memory
    /// </summary>
    protected override void WriteValues(int startVoltage, int stopVoltage, int startlevel, int stopLevel, NetworkNode node)
    {
        int expectedLevel = 0;
        // Both levels are multiplied by the same DeviceConstants.mr(6) factor before they are
        // written, so a level of 3 is stored as 3 times that factor.
        int expectedStartLevel = startlevel * DeviceConstants.mr(6);

        expectedLevel = stopLevel * DeviceConstants.mr(6);

        // Unlock the memory bank
        UnlockMemoryBank((ushort)DeviceConstants.mr(15), node);

        // Each value is cast to ushort and sent as two big-endian bytes, so values outside 0 to
        // 65535 wrap modulo 65536; for example, 70000 is stored as 4464.
        WriteMemoryBank((ushort)DeviceConstants.mr(15), (byte)DeviceConstants.mr(2), Conversion.ToBigEndianByteArray((ushort)startVoltage), node);
        WriteMemoryBank((ushort)DeviceConstants.mr(15), (byte)DeviceConstants.mr(12), Conversion.ToBigEndianByteArray((ushort)stopVoltage), node);
        WriteMemoryBank((ushort)DeviceConstants.mr(15), (byte)DeviceConstants.mr(14), Conversion.ToBigEndianByteArray((ushort)expectedStartLevel), node);
        WriteMemoryBank((ushort)DeviceConstants.mr(15), (byte)DeviceConstants.mr(25), Conversion.ToBigEndianByteArray((ushort)expectedLevel), node);

        // Lock the memory bank
        LockMemoryBank((ushort)DeviceConstants.mr(15), node);
    }

    /// <summary>Write the enabled state to the memory
    /// </summary>
    protected override void WriteEnabledCommand(bool enabled, NetworkNode node)
    {
        // Unlock the memory bank
        UnlockMemoryBank((ushort)DeviceConstants.mr(15), node);

        int memoryBank = DeviceConstants.mr(15);
        int address = DeviceConstants.mr(26);
        // The buffer length matches the length that ReadEnabledFlag requests, and only the flag
        // byte is set while the rest stay zero.
        byte[] switchState = new byte[DeviceConstants.mr(0)];
        switchState[DeviceConstants.mr(1)] = Conversion.ToByte(enabled);
        WriteMemoryBank((ushort)memoryBank, (byte)address, switchState, node);

        // Lock the memory bank
        LockMemoryBank((ushort)DeviceConstants.mr(15), node);
    }

    /// <summary>Read the enabled state from the memory
    /// </summary>
    protected override void ReadEnabledFlag(NetworkNode node)
    {
        // Reads from the same address and length as WriteEnabledCommand; the result arrives
        // through OnEnabledRead rather than as a return value.
        ReadMemoryBank((ushort)DeviceConstants.mr(15), (byte)DeviceConstants.mr(26), (byte)DeviceConstants.mr(0), new Action<CommunicationMessage>(OnEnabledRead), node);
    }

    /// <summary>Evaluate the read data
    /// </summary>
    protected override void OnEnabledRead(CommunicationMessage message)
    {
        // Uses the same byte index that WriteEnabledCommand sets, and any nonzero byte counts as
        // enabled.
        AddEnabledRow(Convert.ToBoolean(message.Data[DeviceConstants.mr(1)]));
    }

    #endregion Write to the Tag
}
