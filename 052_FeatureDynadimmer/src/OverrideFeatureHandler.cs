/*
 * Keeps a one-column boolean table of a node's Dynadim override state and schedules reads and
 * writes of that state through the base handler's action queue. RefreshOverride and ApplyOverride
 * clear the table, then queue a context whose Run calls ReadOverride or WriteOverride for the
 * captured node. A completed read reaches OnOverrideRead, which appends the decoded flag as a row.
 * The constructor registers the table, so it must run before either entry point.
 */
using System;
using System.Data;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;
using FeatureSet = Utility.FeatureSet;
using CommLayer;

internal class OverrideFeatureHandler : DynadimFeatureHandler
{
	internal OverrideFeatureHandler(ICommunicationManager commManager)
		: base(commManager)
	{
		// The table and its only column both use the override key as their name.
		DataTable featureData = new DataTable(FeatureSet.Dynadim.Override);
		featureData.Columns.Add(FeatureSet.Dynadim.Override, typeof(bool));
		base.FeatureData.Add(FeatureSet.Dynadim.Override, featureData);
	}

	internal void RefreshOverride(NetworkNode node)
	{
		OverrideReadContext context = new OverrideReadContext();
		context.handler = this;
		context.node = node;
		// Clearing first leaves the table empty until the queued read delivers its row.
		base.FeatureData[FeatureSet.Dynadim.Override].Clear();
		base.QueueAction(new Action(context.Run), FeatureSet.Dynadim.Override, (ReadWriteStatus)ConstantTable.vc(2), context.node);
	}

	internal virtual void ApplyOverride(bool overrideEnabled, NetworkNode node)
	{
		OverrideWriteContext context = new OverrideWriteContext();
		context.handler = this;
		context.overrideEnabled = overrideEnabled;
		context.node = node;
		// The write path adds no row, so the table stays empty after a write.
		base.FeatureData[FeatureSet.Dynadim.Override].Clear();
		base.QueueAction(new Action(context.Run), FeatureSet.Dynadim.Override, (ReadWriteStatus)ConstantTable.vc(3), context.node);
	}

	protected virtual void OnOverrideRead(CommunicationMessage message)
	{
		// Any byte value other than the one compared against yields false.
		bool overrideEnabled = message.Data[ConstantTable.vc(1)] == ConstantTable.vc(1);
		this.AppendOverrideRow(overrideEnabled);
	}

	protected virtual void ReadOverride(NetworkNode node)
	{
		base.ReadMemoryBank((ushort)ConstantTable.vc(99), (byte)ConstantTable.vc(31), (byte)ConstantTable.vc(0), new Action<CommunicationMessage>(OnOverrideRead), node);
	}

	protected virtual void WriteOverride(bool overrideEnabled, NetworkNode node)
	{
		byte[] data = new byte[ConstantTable.vc(0)];
		data[ConstantTable.vc(1)] = (byte)(overrideEnabled ? ConstantTable.vc(1) : ConstantTable.vc(0));
		base.WriteCommandEntry((ushort)ConstantTable.vc(100), (byte)ConstantTable.vc(109), data, node, ConstantTable.vc(0) != 0);
	}

	protected void AppendOverrideRow(bool overrideEnabled)
	{
		DataRowCollection rows = base.FeatureData[FeatureSet.Dynadim.Override].Rows;
		object[] array = new object[ConstantTable.vc(0)];
		array[ConstantTable.vc(1)] = overrideEnabled;
		rows.Add(array);
	}

	/// <summary>
	/// Captures handler and node so the queued parameterless Action can call the protected read
	/// later.
	/// </summary>
	private sealed class OverrideReadContext
	{
		public OverrideFeatureHandler handler;

		public NetworkNode node;

		internal void Run()
		{
			handler.ReadOverride(node);
		}
	}

	private sealed class OverrideWriteContext
	{
		public OverrideFeatureHandler handler;

		public NetworkNode node;

		public bool overrideEnabled;

		internal void Run()
		{
			handler.WriteOverride(overrideEnabled, node);
		}
	}
}
