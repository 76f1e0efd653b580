/// <summary>
/// Reads and writes two 16-bit values, a beta value and a resistance, stored at addresses tb(31)
/// and tb(32) of one memory bank, and exposes them as one two-column int row in FeatureData. Writes
/// check both values against the same tb range, then queue a delegate that unlocks the bank, writes
/// both values high byte first, and locks it again. Reads queue two bank reads that share one
/// callback. The callback keeps the beta value in a field and adds the row only when the resistance
/// reply arrives, so the beta reply must be handled first.
/// </summary>
internal class ResistanceFeature : DimmerDeviceAlt
{
	/// <summary>
	/// Carries the beta value from its reply to the resistance reply; if the resistance reply comes
	/// first, the row gets the value from an earlier read, or 0.
	/// </summary>
	private int _betaValue;

	internal ResistanceFeature(CommLayer.ICommunicationManager commManager) : base(commManager)
	{
		System.Data.DataTable table = new System.Data.DataTable(Utility.FeatureSet.MtpIndoor.FeatureId);
		table.Columns.Add(StringTable.sy(37463), typeof(int));
		table.Columns.Add(StringTable.sy(37441), typeof(int));
		base.FeatureData.Add(Utility.FeatureSet.MtpIndoor.Resistance, table);
	}

	internal void ReadResistance(NetworkLayout.NetworkNode node)
	{
		base.FeatureData[Utility.FeatureSet.MtpIndoor.Resistance].Clear();
		base.QueueAction(delegate
		{
			DoReadResistance(node);
		}, Utility.FeatureSet.MtpIndoor.Resistance, (CommLayerInterface.ReadWriteStatus)ConstantTable.tb(3), node);
	}

	internal void WriteResistance(int resistance, int betaValue, NetworkLayout.NetworkNode node)
	{
		// Invalid input throws before the table is cleared or anything is queued.
		if (resistance < ConstantTable.tb(2) || resistance > ConstantTable.tb(11))
		{
			throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.sy(38321), StringTable.sy(38314)));
		}
		if (betaValue < ConstantTable.tb(2) || betaValue > ConstantTable.tb(11))
		{
			throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.sy(38308), StringTable.sy(38314)));
		}
		base.FeatureData[Utility.FeatureSet.MtpIndoor.Resistance].Clear();
		base.QueueAction(delegate
		{
			DoWriteResistance(resistance, betaValue, node);
		}, Utility.FeatureSet.MtpIndoor.Resistance, (CommLayerInterface.ReadWriteStatus)ConstantTable.tb(1), node);
	}

	private void DoReadResistance(NetworkLayout.NetworkNode node)
	{
		base.ReadMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(31), (byte)ConstantTable.tb(3), OnResistanceRead, node);
		base.ReadMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(32), (byte)ConstantTable.tb(3), OnResistanceRead, node);
	}

	private void DoWriteResistance(int resistance, int betaValue, NetworkLayout.NetworkNode node)
	{
		byte[] data;
		
		// Convert.ToUInt16 throws OverflowException outside 0 to 65535.
		byte[] array = System.BitConverter.GetBytes(System.Convert.ToUInt16(betaValue));
		data = System.BitConverter.GetBytes(System.Convert.ToUInt16(resistance));
		// BitConverter uses host byte order; on a little-endian host the reverse puts the high
		// byte first, e.g. 0x1234 becomes {0x12, 0x34}.
		System.Array.Reverse(array);
		System.Array.Reverse(data);
		base.UnlockMemoryBank((ushort)ConstantTable.tb(29), node);
		base.WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(31), array, node);
		base.WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(32), data, node);
		base.LockMemoryBank((ushort)ConstantTable.tb(29), node);
	}

	private void OnResistanceRead(CommLayerInterface.CommunicationMessage message)
	{
		byte addr = message.Addr;
		if (addr == ConstantTable.tb(31))
		{
			// The beta reply only fills the field; no row is added until the resistance reply
			// arrives.
			_betaValue = (message.Data[ConstantTable.tb(2)] << ConstantTable.tb(30)) + message.Data[ConstantTable.tb(0)];
			return;
		}
		// Replies from any other address are ignored.
		if (message.Addr != ConstantTable.tb(32))
		{
			return;
		}
		int resistance = (message.Data[ConstantTable.tb(2)] << ConstantTable.tb(30)) + message.Data[ConstantTable.tb(0)];
		System.Data.DataRowCollection rows = base.FeatureData[Utility.FeatureSet.MtpIndoor.Resistance].Rows;
		object[] obj = new object[ConstantTable.tb(3)];
		obj[ConstantTable.tb(2)] = _betaValue;
		obj[ConstantTable.tb(0)] = resistance;
		// Exactly one row is added per resistance reply.
		rows.Add(obj);
	}
}
