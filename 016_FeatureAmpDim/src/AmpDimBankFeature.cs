/*
 * Subclass of the amp-dim feature that stores the dimming range and the enabled flag by writing
 * straight into memory bank NumberTable.mr(15) instead of sending command entries. Each write
 * unlocks the bank, writes its fields at fixed byte offsets and then locks the bank again. The
 * enabled flag is read back as one byte from that bank and added as a row of the Enabled table.
 */
using System;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;

internal class AmpDimBankFeature : AmpDimFeature
{
	#region Constructors
	internal AmpDimBankFeature(CommLayer.ICommunicationManager commManager)
		: base(commManager)
	{
	}
	#endregion

	#region Commands
	protected override void WriteAmpDimSettings(int startVoltage, int stopVoltage, int startlevel, int stopLevel, NetworkNode node)
	{
		var bank = (ushort) NumberTable.mr(15);
		// Levels are multiplied by NumberTable.mr(6) before storing, the same factor the base
		// reply handler divides by when reading.
		var startLevelSetting = startlevel * NumberTable.mr(6);
		var stopLevelSetting = stopLevel * NumberTable.mr(6);

		// Unlock has to come before the writes and lock after them. Each field is two bytes in
		// big-endian order at offsets 4, 6, 8 and 10, so together they fill bytes 4 to 11.
		UnlockMemoryBank(bank, node);
		WriteMemoryBank(bank, (byte) 4, Conversion.ToBigEndianByteArray((ushort) startVoltage), node);
		WriteMemoryBank(bank, (byte) 6, Conversion.ToBigEndianByteArray((ushort) stopVoltage), node);
		WriteMemoryBank(bank, (byte) 8, Conversion.ToBigEndianByteArray((ushort) startLevelSetting), node);
		WriteMemoryBank(bank, (byte) 10, Conversion.ToBigEndianByteArray((ushort) stopLevelSetting), node);
		LockMemoryBank(bank, node);
	}

	protected override void WriteAmpDimEnabled(bool enabled, NetworkNode node)
	{
		var bank = (ushort) NumberTable.mr(15);
		UnlockMemoryBank(bank, node);
		WriteMemoryBank(bank, (byte) NumberTable.mr(26), new byte[] { Conversion.ToByte(enabled) }, node);
		LockMemoryBank(bank, node);
	}

	protected override void ReadAmpDimEnabledState(NetworkNode node)
	{
		var bank = (ushort) NumberTable.mr(15);
		var offset = (byte) NumberTable.mr(26);
		var size = (byte) 1;
		ReadMemoryBank(bank, offset, size, HandleEnabledReply, node);
	}
	#endregion

	#region Responses
	protected override void HandleEnabledReply(CommunicationMessage message)
	{
		// Any nonzero first byte counts as enabled. The base handler instead tests only the bits
		// in NumberTable.mr(24).
		AddEnabledRow(Convert.ToBoolean(message.Data[0]));
	}
	#endregion
}
