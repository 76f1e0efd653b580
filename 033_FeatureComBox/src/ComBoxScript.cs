/*
 * Keeps a ten-column integer table of ComBox settings and hands node reads and writes to the base
 * class's action queue. RefreshNode empties the table and queues a read that runs ApplyNode.
 * QueueWrite queues a write that runs ApplyValues. Subclasses do the device work in those hooks
 * and can append a result row with AddValueRow.
 */
using System;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System.Data;
using Utility;

internal abstract class ComBoxScript : FeatureScript
{
	/// <summary>
	/// One value slot per parameter, filled by HandleMessage until the row is complete.
	/// </summary>
	protected int[] _values;

	protected abstract void ApplyNode(NetworkNode node);
	protected abstract void ApplyValues(int[] values, NetworkNode node);
	protected abstract void HandleMessage(CommunicationMessage message);
	protected ComBoxScript(ICommunicationManager commManager) : base(commManager)
	{
		// Columns are added in a fixed order, and AddValueRow fills its row array by position, so
		// reordering these lines changes which value lands in which column.
		DataTable valuesTable = new DataTable(FeatureSet.ComBox.Values);
		valuesTable.Columns.Add(FeatureSet.ComBox.DimmingInterface, typeof(int));
		valuesTable.Columns.Add(FeatureSet.ComBox.IntelligentLuminaire, typeof(int));
		valuesTable.Columns.Add(FeatureSet.ComBox.LampLifeTime, typeof(int));
		valuesTable.Columns.Add(FeatureSet.ComBox.LampTechnology, typeof(int));
		valuesTable.Columns.Add(FeatureSet.ComBox.LuxLumGain, typeof(int));
		valuesTable.Columns.Add(FeatureSet.ComBox.NumberOfDrivers, typeof(int));
		valuesTable.Columns.Add(FeatureSet.ComBox.NumberOfLamps, typeof(int));
		valuesTable.Columns.Add(FeatureSet.ComBox.PhotocellOffLevel, typeof(int));
		valuesTable.Columns.Add(FeatureSet.ComBox.PhotocellOnLevel, typeof(int));
		valuesTable.Columns.Add(FeatureSet.ComBox.Switching, typeof(int));
		FeatureData.Add(FeatureSet.ComBox.Values, valuesTable);
	}

	internal void RefreshNode(NetworkNode node)
	{
		NodeActionClosure closure = new NodeActionClosure();
		closure.Owner = this;
		closure.node = node;
		// The table is emptied now, when the read is queued, not later when the queued ApplyNode
		// runs.
		FeatureData[FeatureSet.ComBox.Values].Clear();
		QueueAction(new Action(closure.Invoke), FeatureSet.ComBox.Values, ReadWriteStatus.Reading, closure.node);
	}

	internal void QueueWrite(int[] values, NetworkNode node)
	{
		ValuesActionClosure closure = new ValuesActionClosure();
		closure.Owner = this;
		// Only the array reference is stored, so any change the caller makes to the array before
		// the write runs is seen by ApplyValues.
		closure.values = values;
		closure.node = node;
		QueueAction(new Action(closure.Invoke), FeatureSet.ComBox.Values, ReadWriteStatus.Writing, closure.node);
	}

	protected void AddValueRow(int[] values)
	{
		DataRowCollection rows = FeatureData[FeatureSet.ComBox.Values].Rows;
		// values must be long enough for every index read here, or the copy throws
		// IndexOutOfRangeException; DataRowCollection.Add maps the array entries to columns by
		// position.
		object[] row = new object[ConfigValues.mq(2)];
		row[ConfigValues.mq(0)] = values[ConfigValues.mq(0)];
		row[ConfigValues.mq(1)] = values[ConfigValues.mq(1)];
		row[ConfigValues.mq(3)] = values[ConfigValues.mq(3)];
		row[ConfigValues.mq(4)] = values[ConfigValues.mq(4)];
		row[ConfigValues.mq(5)] = values[ConfigValues.mq(5)];
		row[ConfigValues.mq(6)] = values[ConfigValues.mq(6)];
		row[ConfigValues.mq(7)] = values[ConfigValues.mq(7)];
		row[ConfigValues.mq(8)] = values[ConfigValues.mq(8)];
		row[ConfigValues.mq(9)] = values[ConfigValues.mq(9)];
		row[ConfigValues.mq(10)] = values[ConfigValues.mq(10)];
		rows.Add(row);
	}

	/// <summary>
	/// Holds the owner and node so that the queued parameterless Action can call the abstract hook
	/// later.
	/// </summary>
	private sealed class NodeActionClosure
	{
		public ComBoxScript Owner;
		public NetworkNode node;
		internal void Invoke()
		{
			Owner.ApplyNode(node);
		}
	}

	private sealed class ValuesActionClosure
	{
		public ComBoxScript Owner;
		public int[] values;
		public NetworkNode node;
		internal void Invoke()
		{
			Owner.ApplyValues(values, node);
		}
	}
}
