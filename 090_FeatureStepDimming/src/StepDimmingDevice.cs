/// <summary>
/// Reads and writes a network node's step-dimming settings through the base class's memory-bank
/// calls, all on the one bank that UsedMemoryBanks reports. Reads are asynchronous: each passes a
/// callback that appends the decoded values as new rows to the FeatureData tables. Each write is
/// wrapped by an unlock before it and a lock after it on that same bank.
/// </summary>
internal class StepDimmingDevice : FeatureDeviceBase
{
  public StepDimmingDevice(CommLayer.ICommunicationManager commManager) : base(commManager) { }
  public override System.Collections.Generic.List<ushort> UsedMemoryBanks() => new System.Collections.Generic.List<ushort>() { (ushort) Constants.lq(4) };
  protected override void ReadEnabledState(NetworkLayout.NetworkNode node) => this.ReadMemoryBank((ushort) Constants.lq(4), (byte) Constants.lq(3), (byte) Constants.lq(1), new System.Action<CommLayerInterface.CommunicationMessage>(OnEnabledStateRead), node);
  protected override void WriteEnabledState(bool enabled, NetworkLayout.NetworkNode node)
  {
    // Maps the flag to one of two constant byte values.
    byte value = (byte) (enabled ? Constants.lq(1) : Constants.lq(0));
    this.UnlockMemoryBank((ushort) Constants.lq(4), node);
    int bank = Constants.lq(4);
    int offset = Constants.lq(3);
    byte[] data = new byte[Constants.lq(1)];
    data[Constants.lq(0)] = value;
    this.WriteMemoryBank((ushort) bank, (byte) offset, data, node);
    this.LockMemoryBank((ushort) Constants.lq(4), node);
  }
  protected override void ReadModeState(NetworkLayout.NetworkNode node) => this.ReadMemoryBank((ushort) Constants.lq(4), (byte) Constants.lq(5), (byte) Constants.lq(3), new System.Action<CommLayerInterface.CommunicationMessage>(OnModeStateRead), node);
  protected override void WriteDimmingValues(
    System.Collections.Generic.Dictionary<string, byte> values,
    NetworkLayout.NetworkNode node)
  {
    byte[] data = new byte[Constants.lq(3)];
    // The dictionary indexer throws KeyNotFoundException if any of these four keys is absent. No
    // partial write is sent in that case, because the bank is not unlocked until after all four
    // lookups.
    data[Constants.lq(0)] = values[Utility.FeatureSet.StepDimming.Mode];
    data[Constants.lq(1)] = values[Utility.FeatureSet.StepDimming.BiLevelActiveDimLevel];
    data[Constants.lq(2)] = values[Utility.FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel];
    data[Constants.lq(6)] = values[Utility.FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel];
    this.UnlockMemoryBank((ushort) Constants.lq(4), node);
    // Writes at the same start position that ReadModeState reads from. The byte order here matches
    // the indexes that OnModeStateRead decodes.
    this.WriteMemoryBank((ushort) Constants.lq(4), (byte) Constants.lq(5), data, node);
    this.LockMemoryBank((ushort) Constants.lq(4), node);
  }
  /// <summary>
  /// Stores a bool that is true when the first byte is not below Constants.lq(1). Rows.Add appends,
  /// so earlier rows are kept.
  /// </summary>
  private void OnEnabledStateRead(CommLayerInterface.CommunicationMessage message) => this.FeatureData[Utility.FeatureSet.StepDimming.Enabled].Rows.Add(new object[Constants.lq(1)]
  {
    (message.Data[Constants.lq(0)] < Constants.lq(1) ? 1 : 0) == Constants.lq(0)
  });
  private void OnModeStateRead(CommLayerInterface.CommunicationMessage message)
  {
    // Each field takes the byte at the same index that WriteDimmingValues fills.
    this.FeatureData[Utility.FeatureSet.StepDimming.Mode].Rows.Add(new object[Constants.lq(1)]
    {
      message.Data[Constants.lq(0)]
    });
    this.FeatureData[Utility.FeatureSet.StepDimming.BiLevelActiveDimLevel].Rows.Add(new object[Constants.lq(1)]
    {
      message.Data[Constants.lq(1)]
    });
    this.FeatureData[Utility.FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel].Rows.Add(new object[Constants.lq(1)]
    {
      message.Data[Constants.lq(2)]
    });
    this.FeatureData[Utility.FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel].Rows.Add(new object[Constants.lq(1)]
    {
      message.Data[Constants.lq(6)]
    });
  }
}
