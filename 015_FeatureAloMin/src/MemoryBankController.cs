/*
 * Reads and writes a single byte value in one node memory bank through the AloMinScript base
 * class. ReadNodeValue requests the bank and passes the reply to HandleMessage, which records one
 * byte of it as a value row. ApplyNodeValue unlocks the bank, writes the value, then locks the
 * bank again.
 */
#region Imports

using System;
using System.Collections.Generic;

using NetworkLayout;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using Utility;


#endregion

internal class MemoryBankController : AloMinScript
{
 public MemoryBankController(ICommunicationManager commManager)
  : base(commManager)
 {
 }

 /// <summary>
 /// Lists the one bank used, the same kx(5) bank that the read and write methods address.
 /// </summary>
 public override List<ushort> UsedMemoryBanks()
 {
  return new List<ushort>(new ushort[]
  {
   (ushort)ConstantLookup.kx(
    5
    )
  });
 }

 protected override void ReadNodeValue(NetworkNode node)
 {
  base.ReadMemoryBank((ushort)ConstantLookup.kx(
   5
   ), (byte)ConstantLookup.kx(
   4
   ), (byte)ConstantLookup.kx(
   0
   ), new Action<CommunicationMessage>(HandleMessage), node);
 }
 protected override void HandleMessage(CommunicationMessage message)
 {
  byte _variant = message.Data[
   ConstantLookup.kx(1)
   ];

  AddValueRow(_variant);
 }

 protected override void ApplyNodeValue(int value, NetworkNode node)
 {
  base.UnlockMemoryBank((ushort)ConstantLookup.kx(
   5
   ), node);

  int bank = ConstantLookup.kx(5);
  int offset = ConstantLookup.kx(4);
  byte[] data = new byte[ConstantLookup.kx(0)];
  // The cast keeps only the low byte of value, so 300 is written as 44.
  data[ConstantLookup.kx(1)] = (byte)value;
  base.WriteMemoryBank((ushort)bank, (byte)offset, data, node);

  base.LockMemoryBank((ushort)ConstantLookup.kx(
   5
   ), node);
 }
}
