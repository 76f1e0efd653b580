/*
 * Keeps a one-column integer table for the tuning value and queues device reads and writes for it.
 * QueueRead and QueueWrite both clear that table first, so no row from an earlier action remains.
 * Subclasses supply ReceiveFieldTaskTuning and WriteValueToNode, and a receive implementation can
 * fill the table with AppendValueRow.
 */
using System.Data;
using CommLayer;
using Utility;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;

internal abstract partial class FieldTaskTuningScriptBase : FeatureScript
{
	#region SetReadWriteDataActions

	protected abstract void ReceiveFieldTaskTuning(NetworkNode node);

	protected abstract void WriteValueToNode(int fieldTaskTuningValue, NetworkNode node);

	/// <summary>
	/// Constructor that calls base class and initializes everything
	/// </summary>
	/// <param name="commManager"></param>
	protected FieldTaskTuningScriptBase(ICommunicationManager commManager) : base(commManager)
	{
		// The table and its column share the item name, so readers can fetch the table by that key
		// and read the column of row 0.
		DataTable fieldTaskTuning = new System.Data.DataTable(FeatureSet.FieldTaskTuning.FieldTaskTuningValue);
			fieldTaskTuning.Columns.Add(FeatureSet.FieldTaskTuning.FieldTaskTuningValue, typeof(int));
		FeatureData.Add(FeatureSet.FieldTaskTuning.FieldTaskTuningValue, fieldTaskTuning);
	}

	internal void QueueRead(NetworkNode node)
	{
        FeatureData[FeatureSet.FieldTaskTuning.FieldTaskTuningValue].Clear();

        // The lambda captures the node and runs later, when QueueAction executes the queued read.
        QueueAction(() => ReceiveFieldTaskTuning(node), FeatureSet.FieldTaskTuning.FieldTaskTuningValue, ReadWriteStatus.Read, node);
	}
	internal void QueueWrite(int fieldTaskTuningValue, NetworkNode node)
	{
		FeatureData[FeatureSet.FieldTaskTuning.FieldTaskTuningValue].Clear();

		// Accepted values are 300 to 1000 inclusive: 299 throws, while 300 and 1000 pass. The
		// check runs after the table is cleared, so a rejected write leaves the table empty and
		// queues nothing.
		if (fieldTaskTuningValue < 300)
		throw new System.ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.FieldTaskTuning.FieldTaskTuningValue, "300"));
		if (fieldTaskTuningValue > 1000)
		throw new System.ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.FieldTaskTuning.FieldTaskTuningValue, "1000"));


		QueueAction(() => WriteValueToNode(fieldTaskTuningValue, node), FeatureSet.FieldTaskTuning.FieldTaskTuningValue, ReadWriteStatus.Write, node);
	}

	protected void AppendValueRow(int fieldTaskTuningValue)
	{
		// Adds one row holding the value in the table's only column.
		FeatureData[FeatureSet.FieldTaskTuning.FieldTaskTuningValue].Rows.Add(fieldTaskTuningValue);
	}

	#endregion //SetReadWriteDataActions
}
