/*
 * Keeps an enable state across two addresses of one bank: a flag, and a 16-bit status that
 * ReadNodeValue also reports as the value. ReadNodeEnabled requests both, and HandleMessage
 * combines the two replies through a field set by the flag reply. SetNodeEnabled writes only the
 * flag and SetNodeValue only the status, each between unlock and lock.
 */
using System;
using NetworkLayout;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Utility;
using CommLayerInterface;
using DeviceLayerInterface;

internal class DualBankToggleHandler : AocFeatureScript
{
  public DualBankToggleHandler(CommLayer.ICommunicationManager commManager)
    : base(commManager)
  {
  }

  public override List<ushort> UsedMemoryBanks()
  {
    return new List<ushort> { (ushort)ConstantLookup.ol(7) };
  }

  protected override void ReadNodeEnabled(NetworkNode node)
  {
    // Both replies go to HandleMessage, whose status branch reads the field set by the flag
    // branch. The flag reply must therefore be handled first.
    this.ReadMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(8), (byte)ConstantLookup.ol(0),
      new Action<CommunicationMessage>(this.HandleMessage), node);

    this.ReadMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(9), (byte)ConstantLookup.ol(3),
      new Action<CommunicationMessage>(this.HandleMessage), node);

  }

  protected override void ReadNodeValue(NetworkNode node)
  {
    this.ReadMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(9), (byte)ConstantLookup.ol(3),
      new Action<CommunicationMessage>(this.ProcessMessage), node);
  }

  protected override void SetNodeEnabled(bool enabled, NetworkNode node)
  {
    // HandleMessage treats the flag as set only when it equals ol(3), so enabled writes ol(3).
    var enabledFlag = (byte)((enabled == true) ? ConstantLookup.ol(3) : ConstantLookup.ol(1));

    // unlock memorybank
    this.UnlockMemoryBank((ushort)ConstantLookup.ol(7), node);

    // write memorybank
    var value = new byte[ConstantLookup.ol(0)];
    value[ConstantLookup.ol(1)] = enabledFlag;
    this.WriteMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(8), value, node);

    // lock memorybank
    this.LockMemoryBank((ushort)ConstantLookup.ol(7), node);
  }

  protected override void SetNodeValue(int value, NetworkNode node)
  {
    var valueBytes = System.BitConverter.GetBytes(System.Convert.ToUInt16(value));

    if (System.BitConverter.IsLittleEndian)
    {
      System.Array.Reverse(valueBytes);
    }

    // unlock memorybank
    this.UnlockMemoryBank((ushort)ConstantLookup.ol(7), node);

    // write memorybank
    this.WriteMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(9), valueBytes, node);

    // lock memorybank
    this.LockMemoryBank((ushort)ConstantLookup.ol(7), node);
  }

  protected override void HandleMessage(CommunicationMessage message)
  {
    // DC and Addr tell apart the two replies requested in ReadNodeEnabled; any other reply is ignored.
    if (message.DC == ConstantLookup.ol(7) && message.Addr == ConstantLookup.ol(8))
    {
      // Kept in the field so the later status reply can use it.
      this._enabledValue = message.Data[ConstantLookup.ol(1)] == ConstantLookup.ol(3);
      return;
    }

    if (message.DC == ConstantLookup.ol(7) && message.Addr == ConstantLookup.ol(9))
    {
      int statusValue = System.BitConverter.ToUInt16(message.Data, ConstantLookup.ol(1));
      // When the flag was set, ol(0) != 0 alone decides the row and the status is ignored.
      // Otherwise the row is enabled only if the status equals ol(2). The status is read in host
      // byte order, without the reversal ProcessMessage applies.
      this.AddEnabledRow(this._enabledValue ? ConstantLookup.ol(0) != 0 : statusValue == ConstantLookup.ol(2));
    }
  }

  protected override void ProcessMessage(CommunicationMessage message)
  {
    var data = message.Data;

    if (System.BitConverter.IsLittleEndian)
    {
      // Reversed in place, so message.Data itself changes before the 16-bit read.
      System.Array.Reverse(data);
    }

    int aocValue = System.BitConverter.ToUInt16(data, ConstantLookup.ol(1));
    this.AddAocValueRow(aocValue);
  }
}
