/*
 * Translates burn-in feature requests for a network node into memory-bank reads and command writes
 * through the base class. Each read names a bank, an offset and a byte count, and passes a
 * callback that decodes the response's Data bytes and adds a row. The two default reads report a
 * flag computed from a constant without contacting the device. Each setter builds a small payload
 * and writes it to the same command bank and entry, so the settings differ only in their payload
 * bytes.
 */
using System.Linq;
using CommLayerInterface;
using System.Dynamic;
using System;
using System.Collections.Generic;
using CommLayer;

/// <summary>
/// Overrides the base class's burn-in hooks; the constructor only forwards the communication
/// manager to the base class.
/// </summary>
internal class BurnInController : BurnInFeatureScript
{
    public BurnInController(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {

    }

    /// <summary>
    /// Lists the single bank that all three read methods target.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>()
        {
            (ushort)ProtocolConstants.Value(9)
        };
    }

    protected override void ReadBurnInEnabled(NetworkLayout.NetworkNode node)
    {
        // Reads one byte at its own offset, which HandleBurnInEnabledRead turns into a bool row.
        ReadMemoryBank(
        (ushort)ProtocolConstants.Value(9),       //MemoryBank
        (byte)ProtocolConstants.Value(5),         //Offset Value
        (byte)ProtocolConstants.Value(1),         //Number of bytes to read
        new Action<CommunicationMessage>(HandleBurnInEnabledRead), //Delegate to invoke when we have the read response from the device
        node                                      //Target node
        );
    }

    protected override void ReadBurnInLevel(NetworkLayout.NetworkNode node)
    {
        ReadMemoryBank(
        (ushort)ProtocolConstants.Value(9),       //MemoryBank
        (byte)ProtocolConstants.Value(2),         //Offset Value
        (byte)ProtocolConstants.Value(1),         //Number of bytes to read
        new Action<CommunicationMessage>(HandleBurnInLevelRead), //Delegate to invoke when we have the read response from the device
        node                                     //Target node
        );
    }

    protected override void ReadBurnInTime(NetworkLayout.NetworkNode node)
    {
        // The time is read from its own offset and rebuilt from the first two bytes of the
        // response by HandleBurnInTimeRead.
        ReadMemoryBank(
        (ushort)ProtocolConstants.Value(9),       //MemoryBank
        (byte)ProtocolConstants.Value(10),        //Offset Value
        (byte)ProtocolConstants.Value(3),         //Number of bytes to read
        new Action<CommunicationMessage>(HandleBurnInTimeRead), //Delegate to invoke when we have the read response from the device
        node                                      //Target node
        );
    }

    protected override void ReadDefaultBurnInTime(NetworkLayout.NetworkNode node)
    {
        // Nothing is read from the node; ReportDefaultBurnInTime supplies the value from a
        // constant.
        ReportDefaultBurnInTime();
    }

    protected override void ReadDefaultBurnInLevel(NetworkLayout.NetworkNode node)
    {
        ReportDefaultBurnInLevel();
    }

    protected override void SetBurnInLevel(int burnInLevel, NetworkLayout.NetworkNode node)
    {
        // The first byte of the payload carries the level and the second a fixed value, and any
        // other bytes stay zero from array creation. Convert.ToByte throws OverflowException
        // unless the level is between 0 and 255.
        byte[] commandData = new byte[ProtocolConstants.Value(3)];
        commandData[ProtocolConstants.Value(0)] = Convert.ToByte(burnInLevel);
        commandData[ProtocolConstants.Value(1)] = (byte)ProtocolConstants.Value(5);
        WriteCommandEntry(
              (ushort)ProtocolConstants.Value(11),
              (byte)ProtocolConstants.Value(12),
              commandData,
              node,
              ProtocolConstants.Value(1) != 0
              );
    }

