/*
 * Runs queued reads and writes of a network node's amp-dim voltage and level range and its on/off
 * flag, and collects the replies in FeatureData tables. Each public entry point clears the
 * matching table and then queues a delegate through QueueAction. That delegate later issues a
 * memory-bank read or a command-entry write. Read replies arrive in HandleValuesReply or
 * HandleEnabledReply, which decode the bytes and store the results through SetData or
 * AddEnabledRow. The read and write steps can be overridden, so a subclass can change how data
 * reaches the device while keeping this validation and reply handling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using Utility;

internal class AmpDimFeature : BankFeatureBase
{
	#region Constructors
	internal AmpDimFeature(CommLayer.ICommunicationManager commManager)
		: base(commManager)
	{
		var tempTable = new DataTable(FeatureSet.AmpDim.Enabled);
		tempTable.Columns.Add(FeatureSet.AmpDim.Enabled, typeof(bool));
		FeatureData.Add(FeatureSet.AmpDim.Enabled, tempTable);
	}
	#endregion

	#region Commands
	public override List<ushort> UsedMemoryBanks()
	{
		return new List<ushort>{ (ushort) NumberTable.mr(15) };
	}

	internal override void GetLevels(NetworkNode node)
	{
		// Clearing before queueing leaves the table holding only what the pending read returns.
		FeatureData[FeatureSet.AmpDim.Values].Clear();
		QueueAction(() => ReadAmpDimMemory(node), FeatureSet.AmpDim.Values, ReadWriteStatus.Read, node);
	}

	internal void ClearEnabledFeature(NetworkNode node)
	{
		FeatureData[FeatureSet.AmpDim.Enabled].Clear();
		QueueAction(() => ReadAmpDimEnabledState(node), FeatureSet.AmpDim.Enabled, ReadWriteStatus.Read, node);
	}

	internal override void SetVoltageAndLevelRange(int startVoltage, int stopVoltage, int startlevel, int stopLevel, NetworkNode node)
	{
		#region Input validation
		// Voltages are checked against NumberTable bounds and levels against 0 to
		// NumberTable.mr(6). All checks run before anything is cleared or queued, so bad input
		// throws without touching the table or the device.
		if (startVoltage < NumberTable.mr(16) || startVoltage > NumberTable.mr(17))
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,
				"startDimmingVoltage", StringTable.mo(25277)));
		if (stopVoltage < NumberTable.mr(18) || stopVoltage > NumberTable.mr(11))
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,
				"stopDimmingVoltage", StringTable.mo(25251)));
		if (startlevel > NumberTable.mr(6) || startlevel < 0)
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "startDimmingLevel", StringTable.mo(25303)));
		if (stopLevel > NumberTable.mr(6) || stopLevel < 0)
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.mo(25295), StringTable.mo(25303)));
		#endregion

		FeatureData[FeatureSet.AmpDim.Values].Clear();
		QueueAction(() => WriteAmpDimSettings(startVoltage, stopVoltage, startlevel, stopLevel, node),
			FeatureSet.AmpDim.Values, ReadWriteStatus.Write, node);
	}

	internal void SetAmpDimEnabled(bool enabled, NetworkNode node)
	{
		FeatureData[FeatureSet.AmpDim.Enabled].Clear();
		QueueAction(() => WriteAmpDimEnabled(enabled, node), FeatureSet.AmpDim.Enabled, ReadWriteStatus.Write, node);
	}

	protected override void ReadAmpDimMemory(NetworkNode node)
	{
		var bank = (ushort) NumberTable.mr(15);
		byte offset = (byte) 4;
		byte size = (byte) 8;
		ReadMemoryBank(bank, offset, size, HandleValuesReply, node);
	}

	protected virtual void ReadAmpDimEnabledState(NetworkNode node)
	{
		var bank = (ushort) NumberTable.mr(19);
		var offset = (byte) 7;
		var size = (byte) 1;
		ReadMemoryBank(bank, offset, size, HandleEnabledReply, node);
	}

	protected override void WriteAmpDimSettings(int startVoltage, int stopVoltage, int startlevel, int stopLevel, NetworkNode node)
	{
		// Levels are scaled by NumberTable.mr(6). Each value is then split into a high byte and a
		// low byte, in the order stop level, start level, stop voltage, start voltage, which is
		// the layout HandleValuesReply decodes. For example, startVoltage 300 (0x12C) gives
		// payload[6] = 1 and payload[7] = 44.
		var startLevelSetting = startlevel * NumberTable.mr(6);
		var stopLevelSetting = stopLevel * NumberTable.mr(6);
		var payload = new byte[8];

		payload[0] = (byte) ((stopLevelSetting >> 8) & 0xFF);
		payload[1] = (byte) (stopLevelSetting & 0xFF);
		payload[2] = (byte) ((startLevelSetting >> 8) & 0xFF);
		payload[3] = (byte) (startLevelSetting & 0xFF);
		payload[4] = (byte) ((stopVoltage >> 8) & 0xFF);
		payload[5] = (byte) (stopVoltage & 0xFF);
		payload[6] = (byte) ((startVoltage >> 8) & 0xFF);
		payload[7] = (byte) (startVoltage & 0xFF);

		WriteCommandEntry((ushort) NumberTable.mr(22), (byte) NumberTable.mr(23), payload, node, true);
	}

	protected virtual void WriteAmpDimEnabled(bool enabled, NetworkNode node)
	{
		// The payload is the flag (1 or 0) followed by 7, sent as command-entry item 2. The number
		// 7 is the same as the offset ReadAmpDimEnabledState reads from.
		var payload = new byte[2];
		payload[1] = 7;
		payload[0] = (byte) (enabled ? 1 : 0);
		WriteCommandEntry((ushort) NumberTable.mr(22), (byte) 2, payload, node, true);
	}
	#endregion

	#region Responses
	protected void AddEnabledRow(bool enabled)
	{
		// Rows.Add with a single value fills the table's only column, so each reply adds one row.
		var enable = FeatureData[FeatureSet.AmpDim.Enabled].Rows;
		enable.Add(enabled);
	}

	protected virtual void HandleEnabledReply(CommunicationMessage message)
	{
		// Only the bits of the first byte that are in the mask NumberTable.mr(24) count; any of
		// them set gives true.
		bool enable = (message.Data[0] & NumberTable.mr(24)) > 0;
		AddEnabledRow(enable);
	}

	private void HandleValuesReply(CommunicationMessage message)
	{
		// Each value is rebuilt as high byte times 256 plus low byte. Levels are then divided by
		// NumberTable.mr(6) using integer division, so a raw value that is not a multiple of it is
		// truncated.
		int startDimmingVoltage = (message.Data[6] << 8) + message.Data[7];
		int stopDimmingVoltage = (message.Data[4] << 8) + message.Data[5];
		int startDimmingLevel = ((message.Data[2] << 8) + message.Data[3]) / NumberTable.mr(6);
		int stopDimmingLevel = ((message.Data[0] << 8) + message.Data[1]) / NumberTable.mr(6);

		SetData(startDimmingVoltage, stopDimmingVoltage, startDimmingLevel, stopDimmingLevel);
	}
	#endregion
}
