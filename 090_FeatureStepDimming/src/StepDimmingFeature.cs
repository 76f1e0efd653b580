/*
 * Reads and writes a network node's step-dimming settings through one memory bank, selected by
 * ConstantProvider.lq(4). The read methods pass a callback to ReadMemoryBank. Each callback turns
 * bytes of the reply into new rows in the inherited FeatureData tables. The write methods place
 * their bytes between an unlock and a lock of that same bank.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class StepDimmingFeature : StepDimmingScript
{
	public StepDimmingFeature(ICommunicationManager commManager) : base(commManager)
	{
	}

	/// <summary>
	/// Reports the single bank this feature touches, which is the bank every read and write below
	/// uses.
	/// </summary>
	public override List<ushort> UsedMemoryBanks()
	{
		return new List<ushort>
		{
			(ushort)ConstantProvider.lq(4)
		};
	}

	protected override void ReadEnabledValue(NetworkNode node)
	{
		// Reads at offset lq(3) with length lq(1), and the reply is handled by OnEnabledRead.
		base.ReadMemoryBank((ushort)ConstantProvider.lq(4), (byte)ConstantProvider.lq(3), (byte)ConstantProvider.lq(1), new Action<CommunicationMessage>(OnEnabledRead), node);
	}

	protected override void ApplyEnabled(bool enabled, NetworkNode node)
	{
		byte value = (byte)(enabled ? ConstantProvider.lq(1) : ConstantProvider.lq(0));
		// Unlock, write and lock run in this order, so the bank is locked again once the one-byte
		// flag is written.
		base.UnlockMemoryBank((ushort)ConstantProvider.lq(4), node);
		byte[] bytesToWrite = new byte[ConstantProvider.lq(1)];
		bytesToWrite[ConstantProvider.lq(0)] = value;
		base.WriteMemoryBank((ushort)ConstantProvider.lq(4), (byte)ConstantProvider.lq(3), bytesToWrite, node);
		base.LockMemoryBank((ushort)ConstantProvider.lq(4), node);
	}

	protected override void ReadValues(NetworkNode node)
	{
		base.ReadMemoryBank((ushort)ConstantProvider.lq(4), (byte)ConstantProvider.lq(5), (byte)ConstantProvider.lq(3), new Action<CommunicationMessage>(OnValuesRead), node);
	}

	/// <summary>
	/// Expects all four step-dimming keys in values, since a missing key makes the dictionary
	/// indexer throw KeyNotFoundException before any unlock happens.
	/// </summary>
	protected override void WriteValues(Dictionary<string, byte> values, NetworkNode node)
	{
		byte[] bytesToWrite = new byte[ConstantProvider.lq(3)];
		bytesToWrite[ConstantProvider.lq(0)] = values[FeatureSet.StepDimming.Mode];
		bytesToWrite[ConstantProvider.lq(1)] = values[FeatureSet.StepDimming.BiLevelActiveDimLevel];
		bytesToWrite[ConstantProvider.lq(2)] = values[FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel];
		bytesToWrite[ConstantProvider.lq(6)] = values[FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel];
		base.UnlockMemoryBank((ushort)ConstantProvider.lq(4), node);
		base.WriteMemoryBank((ushort)ConstantProvider.lq(4), (byte)ConstantProvider.lq(5), bytesToWrite, node);
		base.LockMemoryBank((ushort)ConstantProvider.lq(4), node);
	}

	private void OnEnabledRead(CommunicationMessage message)
	{
		DataRowCollection rows = base.FeatureData[FeatureSet.StepDimming.Enabled].Rows;
		object[] row = new object[ConstantProvider.lq(1)];
		// Stores a bool rather than the raw byte, found by comparing the first reply byte against
		// lq(1).
		row[ConstantProvider.lq(0)] = (message.Data[ConstantProvider.lq(0)] < ConstantProvider.lq(1) ? 1 : 0) == ConstantProvider.lq(0);
		rows.Add(row);
	}

	/// <summary>
	/// The reply byte positions match the ones WriteValues fills, so a written block reads back
	/// into the same features.
	/// </summary>
	private void OnValuesRead(CommunicationMessage message)
	{
		AddRow(FeatureSet.StepDimming.Mode, message.Data[ConstantProvider.lq(0)]);
		AddRow(FeatureSet.StepDimming.BiLevelActiveDimLevel, message.Data[ConstantProvider.lq(1)]);
		AddRow(FeatureSet.StepDimming.TriLevelLine1ActiveDimLevel, message.Data[ConstantProvider.lq(2)]);
		AddRow(FeatureSet.StepDimming.TriLevelLine2ActiveDimLevel, message.Data[ConstantProvider.lq(6)]);
	}

	/// <summary>
	/// Appends a one-column row holding the byte to the table named by featureName, so repeated
	/// reads add rows instead of replacing them.
	/// </summary>
	private void AddRow(string featureName, byte value)
	{
		DataRowCollection rows = base.FeatureData[featureName].Rows;
		object[] row = new object[ConstantProvider.lq(1)];
		row[ConstantProvider.lq(0)] = value;
		rows.Add(row);
	}
}
