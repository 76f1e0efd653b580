/// <summary>
/// Reuses the grouping and DMX address logic of GroupAddressingDriver on bank me(6) with its own
/// offsets, and adds reading and writing of a personality byte. Every override here targets that
/// bank instead of the base class's bank. Reply handling for DMX address and grouping comes from
/// the inherited callbacks, including the shared _groupSize field. The personality reply has its
/// own callback, which adds a row to the Personality table.
/// </summary>
internal class PersonalityAddressingDriver : GroupAddressingDriver
{
  internal PersonalityAddressingDriver(CommLayer.ICommunicationManager commManager) :
    base(commManager)
  {

  }
  public override System.Collections.Generic.List<ushort> UsedMemoryBanks()
  {
    // Replaces the base list rather than extending it, so the inherited bank is not reported.
    return new System.Collections.Generic.List<ushort>() { (ushort)ConfigLookup.me(6) };
  }
  protected override void OnReadDmxAddress(NetworkLayout.NetworkNode node)
  {
    // Offset me(4) replaces the base offset me(12); the read length matches the size of the array
    // OnWriteDmxAddress writes.
    ReadMemoryBank((ushort)ConfigLookup.me(6), (byte)ConfigLookup.me(4), (byte)ConfigLookup.me(0), new System.Action<CommLayerInterface.CommunicationMessage>(HandleDmxAddressMessage), node);
  }
  protected override void OnReadPersonality(NetworkLayout.NetworkNode node)
  {
    ReadMemoryBank((ushort)ConfigLookup.me(6), (byte)ConfigLookup.me(7), (byte)ConfigLookup.me(1), new System.Action<CommLayerInterface.CommunicationMessage>(HandlePersonalityMessage), node);
  }
  protected override void OnReadGrouping(NetworkLayout.NetworkNode node)
  {
    ReadMemoryBank((ushort)ConfigLookup.me(6), (byte)ConfigLookup.me(8), (byte)ConfigLookup.me(1), new System.Action<CommLayerInterface.CommunicationMessage>(SetGroupSize), node);
    // As in the base class, size is read first, and the address callback takes _groupSize from the
    // inherited field.
    ReadMemoryBank((ushort)ConfigLookup.me(6), (byte)ConfigLookup.me(9), (byte)ConfigLookup.me(1), new System.Action<CommLayerInterface.CommunicationMessage>(HandleGroupAddressMessage), node);
  }
  protected override void OnWriteDmxAddress(int dmxAddress, NetworkLayout.NetworkNode node)
  {
    byte[] data = new byte[ConfigLookup.me(0)];
    // Same high/low packing as the base class, so the inherited HandleDmxAddressMessage decodes it
    // unchanged.
    data[ConfigLookup.me(2)] = (byte)(dmxAddress >> ConfigLookup.me(5) & ConfigLookup.me(10));
    data[ConfigLookup.me(1)] = (byte)(dmxAddress & ConfigLookup.me(10));
    UnlockMemoryBank((ushort)ConfigLookup.me(6), node);
    WriteMemoryBank((ushort)ConfigLookup.me(6), (byte)ConfigLookup.me(4), data, node);
    LockMemoryBank((ushort)ConfigLookup.me(6), node);
  }
  protected override void OnWritePersonality(byte personality, NetworkLayout.NetworkNode node)
  {
    // Every write on this bank follows the same unlock, write, lock order, and the bank ends
    // locked.
    UnlockMemoryBank((ushort)ConfigLookup.me(6), node);
    byte[] data = new byte[ConfigLookup.me(1)];
    data[ConfigLookup.me(2)] = personality;
    WriteMemoryBank((ushort)ConfigLookup.me(6), (byte)ConfigLookup.me(7), data, node);
    LockMemoryBank((ushort)ConfigLookup.me(6), node);
  }
  protected override void OnWriteGrouping(int groupSize, int groupAddress, NetworkLayout.NetworkNode node)
  {
    UnlockMemoryBank((ushort)ConfigLookup.me(6), node);
    byte[] addressData = new byte[ConfigLookup.me(1)];
    addressData[ConfigLookup.me(2)] = (byte)groupAddress;
    // Address goes to offset me(9) and size to me(8), the same offsets OnReadGrouping reads from.
    WriteMemoryBank((ushort)ConfigLookup.me(6), (byte)ConfigLookup.me(9), addressData, node);
    byte[] sizeData = new byte[ConfigLookup.me(1)];
    sizeData[ConfigLookup.me(2)] = (byte)groupSize;
    WriteMemoryBank((ushort)ConfigLookup.me(6), (byte)ConfigLookup.me(8), sizeData, node);
    LockMemoryBank((ushort)ConfigLookup.me(6), node);
  }
  protected void HandlePersonalityMessage(CommLayerInterface.CommunicationMessage message)
  {
    // Takes the byte at index me(2), the index where OnWritePersonality places the personality.
    AddPersonalityRow(message.Data[ConfigLookup.me(2)]);
  }
  protected void AddPersonalityRow(byte personality)
  {
    System.Data.DataRowCollection rows = FeatureData[Utility.FeatureSet.DriverAddressing.Personality].Rows;
    object[] values = new object[ConfigLookup.me(1)];
    // The Personality table gets one value per row, like the DMX address table.
    values[ConfigLookup.me(2)] = personality;
    rows.Add(values);
  }
}
