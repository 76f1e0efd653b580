/*
 * Reads and writes one fixed block of a node's memory bank and turns that block into per-feature
 * table rows. A read asks for 28 bytes from address 4 of bank FEATURE_MB and hands the reply to
 * OnMemoryBankRead. That callback maps each byte position to one FeatureData entry, and joins
 * positions 10 and 11 into one 16-bit gear-group value. A write places the bank write between an
 * unlock call and a lock call on the same bank.
 */
using System;

internal class Dali102MemoryBankHandler : Dali102Script
{
	private const ushort FEATURE_MB = 24320;
	private const byte FIRST_ADDRESS = 4;
	private const byte NUMBER_OF_BYTES = 28;

	public Dali102MemoryBankHandler(CommLayer.ICommunicationManager commManager)
		: base(commManager)
	{
	}

	/// <summary>
	/// Reports the one bank that both the read path and the write path below use.
	/// </summary>
	public override System.Collections.Generic.List<ushort> UsedMemoryBanks()
	{
		return new System.Collections.Generic.List<ushort> { FEATURE_MB };
	}

	protected override void ReadNodeValues(NetworkLayout.NetworkNode node)
	{
		ReadMemoryBank(FEATURE_MB, FIRST_ADDRESS, NUMBER_OF_BYTES, new Action<CommLayerInterface.CommunicationMessage>(OnMemoryBankRead), node);
	}

	protected override void WriteNodeValues(byte[] values, NetworkLayout.NetworkNode node)
	{
		// The bank is unlocked before the write and locked again after it; values is written from
		// FIRST_ADDRESS and its length is not checked here.
		UnlockMemoryBank(FEATURE_MB, node);
		WriteMemoryBank(FEATURE_MB, FIRST_ADDRESS, values, node);
		LockMemoryBank(FEATURE_MB, node);
	}

	private void OnMemoryBankRead(CommLayerInterface.CommunicationMessage message)
	{
		// Bytes 10 and 11 form one value, and BitConverter uses the host's byte order, so on a
		// little-endian machine Data[10]=0x01 and Data[11]=0x02 give 0x0201 = 513.
		byte[] gearGroupBytes = new byte[2] { message.Data[10], message.Data[11] };
		ushort gearGroups = BitConverter.ToUInt16(gearGroupBytes, 0);

		// Each read appends one row to every table instead of replacing earlier rows, and Data
		// must hold at least 28 bytes or the indexing throws.
		FeatureData[Utility.FeatureSet.Dali102.PowerOnLevel].Rows.Add((message.Data[0]));
		FeatureData[Utility.FeatureSet.Dali102.SystemFailureLevel].Rows.Add((message.Data[1]));
		FeatureData[Utility.FeatureSet.Dali102.MinLevel].Rows.Add(message.Data[2]);
		FeatureData[Utility.FeatureSet.Dali102.MaxLevel].Rows.Add(message.Data[3]);
		FeatureData[Utility.FeatureSet.Dali102.FadeRate].Rows.Add(message.Data[4]);
		FeatureData[Utility.FeatureSet.Dali102.FadeTime].Rows.Add(message.Data[5]);
		FeatureData[Utility.FeatureSet.Dali102.ExtendedFadeTimeBase].Rows.Add(message.Data[6]);
		FeatureData[Utility.FeatureSet.Dali102.ExtendedFadeTimeMultiplier].Rows.Add(message.Data[7]);
		FeatureData[Utility.FeatureSet.Dali102.ShortAddress].Rows.Add(message.Data[8]);
		FeatureData[Utility.FeatureSet.Dali102.OperatingMode].Rows.Add(message.Data[9]);
		FeatureData[Utility.FeatureSet.Dali102.GearGroups].Rows.Add(gearGroups);
		FeatureData[Utility.FeatureSet.Dali102.Scene0].Rows.Add(message.Data[12]);
		FeatureData[Utility.FeatureSet.Dali102.Scene1].Rows.Add(message.Data[13]);
		FeatureData[Utility.FeatureSet.Dali102.Scene2].Rows.Add(message.Data[14]);
		FeatureData[Utility.FeatureSet.Dali102.Scene3].Rows.Add(message.Data[15]);
		FeatureData[Utility.FeatureSet.Dali102.Scene4].Rows.Add(message.Data[16]);
		FeatureData[Utility.FeatureSet.Dali102.Scene5].Rows.Add(message.Data[17]);
		FeatureData[Utility.FeatureSet.Dali102.Scene6].Rows.Add(message.Data[18]);
		FeatureData[Utility.FeatureSet.Dali102.Scene7].Rows.Add(message.Data[19]);
		FeatureData[Utility.FeatureSet.Dali102.Scene8].Rows.Add(message.Data[20]);
		FeatureData[Utility.FeatureSet.Dali102.Scene9].Rows.Add(message.Data[21]);
		FeatureData[Utility.FeatureSet.Dali102.Scene10].Rows.Add(message.Data[22]);
		FeatureData[Utility.FeatureSet.Dali102.Scene11].Rows.Add(message.Data[23]);
		FeatureData[Utility.FeatureSet.Dali102.Scene12].Rows.Add(message.Data[24]);
		FeatureData[Utility.FeatureSet.Dali102.Scene13].Rows.Add(message.Data[25]);
		FeatureData[Utility.FeatureSet.Dali102.Scene14].Rows.Add(message.Data[26]);
		FeatureData[Utility.FeatureSet.Dali102.Scene15].Rows.Add(message.Data[27]);
	}
}
