/*
 * Keeps three fade timings (fade-on, switch-off delay and fade-off) for a line switch on a network
 * node, and stores them in a three-column table registered under FeatureSet.LineSwitch.FadeValues.
 * Reads and writes are not run at once: each public call packs its arguments into a small closure
 * object and passes that object's method to QueueAction for the node. A refresh queues three
 * memory-bank reads whose replies all go to OnFadeValueRead; the first two replies set private
 * fields and the third adds one table row from all three. A write checks each value's range before
 * queuing, then sends either a single command entry (base class) or a series of memory-bank writes
 * between an unlock and a lock (FadeLineSwitch).
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using Utility;

internal class FadeLineSwitchBase : LineSwitchFeature
{
	private int _fadeOnTime;

	private int _switchOffDelayTime;

	private int _fadeOffTime;

	/// <summary>
	/// Builds the fade table with three int columns and registers it in FeatureData, where
	/// RefreshFadeValues clears it and AddFadeValuesRow later finds it by the same key.
	/// </summary>
	public FadeLineSwitchBase(ICommunicationManager commManager) : base(commManager)
	{
		DataTable dataTable = new DataTable(FeatureSet.LineSwitch.FadeValues);
		dataTable.Columns.Add(TextResources.@of(30229), typeof(int));
		dataTable.Columns.Add(TextResources.@of(30238), typeof(int));
		dataTable.Columns.Add(TextResources.@of(30241), typeof(int));
		base.FeatureData.Add(FeatureSet.LineSwitch.FadeValues, dataTable);
	}

	/// <summary>
	/// Reports the same bank number that ReadFadeValueBanks reads and that FadeLineSwitch unlocks,
	/// writes and locks.
	/// </summary>
	public override List<ushort> UsedMemoryBanks()
	{
		return new List<ushort> { (ushort)IntegerLookup.@oi(9) };
	}

	internal void RefreshFadeValues(NetworkNode node)
	{
		ReadFadeValuesClosure closure = new ReadFadeValuesClosure();
		closure.feature = this;
		closure.node = node;
		// The table is cleared before the read is queued, so after the reads finish it holds only
		// the newly read row, not earlier results.
		base.FeatureData[FeatureSet.LineSwitch.FadeValues].Clear();
		base.QueueAction(new Action(closure.ReadFadeValues), FeatureSet.LineSwitch.FadeValues, (ReadWriteStatus)IntegerLookup.@oi(3), closure.node);
	}

	internal void SetFadeValues(int fadeOnTime, int switchOffDelayTime, int fadeOffTime, NetworkNode node)
	{
		WriteFadeValuesClosure closure = new WriteFadeValuesClosure();
		closure.feature = this;
		closure.fadeOnTime = fadeOnTime;
		closure.switchOffDelayTime = switchOffDelayTime;
		closure.fadeOffTime = fadeOffTime;
		closure.node = node;
		// Each value is checked against its own bounds before anything is queued; an out-of-range
		// value throws ArgumentException straight to the caller and nothing is sent to the node.
		if (closure.fadeOnTime < IntegerLookup.@oi(2) || closure.fadeOnTime > IntegerLookup.@oi(19))
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, TextResources.@of(30219), TextResources.@of(30334)));
		}
		if (closure.switchOffDelayTime < IntegerLookup.@oi(2) || closure.switchOffDelayTime > IntegerLookup.@oi(20))
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, TextResources.@of(30311), TextResources.@of(30301)));
		}
		if (closure.fadeOffTime < IntegerLookup.@oi(2) || closure.fadeOffTime > IntegerLookup.@oi(19))
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, TextResources.@of(30276), TextResources.@of(30334)));
		}
		base.QueueAction(new Action(closure.WriteFadeValues), FeatureSet.LineSwitch.FadeValues, (ReadWriteStatus)IntegerLookup.@oi(1), closure.node);
	}

	protected virtual void WriteFadeValuesCommand(int fadeOnTime, int switchOffDelayTime, int fadeOffTime, NetworkNode node)
	{
		// Slots that are not assigned below stay zero, because new byte arrays start zeroed.
		byte[] fadeValues = new byte[IntegerLookup.@oi(12)];
		fadeValues[IntegerLookup.@oi(2)] = (byte)fadeOffTime;
		// The switch-off delay is split into a shifted and masked upper part and a masked lower
		// part; OnFadeValueRead rebuilds it by shifting one received byte up and adding the other.
		fadeValues[IntegerLookup.@oi(0)] = (byte)(switchOffDelayTime >> IntegerLookup.@oi(7) & IntegerLookup.@oi(13));
		fadeValues[IntegerLookup.@oi(3)] = (byte)(switchOffDelayTime & IntegerLookup.@oi(13));
		fadeValues[IntegerLookup.@oi(4)] = (byte)fadeOnTime;
		fadeValues[IntegerLookup.@oi(1)] = (byte)IntegerLookup.@oi(0);
		base.WriteCommandEntry((ushort)IntegerLookup.@oi(14), (byte)IntegerLookup.@oi(21), fadeValues, node, IntegerLookup.@oi(0) != 0);
	}

	private void ReadFadeValueBanks(NetworkNode node)
	{
		// The three reads differ in address and go to one shared handler, which tells the replies
		// apart by message.Addr.
		base.ReadMemoryBank((ushort)IntegerLookup.@oi(9), (byte)IntegerLookup.@oi(22), (byte)IntegerLookup.@oi(0), new Action<CommunicationMessage>(this.OnFadeValueRead), node);
		base.ReadMemoryBank((ushort)IntegerLookup.@oi(9), (byte)IntegerLookup.@oi(23), (byte)IntegerLookup.@oi(3), new Action<CommunicationMessage>(this.OnFadeValueRead), node);
		base.ReadMemoryBank((ushort)IntegerLookup.@oi(9), (byte)IntegerLookup.@oi(24), (byte)IntegerLookup.@oi(0), new Action<CommunicationMessage>(this.OnFadeValueRead), node);
	}

	/// <summary>
	/// Replies whose address matches none of the three cases are ignored.
	/// </summary>
	private void OnFadeValueRead(CommunicationMessage message)
	{
		if (message.Addr == IntegerLookup.@oi(22))
		{
			this._fadeOnTime = (int)message.Data[IntegerLookup.@oi(2)];
		}
		else if (message.Addr == IntegerLookup.@oi(23))
		{
			// Rebuilds the delay from two reply bytes, reversing the split done when it was
			// written.
			this._switchOffDelayTime = ((int)message.Data[IntegerLookup.@oi(2)] << IntegerLookup.@oi(7)) + (int)message.Data[IntegerLookup.@oi(0)];
		}
		else if (message.Addr == IntegerLookup.@oi(24))
		{
			this._fadeOffTime = (int)message.Data[IntegerLookup.@oi(2)];
			// The row is built from whatever the fields hold when the third reply arrives, so it
			// relies on the other two replies having been handled before this one.
			this.AddFadeValuesRow(this._fadeOnTime, this._switchOffDelayTime, this._fadeOffTime);
		}
	}

	private void AddFadeValuesRow(int fadeOnTime, int switchOffDelayTime, int fadeOffTime)
	{
		DataRowCollection rows = base.FeatureData[FeatureSet.LineSwitch.FadeValues].Rows;
		object[] values = new object[IntegerLookup.@oi(4)];
		values[IntegerLookup.@oi(2)] = fadeOnTime;
		values[IntegerLookup.@oi(0)] = switchOffDelayTime;
		values[IntegerLookup.@oi(3)] = fadeOffTime;
		rows.Add(values);
	}

	/// <summary>
	/// Captures the node and the feature so the queued Action can run the read later, after
	/// RefreshFadeValues has returned.
	/// </summary>
	private sealed class ReadFadeValuesClosure
	{
		public NetworkNode node;

		public FadeLineSwitchBase feature;

		internal void ReadFadeValues()
		{
			this.feature.ReadFadeValueBanks(this.node);
		}
	}

	/// <summary>
	/// Holds the already-checked values until the queue runs the write.
	/// </summary>
	private sealed class WriteFadeValuesClosure
	{
		public int fadeOnTime;

		public int switchOffDelayTime;

		public int fadeOffTime;

		public FadeLineSwitchBase feature;

		public NetworkNode node;

		internal void WriteFadeValues()
		{
			this.feature.WriteFadeValuesCommand(this.fadeOnTime, this.switchOffDelayTime, this.fadeOffTime, this.node);
		}
	}
}

internal class FadeLineSwitch : FadeLineSwitchBase
{
	internal FadeLineSwitch(ICommunicationManager commManager) : base(commManager)
	{
	}

	/// <summary>
	/// Both levels are cast to ushort and written big-endian; the cast wraps any int outside 0 to
	/// 65535 without an error. All three writes happen between the unlock and the lock of the same
	/// bank.
	/// </summary>
	protected override void SetLevelsAndPolarity(int activeLevel, int inactiveLevel, int polarity, NetworkNode node)
	{
		base.UnlockMemoryBank((ushort)IntegerLookup.@oi(9), node);
		base.WriteMemoryBank((ushort)IntegerLookup.@oi(9), (byte)IntegerLookup.@oi(1), Conversion.ToBigEndianByteArray((ushort)activeLevel), node);
		base.WriteMemoryBank((ushort)IntegerLookup.@oi(9), (byte)IntegerLookup.@oi(8), Conversion.ToBigEndianByteArray((ushort)inactiveLevel), node);
		byte[] polarityData = new byte[IntegerLookup.@oi(0)];
		polarityData[IntegerLookup.@oi(2)] = (byte)polarity;
		base.WriteMemoryBank((ushort)IntegerLookup.@oi(9), (byte)IntegerLookup.@oi(7), polarityData, node);
		base.LockMemoryBank((ushort)IntegerLookup.@oi(9), node);
	}

	/// <summary>
	/// Writes to the same three addresses that ReadFadeValueBanks reads, in place of the base
	/// class's single command entry, so a read afterwards returns these values.
	/// </summary>
	protected override void WriteFadeValuesCommand(int fadeOnTime, int switchOffDelayTime, int fadeOffTime, NetworkNode node)
	{
		base.UnlockMemoryBank((ushort)IntegerLookup.@oi(9), node);
		byte[] fadeOnData = new byte[IntegerLookup.@oi(0)];
		fadeOnData[IntegerLookup.@oi(2)] = (byte)fadeOnTime;
		base.WriteMemoryBank((ushort)IntegerLookup.@oi(9), (byte)IntegerLookup.@oi(22), fadeOnData, node);
		// Written as a big-endian ushort, which matches the read side, where one byte is shifted
		// up and the next one is added.
		base.WriteMemoryBank((ushort)IntegerLookup.@oi(9), (byte)IntegerLookup.@oi(23), Conversion.ToBigEndianByteArray((ushort)switchOffDelayTime), node);
		byte[] fadeOffData = new byte[IntegerLookup.@oi(0)];
		fadeOffData[IntegerLookup.@oi(2)] = (byte)fadeOffTime;
		base.WriteMemoryBank((ushort)IntegerLookup.@oi(9), (byte)IntegerLookup.@oi(24), fadeOffData, node);
		base.LockMemoryBank((ushort)IntegerLookup.@oi(9), node);
	}

	protected override void WriteEnabledCommand(bool enabled, NetworkNode node)
	{
		base.UnlockMemoryBank((ushort)IntegerLookup.@oi(9), node);
		byte[] enabledData = new byte[IntegerLookup.@oi(0)];
		// The bool is turned into a byte with Conversion.ToByte before it is written to the same
		// address that ReadEnabledStatus reads.
		enabledData[IntegerLookup.@oi(2)] = Conversion.ToByte(enabled);
		base.WriteMemoryBank((ushort)IntegerLookup.@oi(9), (byte)IntegerLookup.@oi(25), enabledData, node);
		base.LockMemoryBank((ushort)IntegerLookup.@oi(9), node);
	}

	protected override void ReadEnabledStatus(NetworkNode node)
	{
		base.ReadMemoryBank((ushort)IntegerLookup.@oi(9), (byte)IntegerLookup.@oi(25), (byte)IntegerLookup.@oi(0), new Action<CommunicationMessage>(this.ParseEnabledResponse), node);
	}

	protected override void ReadActiveLevels(NetworkNode node)
	{
		// Reads from a different bank than the fade and enabled values use.
		base.ReadMemoryBank((ushort)IntegerLookup.@oi(26), (byte)IntegerLookup.@oi(1), (byte)IntegerLookup.@oi(0), new Action<CommunicationMessage>(this.OnActiveLevelRead), node);
	}

	protected override void ParseEnabledResponse(CommunicationMessage message)
	{
		// Convert.ToBoolean on a byte gives true for any nonzero value, not only for 1.
		this.AddEnabledRow(Convert.ToBoolean(message.Data[IntegerLookup.@oi(2)]));
	}

	protected void OnActiveLevelRead(CommunicationMessage message)
	{
		this.ee((int)message.Data[IntegerLookup.@oi(2)]);
	}
}
