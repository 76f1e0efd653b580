/// <summary>
/// Reads and writes a node's DMX address and grouping settings through one memory bank, and turns
/// the replies into rows of the feature tables. The read overrides issue ReadMemoryBank calls whose
/// callbacks decode the reply bytes. The write overrides pack values into byte arrays and place
/// each WriteMemoryBank between an unlock and a lock of the same bank. For grouping, the size read
/// is issued before the address read, and the address callback pairs its address with whatever
/// _groupSize holds at that moment.
/// </summary>
internal class GroupAddressingDriver : DriverAddressingScript
{
  /// <summary>
  /// Set by SetGroupSize and read by HandleGroupAddressMessage; if no size reply has arrived, a
  /// grouping row gets the earlier value or zero.
  /// </summary>
  private int _groupSize;

  internal GroupAddressingDriver(CommLayer.ICommunicationManager commManager) :
    base(commManager)
  {

  }
  public override System.Collections.Generic.List<ushort> UsedMemoryBanks()
  {
    return new System.Collections.Generic.List<ushort>() { (ushort)ConfigLookup.me(11) };
  }
  protected override void OnReadDmxAddress(NetworkLayout.NetworkNode node)
  {
    ReadMemoryBank((ushort)ConfigLookup.me(11), (byte)ConfigLookup.me(12), (byte)ConfigLookup.me(0), new System.Action<CommLayerInterface.CommunicationMessage>(HandleDmxAddressMessage), node);
  }
  protected override void OnReadGrouping(NetworkLayout.NetworkNode node)
  {
    ReadMemoryBank((ushort)ConfigLookup.me(11), (byte)ConfigLookup.me(9), (byte)ConfigLookup.me(1), new System.Action<CommLayerInterface.CommunicationMessage>(SetGroupSize), node);
    // Issued after the size read; the row it produces takes its size from _groupSize, not from
    // this reply.
    ReadMemoryBank((ushort)ConfigLookup.me(11), (byte)ConfigLookup.me(7), (byte)ConfigLookup.me(1), new System.Action<CommLayerInterface.CommunicationMessage>(HandleGroupAddressMessage), node);
  }
  protected override void OnWriteDmxAddress(int dmxAddress, NetworkLayout.NetworkNode node)
  {
    byte[] data = new byte[ConfigLookup.me(0)];
    // High part of the address: shift right by me(5), then mask with me(10);
    // HandleDmxAddressMessage shifts the same index back and ORs in the low part.
    data[ConfigLookup.me(2)] = (byte)(dmxAddress >> ConfigLookup.me(5) & ConfigLookup.me(10));
    data[ConfigLookup.me(1)] = (byte)(dmxAddress & ConfigLookup.me(10));
    // The bank is unlocked only around the write and is left locked afterwards.
    UnlockMemoryBank((ushort)ConfigLookup.me(11), node);
    WriteMemoryBank((ushort)ConfigLookup.me(11), (byte)ConfigLookup.me(12), data, node);
    LockMemoryBank((ushort)ConfigLookup.me(11), node);
  }
  protected override void OnWriteGrouping(int groupSize, int groupAddress, NetworkLayout.NetworkNode node)
  {
    UnlockMemoryBank((ushort)ConfigLookup.me(11), node);
    byte[] addressData = new byte[ConfigLookup.me(1)];
    // The byte cast keeps only the low eight bits, so larger group values wrap without error.
    addressData[ConfigLookup.me(2)] = (byte)groupAddress;
    // Address is written before size, the reverse of the order OnReadGrouping reads them.
    WriteMemoryBank((ushort)ConfigLookup.me(11), (byte)ConfigLookup.me(7), addressData, node);
    byte[] sizeData = new byte[ConfigLookup.me(1)];
    sizeData[ConfigLookup.me(2)] = (byte)groupSize;
    WriteMemoryBank((ushort)ConfigLookup.me(11), (byte)ConfigLookup.me(9), sizeData, node);
    LockMemoryBank((ushort)ConfigLookup.me(11), node);
  }
  protected void HandleDmxAddressMessage(CommLayerInterface.CommunicationMessage message)
  {
    // Rebuilds the address from the two reply bytes using the same index layout and shift as
    // OnWriteDmxAddress.
    AddDmxAddressRow(message.Data[ConfigLookup.me(2)] << ConfigLookup.me(5) | message.Data[ConfigLookup.me(1)]);
  }
  protected void SetGroupSize(CommLayerInterface.CommunicationMessage message)
  {
    _groupSize = message.Data[ConfigLookup.me(2)];
  }
  protected void HandleGroupAddressMessage(CommLayerInterface.CommunicationMessage message)
  {
    AddGroupingRow(_groupSize, message.Data[ConfigLookup.me(2)]);
  }
  protected void AddGroupingRow(int groupSize, int groupAddress)
  {
    System.Data.DataRowCollection rows = FeatureData[Utility.FeatureSet.DriverAddressing.Grouping].Rows;
    // Column order matches the write: size at index me(2), address at index me(1).
    object[] values = new object[ConfigLookup.me(0)];
    values[ConfigLookup.me(2)] = groupSize;
    values[ConfigLookup.me(1)] = groupAddress;
    rows.Add(values);
  }
  protected void AddDmxAddressRow(int dmxAddress)
  {
    System.Data.DataRowCollection rows = FeatureData[Utility.FeatureSet.DriverAddressing.DmxAddress].Rows;
    object[] values = new object[ConfigLookup.me(1)];
    values[ConfigLookup.me(2)] = dmxAddress;
    rows.Add(values);
  }
}
