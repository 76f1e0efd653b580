/*
 * Replaces the inherited command-entry writes with direct writes to the single bank the base class
 * lists. Each write unlocks the bank, writes one byte at a fixed offset and locks the bank again.
 * The reads are inherited unchanged.
 */
using CommLayer;
using NetworkLayout;
using Utility;

internal class MemoryBankCommand : LayoutCommand
{
  internal MemoryBankCommand(ICommunicationManager commManager)
    : base(commManager)
  {
  }

  protected override void WriteEmergencyLevel(
    int emergencyLevel,
    NetworkNode node)
  {
    base.UnlockMemoryBank((ushort) ByteConstants.mb(5), node);
    byte[] data = new byte[ByteConstants.mb(1)];
    // Unlike Convert.ToByte, this cast keeps only the low eight bits in the default unchecked
    // context, so a level of 300 is stored as 44 instead of raising an error.
    data[ByteConstants.mb(0)] = (byte) emergencyLevel;
    this.WriteMemoryBank((ushort) ByteConstants.mb(5), (byte) ByteConstants.mb(4), data, node);
    this.LockMemoryBank((ushort) ByteConstants.mb(5), node);
  }

  protected override void WriteDimmingEnabled(
    bool dimmingEnabled,
    NetworkNode node)
  {
    base.UnlockMemoryBank((ushort) ByteConstants.mb(5), node);
    byte[] data = new byte[ByteConstants.mb(1)];
    // The two flag writes differ only in offset: mb(6) for dimming and mb(7) for the feature.
    data[ByteConstants.mb(0)] = Conversion.ToByte(dimmingEnabled);
    this.WriteMemoryBank((ushort) ByteConstants.mb(5), (byte) ByteConstants.mb(6), data, node);
    this.LockMemoryBank((ushort) ByteConstants.mb(5), node);
  }

  protected override void WriteFeatureEnabled(bool featureEnabled, NetworkNode node)
  {
    base.UnlockMemoryBank((ushort) ByteConstants.mb(5), node);
    byte[] data = new byte[ByteConstants.mb(1)];
    data[ByteConstants.mb(0)] = Conversion.ToByte(featureEnabled);
    this.WriteMemoryBank((ushort) ByteConstants.mb(5), (byte) ByteConstants.mb(7), data, node);
    this.LockMemoryBank((ushort) ByteConstants.mb(5), node);
  }
}
