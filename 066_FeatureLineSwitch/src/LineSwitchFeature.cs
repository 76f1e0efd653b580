/*
 * Reads and writes a node's line-switch enabled flag through queued actions, and sends active and
 * inactive levels as a command entry. The constructor registers a one-column boolean table under
 * the enabled key. Each queue method clears that table and then queues a read or a write. A read's
 * reply arrives in OnStatusReceived, which decodes the flag and appends it as a row through
 * AddFeatureRow. UsedMemoryBanks returns an empty list.
 */
using CommLayer;
using CommLayerInterface;
using Utility;
using System.Data;
using System;
using NetworkLayout;
using System.Collections.Generic;

class LineSwitchFeature :
  LineSwitchScript
{
  public LineSwitchFeature(ICommunicationManager commManager)
    : base(commManager)
  {
    var dt = new DataTable(FeatureSet.LineSwitch.Enabled);
    dt.Columns.Add(FeatureSet.LineSwitch.Enabled, typeof(Boolean));
    FeatureData.Add(FeatureSet.LineSwitch.Enabled, dt);
  }

  public override List<UInt16> UsedMemoryBanks()
  {
    return new List<UInt16>();
  }

  internal void QueueReadLineSwitch(
    NetworkNode node)
  {
		// Clearing before queuing keeps rows from earlier calls out of the table, so it holds only
		// the row that this read's reply adds.
		FeatureData[FeatureSet.LineSwitch.Enabled].Clear();
		QueueAction(() => ReadEnabledStatus(node),
			FeatureSet.LineSwitch.Enabled, ReadWriteStatus.Read, node);
	} //QueueReadLineSwitch()

	internal void QueueWriteLineSwitch(
	bool enabled,
	NetworkNode node)
	{
		// The table is also cleared for writes, and the write path shown adds no row to it.
		FeatureData[FeatureSet.LineSwitch.Enabled].Clear();
		QueueAction(() => WriteEnabledCommand(enabled, node),
			FeatureSet.LineSwitch.Enabled, ReadWriteStatus.Write, node);
	} //QueueWriteLineSwitch()
	
  protected override void WriteLevels(
    int activeLevel,
    int inactiveLevel,
    int polarity,
    NetworkNode node)
  {
    byte[] message = new byte[IntConstants.oi(12)];
    // The fields are the same as in LevelSwitchWriter but in another order: inactive-low,
    // active-low, inactive-high, polarity, active-high. They are sent as a command entry, not a
    // bank write.
    message[IntConstants.oi(0)] = (byte)(inactiveLevel & IntConstants.oi(13));
    message[IntConstants.oi(1)] = (byte)(activeLevel & IntConstants.oi(13));
    message[IntConstants.oi(2)] = (byte)((inactiveLevel >> IntConstants.oi(7)) & IntConstants.oi(13));
    message[IntConstants.oi(3)] = (byte)polarity;
    message[IntConstants.oi(4)] = (byte)((activeLevel >> IntConstants.oi(7)) & IntConstants.oi(13));
    WriteCommandEntry((UInt16)IntConstants.oi(14), (byte)IntConstants.oi(15), message, node,
      IntConstants.oi(0) != 0);
  } //WriteLevels3()

	protected virtual void ReadEnabledStatus(
		NetworkNode node)
	{
		// The reply is handed to OnStatusReceived, which turns it into a table row.
		ReadMemoryBank((UInt16)IntConstants.oi(16), (byte)IntConstants.oi(17), (byte)IntConstants.oi(0),
			OnStatusReceived, node);
	} //ReadEnabledStatus()

	protected virtual void WriteEnabledCommand(
		bool enabled,
		NetworkNode node)
	{
		var message = new byte[IntConstants.oi(3)];
		message[IntConstants.oi(0)] = (byte)IntConstants.oi(8);
		// Enabled and disabled are written as two different constants into the same byte slot, and
		// bytes not set here stay at their default of zero.
		message[IntConstants.oi(2)] = enabled ? (byte)IntConstants.oi(0) : (byte)IntConstants.oi(2);

		WriteCommandEntry((UInt16)IntConstants.oi(14), (byte)IntConstants.oi(3), message, node,
			IntConstants.oi(0) != 0);
	} //WriteEnabledCommand()

	protected virtual void OnStatusReceived(
		CommunicationMessage message)
	{
		// The flag counts as enabled when the masked reply byte is greater than a constant
		// threshold.
		var enabled = (message.Data[IntConstants.oi(2)] & IntConstants.oi(18)) > IntConstants.oi(2);
		AddFeatureRow(enabled);
	} //OnStatusReceived()

	protected void AddFeatureRow(bool enabled)
	{
		// Rows go into the table registered in the constructor, which the queue methods clear
		// beforehand.
		var data = (FeatureData[FeatureSet.LineSwitch.Enabled]).Rows;

		var row = new object[IntConstants.oi(0)];
		row[IntConstants.oi(2)] = enabled;
		data.Add(row);
	} //AddFeatureRow()
} //class LineSwitchFeature
