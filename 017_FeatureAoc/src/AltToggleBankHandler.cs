/*
 * Reads and writes an enable flag and a 16-bit value at two addresses of one memory bank on a
 * network node. Each read passes HandleMessage or ProcessMessage as the callback for the reply,
 * and those turn it into a row through the base class. Every write runs unlock, write, lock on the
 * same bank.
 */
using System;
using NetworkLayout;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Utility;
using CommLayerInterface;
using DeviceLayerInterface;
using System.Linq;

internal class AltToggleBankHandler : AocFeatureScript
{
  public AltToggleBankHandler(CommLayer.ICommunicationManager commManager)
    : base(commManager)
  {
  }

  /// <summary>
  /// Only this one bank is reported, and every read and write below uses it.
  /// </summary>
  public override List<ushort> UsedMemoryBanks()
  {
    return new List<ushort> { (ushort)ConstantLookup.ol(18) };
  }

  protected override void ReadNodeEnabled(NetworkNode node)
  {
    this.ReadMemoryBank((ushort)ConstantLookup.ol(18), (byte)ConstantLookup.ol(19), (byte)ConstantLookup.ol(0),
      new Action<CommunicationMessage>(this.HandleMessage), node);
  }

  protected override void ReadNodeValue(NetworkNode node)
  {
    this.ReadMemoryBank((ushort)ConstantLookup.ol(18), (byte)ConstantLookup.ol(8), (byte)ConstantLookup.ol(3),
      new Action<CommunicationMessage>(this.ProcessMessage), node);
  }

  protected override void SetNodeEnabled(bool enabled, NetworkNode node)
  {
    // HandleMessage counts the flag as enabled only when it equals ol(0), so this mapping must
    // stay in step with it.
    var enabledFlag = (byte)((enabled == true) ? ConstantLookup.ol(0) : ConstantLookup.ol(1));

    // unlock memorybank
    this.UnlockMemoryBank((ushort)ConstantLookup.ol(18), node);

    // write memorybank
    var value = new byte[ConstantLookup.ol(0)];
    // The flag goes at index ol(1), the position HandleMessage reads it back from.
    value[ConstantLookup.ol(1)] = enabledFlag;
    this.WriteMemoryBank((ushort)ConstantLookup.ol(18), (byte)ConstantLookup.ol(19), value, node);

    // lock memorybank
    this.LockMemoryBank((ushort)ConstantLookup.ol(18), node);
  }

  protected override void SetNodeValue(int value, NetworkNode node)
  {
    // Convert.ToUInt16 throws OverflowException outside 0..65535, before the bank is unlocked. On
    // little-endian hosts the bytes are reversed so the high byte comes first.
    var valueBytes = System.BitConverter.GetBytes(System.Convert.ToUInt16(value));

    if (System.BitConverter.IsLittleEndian)
    {
      System.Array.Reverse(valueBytes);
    }

    // unlock memorybank
    this.UnlockMemoryBank((ushort)ConstantLookup.ol(18), node);

    // write memorybank
    this.WriteMemoryBank((ushort)ConstantLookup.ol(18), (byte)ConstantLookup.ol(8), valueBytes, node);

    // lock memorybank
    this.LockMemoryBank((ushort)ConstantLookup.ol(18), node);
  }

  protected override void HandleMessage(CommunicationMessage message)
  {
    byte enabledFlag = message.Data[ConstantLookup.ol(1)];

    this.AddEnabledRow(enabledFlag == ConstantLookup.ol(0));
  }

  protected override void ProcessMessage(CommunicationMessage message)
  {
    var data = message.Data;
    if (System.BitConverter.IsLittleEndian)
    {
      // Array.Reverse works in place, so message.Data itself stays reversed, and offset ol(1) then
      // counts from the reversed end.
      System.Array.Reverse(data);
    }

    int aocValue = System.BitConverter.ToUInt16(data, ConstantLookup.ol(1));
    this.AddAocValueRow(aocValue);
  }
}
