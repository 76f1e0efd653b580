/// <summary>
/// Exposes a node's boolean enabled flag, kept in one byte of a memory bank, as a one-column row in
/// FeatureData, next to the resistance table inherited from ResistanceFeature. ReadEnabled and
/// WriteEnabled clear the table and hand a delegate to QueueAction. For a read, the delegate
/// requests the bank and OnEnabledRead decodes the reply into a new row. For a write, the delegate
/// sends an unlock, write, lock sequence.
/// </summary>
internal class EnabledFeature : ResistanceFeature
{
	internal EnabledFeature(CommLayer.ICommunicationManager commManager) : base(commManager)
	{
		System.Data.DataTable table = new System.Data.DataTable(Utility.FeatureSet.MtpIndoor.FeatureId);
		table.Columns.Add(Utility.FeatureSet.MtpIndoor.Enabled, typeof(bool));
		base.FeatureData.Add(Utility.FeatureSet.MtpIndoor.Enabled, table);
	}

	internal void ReadEnabled(NetworkLayout.NetworkNode node)
	{
		// Old rows are cleared before queuing so the table only holds the value that OnEnabledRead
		// adds for this request.
		base.FeatureData[Utility.FeatureSet.MtpIndoor.Enabled].Rows.Clear();
		base.QueueAction(delegate
		{
			DoReadEnabled(node);
		}, Utility.FeatureSet.MtpIndoor.Enabled, (CommLayerInterface.ReadWriteStatus)ConstantTable.tb(3), node);
	}

	internal void WriteEnabled(bool enabled, NetworkLayout.NetworkNode node)
	{
		base.FeatureData[Utility.FeatureSet.MtpIndoor.Enabled].Rows.Clear();
		base.QueueAction(delegate
		{
			DoWriteEnabled(enabled, node);
		}, Utility.FeatureSet.MtpIndoor.Enabled, (CommLayerInterface.ReadWriteStatus)ConstantTable.tb(1), node);
	}

	private void DoReadEnabled(NetworkLayout.NetworkNode node)
	{
		base.ReadMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(33), (byte)ConstantTable.tb(0), OnEnabledRead, node);
	}

	private void DoWriteEnabled(bool enabled, NetworkLayout.NetworkNode node)
	{
		byte[] array = new byte[ConstantTable.tb(0)];
		// Enabled is written as tb(0) and disabled as tb(2), at index tb(2); OnEnabledRead tests
		// for tb(0), so both places must change together.
		array[ConstantTable.tb(2)] = (byte)((!enabled) ? ConstantTable.tb(2) : ConstantTable.tb(0));
		byte[] data = array;
		// The write sits between an unlock and a lock of the same bank, in that order.
		base.UnlockMemoryBank((ushort)ConstantTable.tb(29), node);
		base.WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(33), data, node);
		base.LockMemoryBank((ushort)ConstantTable.tb(29), node);
	}

	private void OnEnabledRead(CommLayerInterface.CommunicationMessage message)
	{
		// Any byte value other than tb(0) reads as disabled.
		bool enabled = message.Data[ConstantTable.tb(2)] == ConstantTable.tb(0);
		System.Data.DataRowCollection rows = base.FeatureData[Utility.FeatureSet.MtpIndoor.Enabled].Rows;
		object[] obj = new object[ConstantTable.tb(0)];
		obj[ConstantTable.tb(2)] = enabled;
		rows.Add(obj);
	}
}
