/*
 * Replaces the three writes inherited from LayoutCommand with direct writes to the memory bank
 * that LayoutCommand lists as used; the reads stay inherited. Each write unlocks that bank, writes
 * one byte at its own offset and then locks the bank again.
 */
using CommLayer;
using NetworkLayout;
using System;

internal class EmergencyLevelCommand : LayoutCommand
{
  internal EmergencyLevelCommand(ICommunicationManager commManager)
    : base(commManager)
  {
  }

  protected override void WriteEmergencyLevel(
    int emergencyLevel,
    NetworkNode node)
  {
    byte[] data = new byte[ByteConstants.mb(1)];
    // Convert.ToByte throws OverflowException for a level outside 0 to 255. A level of 256, for
    // example, fails here before the bank is unlocked.
    data[ByteConstants.mb(0)] = Convert.ToByte(emergencyLevel);
    this.UnlockMemoryBank((ushort) ByteConstants.mb(5), node);
    this.WriteMemoryBank((ushort) ByteConstants.mb(5), (byte) ByteConstants.mb(4), data, node);
    this.LockMemoryBank((ushort) ByteConstants.mb(5), node);
  }

  protected override void WriteDimmingEnabled(
    bool dimmingEnabled,
    NetworkNode node)
  {
    byte[] data = new byte[ByteConstants.mb(1)];
    // Each flag is stored as one of two constant byte values. The flag writes differ from each
    // other only in this byte and the offset.
    data[ByteConstants.mb(0)] = (byte) (dimmingEnabled ? ByteConstants.mb(1) : ByteConstants.mb(0));
    // The lock call runs after the write, so the bank is locked again once the single byte is in
    // place.
    this.UnlockMemoryBank((ushort) ByteConstants.mb(5), node);
    this.WriteMemoryBank((ushort) ByteConstants.mb(5), (byte) ByteConstants.mb(6), data, node);
    this.LockMemoryBank((ushort) ByteConstants.mb(5), node);
  }

  protected override void WriteFeatureEnabled(bool featureEnabled, NetworkNode node)
  {
    byte[] data = new byte[ByteConstants.mb(1)];
    data[ByteConstants.mb(0)] = (byte) (featureEnabled ? ByteConstants.mb(1) : ByteConstants.mb(0));
    this.UnlockMemoryBank((ushort) ByteConstants.mb(5), node);
    this.WriteMemoryBank((ushort) ByteConstants.mb(5), (byte) ByteConstants.mb(7), data, node);
    this.LockMemoryBank((ushort) ByteConstants.mb(5), node);
  }
}