    protected override void SetBurnInTime(int burnInTime, NetworkLayout.NetworkNode node)
    {
        byte[] commandData = new byte[ProtocolConstants.Value(4)];
        // The time is split into a quotient and a remainder by the same divisor that
        // HandleBurnInTimeRead multiplies by. With divisor d, a time t is sent as t/d and t%d, so
        // t/d must fit in a byte, and t must not be negative, or Convert.ToByte throws
        // OverflowException.
        commandData[ProtocolConstants.Value(0)] = Convert.ToByte(burnInTime / ProtocolConstants.Value(13));
        commandData[ProtocolConstants.Value(1)] = Convert.ToByte(burnInTime % ProtocolConstants.Value(13));
        commandData[ProtocolConstants.Value(3)] = (byte)ProtocolConstants.Value(0);
        WriteCommandEntry(
                (ushort)ProtocolConstants.Value(11),
                (byte)ProtocolConstants.Value(12),
                commandData,
                node,
                ProtocolConstants.Value(1) != 0
                );
    }

    protected override void SetBurnInEnabled(bool featureEnabled, NetworkLayout.NetworkNode node)
    {
        byte[] commandData = new byte[ProtocolConstants.Value(1)];
        // The flag is sent as one of two fixed code bytes, and that single byte is the whole
        // payload.
        commandData[ProtocolConstants.Value(0)] = (byte)(featureEnabled ? ProtocolConstants.Value(3) : ProtocolConstants.Value(4));
        WriteCommandEntry(
            (ushort)ProtocolConstants.Value(11),
            (byte)ProtocolConstants.Value(12),
            commandData,
            node,
            ProtocolConstants.Value(1) != 0
            );
    }

    protected override void SetDefaultBurnInLevel(bool value, NetworkLayout.NetworkNode node)
    {
        byte[] commandData = new byte[ProtocolConstants.Value(1)];
        // Sends one fixed code byte; this differs from SetDefaultBurnInTime only in which constant
        // fills the byte.
        commandData[ProtocolConstants.Value(0)] = (byte)ProtocolConstants.Value(2);
        WriteCommandEntry(
            (ushort)ProtocolConstants.Value(11),
            (byte)ProtocolConstants.Value(12),
            commandData,
            node,
            ProtocolConstants.Value(1) != 0
            );
    }

    protected override void SetDefaultBurnInTime(bool value, NetworkLayout.NetworkNode node)
    {
        byte[] commandData = new byte[ProtocolConstants.Value(1)];
        commandData[ProtocolConstants.Value(0)] = (byte)ProtocolConstants.Value(1);
        WriteCommandEntry(
            (ushort)ProtocolConstants.Value(11),
            (byte)ProtocolConstants.Value(12),
            commandData,
            node,
            ProtocolConstants.Value(1) != 0
            );
    }

    private void HandleBurnInEnabledRead(CommunicationMessage message)
    {
        byte response = message.Data[ProtocolConstants.Value(0)];
        // The result is true only when the byte equals that one constant, and any other value
        // reports false. Data must hold at least one byte.
        AddBurnInEnabledRow(response == ProtocolConstants.Value(1));
    }

    private void HandleBurnInLevelRead(CommunicationMessage message)
    {
        // The raw byte becomes the level, so the reported level is always between 0 and 255.
        byte response = message.Data[ProtocolConstants.Value(0)];
        AddBurnInLevelRow(response);
    }

    private void HandleBurnInTimeRead(CommunicationMessage message)
    {
        // This rebuilds the value that SetBurnInTime split: the first byte is multiplied by the
        // shared divisor and the second byte is added.
        int burnInTime = ProtocolConstants.Value(13) * message.Data[ProtocolConstants.Value(0)] + message.Data[ProtocolConstants.Value(1)];
        // With divisor d, bytes q and r give d*q+r, which equals the time SetBurnInTime sent as
        // long as r is below d.
        AddBurnInTimeRow(burnInTime);
    }

    private void ReportDefaultBurnInTime()
    {
        // The flag comes from a constant, not from device data, so every call reports the same
        // value.
        AddDefaultBurnInTimeRow(ProtocolConstants.Value(0) != 0);
    }

    private void ReportDefaultBurnInLevel()
    {
        AddDefaultBurnInLevelRow(ProtocolConstants.Value(0) != 0);
    }

}
