/*
 * Reads and writes the minimum dim level feature through memory banks only, replacing the command
 * entries that MinDimLevelScript2 uses for switching and level changes. Each write opens the bank
 * with UnlockMemoryBank, does one WriteMemoryBank and closes it with LockMemoryBank. Reads pass a
 * callback that decodes the reply and reports it through isDeviceOn or setMinDimLevel.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;

using Utility;

class MinDimLevelConfigScript : MinDimLevelScript2
{
    public MinDimLevelConfigScript(ICommunicationManager commManager) : base(commManager) { }

    protected override void ReadStatusBank(NetworkNode node)
    {
        ReadMemoryBank((ushort)EncodedConstants.Get(5), (byte)EncodedConstants.Get(13), (byte)EncodedConstants.Get(0), (m) => ProcessBoolReply(m), node);
    }

    protected override void _SetOnLevel(bool enabled, NetworkNode node)
    {
        // Keep the write between the unlock and lock of the same bank.
        UnlockMemoryBank((ushort)EncodedConstants.Get(5), node);
        var data = new byte[EncodedConstants.Get(0)];
        data[EncodedConstants.Get(1)] = Convert.ToByte(enabled);
        WriteMemoryBank((ushort)EncodedConstants.Get(5), (byte)EncodedConstants.Get(13), data, node);
        LockMemoryBank((ushort)EncodedConstants.Get(5), node);
    }

    protected override void SetLevelCommand(int value, NetworkNode node)
    {
        UnlockMemoryBank((ushort)EncodedConstants.Get(5), node);
        var data = new byte[EncodedConstants.Get(0)];
        // The scaled value is cast to byte, so any product above 255 wraps.
        data[EncodedConstants.Get(1)] = (byte)(value * EncodedConstants.Get(2));
        WriteMemoryBank((ushort)EncodedConstants.Get(5), (byte)EncodedConstants.Get(3), data, node);
        LockMemoryBank((ushort)EncodedConstants.Get(5), node);
    }

    protected override void QueryMemoryState(NetworkNode node)
    {
        // The minimum level is read from bank index 14, not from the bank index 5 used by the
        // writes.
        ReadMemoryBank((ushort)EncodedConstants.Get(14), (byte)EncodedConstants.Get(3), (byte)EncodedConstants.Get(0), (m) => _ProcessMinimumDimLevel(m, node), node);
    }

    protected override void ProcessBoolReply(CommunicationMessage message)
    {
        // Only a byte equal to the index 0 constant counts as on; any other value reports off.
        var state = message.Data[EncodedConstants.Get(1)] == EncodedConstants.Get(0);
        isDeviceOn(state);
    }

    protected override void _ProcessMinimumDimLevel(CommunicationMessage message, NetworkNode node)
    {
        var level = (int)message.Data[EncodedConstants.Get(1)];
        // The raw stored byte is converted with Dali.ArcPowerToLightLevel before setMinDimLevel
        // receives it.
        level = Dali.ArcPowerToLightLevel(level);
        setMinDimLevel(level);
    }
}
