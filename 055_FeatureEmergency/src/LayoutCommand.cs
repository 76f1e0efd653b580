/*
 * Base command for the emergency feature. It names the one memory bank it uses and reads three
 * single-byte values from that bank through callbacks. Each callback passes the first byte of the
 * reply on, as it is or as a flag. Writes go through command entries rather than direct bank
 * writes, and the subclasses in this feature replace only those three write methods.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;

internal class LayoutCommand : NetworkCommandBase
{
  internal LayoutCommand(ICommunicationManager commManager)
    : base(commManager)
  {
  }

  /// <summary>
  /// Builds a new one-element list on each call. It holds the bank that the reads here and the
  /// subclasses' direct writes use.
  /// </summary>
  public override List<ushort> UsedMemoryBanks()
  {
    return new List<ushort>()
    {
      (ushort) ByteConstants.mb(5)
    };
  }

  protected override void ReadStatusBank(NetworkNode node)
  {
    // No value is returned here. ReadMemoryBank is given OnLevelRead as the handler that receives
    // the reply message.
    this.ReadMemoryBank((ushort) ByteConstants.mb(5), (byte) ByteConstants.mb(4), (byte) ByteConstants.mb(1), new Action<CommunicationMessage>(this.OnLevelRead), node);
  }

  protected override void ReadDimmingBank(NetworkNode node)
  {
    this.ReadMemoryBank((ushort) ByteConstants.mb(5), (byte) ByteConstants.mb(7), (byte) ByteConstants.mb(1), new Action<CommunicationMessage>(this.OnDimmingFlagRead), node);
  }

  protected override void ReadEmergencyBank(NetworkNode node)
  {
    this.ReadMemoryBank((ushort) ByteConstants.mb(5), (byte) ByteConstants.mb(6), (byte) ByteConstants.mb(1), new Action<CommunicationMessage>(this.OnEmergencyFlagRead), node);
  }

  protected override void WriteEmergencyLevel(
    int emergencyLevel,
    NetworkNode node)
  {
    // The level entry is two bytes: the level goes in slot mb(0) and the fixed value mb(4) in slot
    // mb(1). Convert.ToByte throws for levels outside 0 to 255.
    byte[] data = new byte[ByteConstants.mb(2)];
    data[ByteConstants.mb(1)] = (byte) ByteConstants.mb(4);
    data[ByteConstants.mb(0)] = Convert.ToByte(emergencyLevel);
    this.WriteCommandEntry((ushort) ByteConstants.mb(8), (byte) ByteConstants.mb(9), data, node, ByteConstants.mb(1) != 0);
  }

  protected override void WriteDimmingEnabled(
    bool dimmingEnabled,
    NetworkNode node)
  {
    byte[] data = new byte[ByteConstants.mb(1)];
    data[ByteConstants.mb(0)] = (byte) (dimmingEnabled ? ByteConstants.mb(2) : ByteConstants.mb(10));
    // All three writes use the same entry address and final flag, so they differ only in their
    // payload.
    this.WriteCommandEntry((ushort) ByteConstants.mb(8), (byte) ByteConstants.mb(9), data, node, ByteConstants.mb(1) != 0);
  }

  protected override void WriteFeatureEnabled(bool featureEnabled, NetworkNode node)
  {
    byte[] data = new byte[ByteConstants.mb(1)];
    data[ByteConstants.mb(0)] = (byte) (featureEnabled ? ByteConstants.mb(0) : ByteConstants.mb(1));
    this.WriteCommandEntry((ushort) ByteConstants.mb(8), (byte) ByteConstants.mb(9), data, node, ByteConstants.mb(1) != 0);
  }

  private void OnLevelRead(CommunicationMessage message)
  {
    byte num = message.Data[ByteConstants.mb(0)];
    this.dd((int) num);
  }

  private void OnEmergencyFlagRead(CommunicationMessage message)
  {
    byte num = message.Data[ByteConstants.mb(0)];
    // The flag is true only when the byte equals mb(1). Any other value, including an unexpected
    // one, gives false.
    this.de(num == ByteConstants.mb(1));
  }

  private void OnDimmingFlagRead(CommunicationMessage message)
  {
    byte num = message.Data[ByteConstants.mb(0)];
    this.dd(num == ByteConstants.mb(1));
  }
}
