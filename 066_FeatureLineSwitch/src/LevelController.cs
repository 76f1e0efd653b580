/*
 * Reads and writes a line switch's settings by directly accessing node memory, rather than through
 * the single command entry the base fade class sends. Each write unlocks memory bank
 * IntConstants.oi(9), writes its fields at fixed offsets, and then locks the bank again. Fade
 * values go to the same offsets that the inherited fade read parses, so the values read back match
 * what was written. Reads of the enabled flag and of the dim level come back through the message
 * handlers at the bottom.
 */
#region Using

using System;
using CommLayerInterface;
using Utility;
using NetworkLayout;
using CommLayer;

#endregion

internal class LevelController : FadeController
{
    internal LevelController(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    /// <summary>
    /// Configures a line switch
    /// </summary>
    /// <param name="activeLevel">The active level</param>
    /// <param name="inactiveLevel">The inactive level</param>
    /// <param name="polarity">The polarity</param>
    /// <param name="node">Network node to be configured</param>
    protected override void WriteLevels(int activeLevel, int inactiveLevel, int polarity, NetworkNode node)
    {
        this.UnlockMemoryBank((ushort)IntConstants.oi(9), node);

        // Each level is cast to ushort and written as two big-endian bytes, so only its low 16
        // bits are stored.
        this.WriteMemoryBank((ushort)IntConstants.oi(9), (byte)IntConstants.oi(1), Conversion.ToBigEndianByteArray((ushort)activeLevel), node);
        this.WriteMemoryBank((ushort)IntConstants.oi(9), (byte)IntConstants.oi(8), Conversion.ToBigEndianByteArray((ushort)inactiveLevel), node);
        this.WriteMemoryBank((ushort)IntConstants.oi(9), (byte)IntConstants.oi(7), new byte[1] { (byte)polarity }, node);

        this.LockMemoryBank((ushort)IntConstants.oi(9), node);
    }

    /// <summary>
    /// This override is used when ApplyFadeValues queues its write, and only after that method's
    /// range checks pass. For example, a switch-off delay of 300 is written as 0x01, 0x2C, which
    /// OnFadeValueReceived reads back as (1 &lt;&lt; 8) + 44 = 300.
    /// </summary>
    protected override void SendFadeCommand(int fadeOnTime, int switchOffDelayTime, int fadeOffTime, NetworkLayout.NetworkNode node)
    {
        this.UnlockMemoryBank((ushort)IntConstants.oi(9), node);

        this.WriteMemoryBank((ushort)IntConstants.oi(9), (byte)IntConstants.oi(22), new byte[] { (byte)fadeOnTime }, node);
        this.WriteMemoryBank((ushort)IntConstants.oi(9), (byte)IntConstants.oi(23), Conversion.ToBigEndianByteArray((ushort)switchOffDelayTime), node);
        this.WriteMemoryBank((ushort)IntConstants.oi(9), (byte)IntConstants.oi(24), new byte[] { (byte)fadeOffTime }, node);

        this.LockMemoryBank((ushort)IntConstants.oi(9), node);
    }

    protected override void WriteEnabledCommand(bool enabled, NetworkLayout.NetworkNode node)
    {
        this.UnlockMemoryBank((ushort)IntConstants.oi(9), node);

        this.WriteMemoryBank((ushort)IntConstants.oi(9), (byte)IntConstants.oi(25), new byte[] { Conversion.ToByte(enabled) }, node);

        this.LockMemoryBank((ushort)IntConstants.oi(9), node);
    }

    protected override void ReadEnabledStatus(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank((ushort)IntConstants.oi(9), (byte)IntConstants.oi(25), 1, OnStatusReceived, node);
    }

    protected override void RequestDimLevelCommand(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank((ushort)IntConstants.oi(26), (byte)IntConstants.oi(1), 1, HandleLevelMessage, node);
    }

    protected override void OnStatusReceived(CommLayerInterface.CommunicationMessage message)
    {
        // Any nonzero first byte counts as enabled.
        AddFeatureRow(Convert.ToBoolean(message.Data[0]));
    }

    protected void HandleLevelMessage(CommLayerInterface.CommunicationMessage message)
    {
        // The dim level is taken from the single byte requested at bank IntConstants.oi(26).
        AddMinDimLevelRow(message.Data[0]);
    }
}
