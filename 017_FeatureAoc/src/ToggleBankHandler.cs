/*
 * Uses one 16-bit word in one bank as both value and enable state. ReadNodeEnabled and
 * ReadNodeValue request the same address and differ only in which callback decodes the reply.
 * Enabling writes zeros and disabling a fixed pattern, each wrapped in unlock, write, lock.
 */
using System;
using NetworkLayout;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Utility;
using CommLayerInterface;
using DeviceLayerInterface;

internal class ToggleBankHandler : AocFeatureScript
{
  public ToggleBankHandler(CommLayer.ICommunicationManager commManager)
    : base(commManager)
  {
  }

  public override List<ushort> UsedMemoryBanks()
  {
    return new List<ushort> { (ushort)ConstantLookup.ol(7) };
  }

  protected override void ReadNodeEnabled(NetworkNode node)
  {
    this.ReadMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(9), (byte)ConstantLookup.ol(3),
      new Action<CommunicationMessage>(this.HandleMessage), node);
  }

  protected override void ReadNodeValue(NetworkNode node)
  {
    this.ReadMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(9), (byte)ConstantLookup.ol(3),
      new Action<CommunicationMessage>(this.ProcessMessage), node);
  }

  protected override void SetNodeValue(int value, NetworkNode node)
  {
    // The cast does no range check, unlike Convert.ToUInt16 in the other handlers. In an unchecked
    // context, values outside 0..65535 keep only their low 16 bits.
    var valueBytes = Conversion.ToLittleEndianByteArray((UInt16)value);

    // unlock memorybank
    this.UnlockMemoryBank((ushort)ConstantLookup.ol(7), node);

    // write memorybank
    this.WriteMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(9), valueBytes, node);

    // lock memorybank
    this.LockMemoryBank((ushort)ConstantLookup.ol(7), node);
  }

  protected override void SetNodeEnabled(bool enabled, NetworkNode node)
  {
    byte[] value;
    if (enabled == true)
    {
      // A new array is all zeros, so enabling writes ol(3) zero bytes.
      value = new byte[ConstantLookup.ol(3)];
    }
    else
    {
      value = new byte[ConstantLookup.ol(3)];
      // Disabling sets indexes ol(1) and ol(0) to ol(17) and leaves any other bytes zero.
      value[ConstantLookup.ol(1)] = (byte)ConstantLookup.ol(17);
      value[ConstantLookup.ol(0)] = (byte)ConstantLookup.ol(17);
    }

    // unlock memorybank
    this.UnlockMemoryBank((ushort)ConstantLookup.ol(7), node);

    // write memorybank
    this.WriteMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(9), value, node);

    // lock memorybank
    this.LockMemoryBank((ushort)ConstantLookup.ol(7), node);
  }

  protected override void HandleMessage(CommunicationMessage message)
  {
    var statusValue = System.BitConverter.ToUInt16(message.Data, ConstantLookup.ol(1));
    // The status is compared with ol(2), and that 1 or 0 result is compared with ol(1) to decide
    // the enabled row.
    this.AddEnabledRow((statusValue == ConstantLookup.ol(2) ? 1 : 0) == ConstantLookup.ol(1));
  }

  protected override void ProcessMessage(CommunicationMessage message)
  {
    // The word is read in host byte order with no reversal, unlike the other two handlers.
    int aocValue = System.BitConverter.ToUInt16(message.Data, ConstantLookup.ol(1));
    this.AddAocValueRow(aocValue);
  }
}
