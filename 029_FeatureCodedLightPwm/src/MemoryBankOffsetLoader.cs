/*
 * Stores PWM duty cycles, a configuration word, a CRC word and two percent-indexed offset tables
 * in three memory banks of a network node, and reads them back through callbacks that rebuild the
 * values. Each write unlocks its bank, writes, then locks it again, except that WriteOffsetData
 * relies on WriteOffsetTables to do the unlock and lock. As bytes are written they are also
 * appended to one of three lists: one for bank sb(24), one for sb(25) and one for sb(26). The
 * Write*Crc methods compute an 8-bit CRC over a list and store it in that list's bank. So a
 * Reset*Crc call should come before the writes a CRC is meant to cover, and the matching Write*Crc
 * call after them. The Read* methods read back locations that the writes fill and pass the decoded
 * values to en, eo or ep.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using Utility;

internal class MemoryBankOffsetLoader : MemoryBankAccessBase
{
	/// <summary>
	/// The three CRC lists are created here so that AddRange works even if no Reset*Crc call has
	/// happened yet.
	/// </summary>
	public MemoryBankOffsetLoader(ICommunicationManager commManager) : base(commManager)
	{
		_calculateConfigurationCrc = new List<byte>();
		_calculateOffset10To50Crc = new List<byte>();
		_calculateOffset60To100Crc = new List<byte>();
	}

	/// <summary>
	/// These are the only bank numbers the methods below address.
	/// </summary>
	public override List<UInt16> UsedMemoryBanks()
	{
		return new List<UInt16> { (ushort)ConstantTable.sb(24), (ushort)ConstantTable.sb(25), (ushort)ConstantTable.sb(26) };
	}

	protected override void WriteDutyCycles(List<DutyCycleRecord> dutyCycles, NetworkNode node)
	{
		// The bank is unlocked once for the whole loop rather than once per record.
		UnlockMemoryBank((ushort)ConstantTable.sb(24), node);
		foreach (var dc in dutyCycles)
		{
			byte[] dutyCycleData = ConvertAddrIntToBytes(dc.vi);
			// Each record gets a slot of width sb(12) after the base sb(15), chosen by vh / sb(4)
			// - sb(1). For example, a vh of twice sb(4) lands at sb(15) + (2 - sb(1)) * sb(12).
			byte address = (byte)(ConstantTable.sb(15) + (dc.vh / ConstantTable.sb(4) - ConstantTable.sb(1)) * ConstantTable.sb(12));
			// Duty-cycle bytes feed the configuration CRC list, so WriteConfigurationCrc covers
			// them only if it runs after this method.
			_calculateConfigurationCrc.AddRange(dutyCycleData);
			WriteMemoryBank((ushort)ConstantTable.sb(24), address, dutyCycleData, node);
		}
		LockMemoryBank((ushort)ConstantTable.sb(24), node);
	}

	protected override void ReadDutyCycleHeader(NetworkNode node)
	{
		// Reads sb(3) bytes starting at the first duty-cycle slot; OnDutyCyclesRead then splits
		// them into sb(4) entries.
		ReadMemoryBank((ushort)ConstantTable.sb(24), (byte)ConstantTable.sb(15), (byte)ConstantTable.sb(3), OnDutyCyclesRead, node);
	}

	protected override void WriteOffsetTables(List<OffsetRecord> offsets, NetworkNode node)
	{
		byte highestLowBankPercent = (byte)ConstantTable.sb(2);
		// Only the last record's vj chooses the bank, so every record in the list goes to that one
		// bank. An empty list makes Last() throw InvalidOperationException before any bank is
		// unlocked.
		if (offsets.Last().vj <= highestLowBankPercent)
		{
			UnlockMemoryBank((ushort)ConstantTable.sb(25), node);
			foreach (var offset in offsets)
			{
				// Each percent step owns a slot of width sb(2). Its five arrays sit at relative
				// offsets 0, sb(4), sb(3), sb(5) and sb(6), the same offsets
				// SerializeDutyCycleToOffset reads.
				byte address = (byte)(ConstantTable.sb(15) + (offset.vj / ConstantTable.sb(4) - ConstantTable.sb(1)) * ConstantTable.sb(2));
				WriteOffsetData(offset.vk, address, (ushort)ConstantTable.sb(25), node);
				WriteOffsetData(offset.vl, (byte)(address + ConstantTable.sb(4)), (ushort)ConstantTable.sb(25), node);
				WriteOffsetData(offset.vm, (byte)(address + ConstantTable.sb(3)), (ushort)ConstantTable.sb(25), node);
				WriteOffsetData(offset.vn, (byte)(address + ConstantTable.sb(5)), (ushort)ConstantTable.sb(25), node);
				WriteOffsetData(offset.vo, (byte)(address + ConstantTable.sb(6)), (ushort)ConstantTable.sb(25), node);
			}
			LockMemoryBank((ushort)ConstantTable.sb(25), node);
		}
		else
		{
			UnlockMemoryBank((ushort)ConstantTable.sb(26), node);
			foreach (var offset in offsets)
			{
				// This bank subtracts sb(17) instead of sb(1), so its slots are counted from a
				// different first percent step than bank sb(25).
				byte address = (byte)(ConstantTable.sb(15) + (offset.vj / ConstantTable.sb(4) - ConstantTable.sb(17)) * ConstantTable.sb(2));
				WriteOffsetData(offset.vk, address, (ushort)ConstantTable.sb(26), node);
				WriteOffsetData(offset.vl, (byte)(address + ConstantTable.sb(4)), (ushort)ConstantTable.sb(26), node);
				WriteOffsetData(offset.vm, (byte)(address + ConstantTable.sb(3)), (ushort)ConstantTable.sb(26), node);
				WriteOffsetData(offset.vn, (byte)(address + ConstantTable.sb(5)), (ushort)ConstantTable.sb(26), node);
				WriteOffsetData(offset.vo, (byte)(address + ConstantTable.sb(6)), (ushort)ConstantTable.sb(26), node);
			}
			LockMemoryBank((ushort)ConstantTable.sb(26), node);
		}
	}

	protected override void ReadPercentOffsets(NetworkNode node, int percent)
	{
		byte size = (byte)ConstantTable.sb(2);
		// Uses the same address formula as the bank sb(25) branch of WriteOffsetTables, and size
		// equals the slot width, so one read fetches all five arrays for that percent.
		byte address = (byte)(ConstantTable.sb(15) + (percent / ConstantTable.sb(4) - ConstantTable.sb(1)) * size);

		// A percent that matches none of the compared constants issues no read, and so no callback
		// ever fires.
		if (percent <= ConstantTable.sb(3))
		{
			if (percent == ConstantTable.sb(4))
			{
				ReadMemoryBank((ushort)ConstantTable.sb(25), address, size, RoloPercent10, node);
			}
			else if (percent == ConstantTable.sb(3))
			{
				ReadMemoryBank((ushort)ConstantTable.sb(25), address, size, RoloPercent20, node);
			}
		}
		else if (percent == ConstantTable.sb(5))
		{
			ReadMemoryBank((ushort)ConstantTable.sb(25), address, size, RoloPercent30, node);
		}
		else if (percent == ConstantTable.sb(6))
		{
			ReadMemoryBank((ushort)ConstantTable.sb(25), address, size, RoloPercent40, node);
		}
		else if (percent == ConstantTable.sb(2))
		{
			ReadMemoryBank((ushort)ConstantTable.sb(25), address, size, RoloPercent50, node);
		}
	}

	protected override void ReadPercentOffsetsBank26(NetworkNode node, int percent)
	{
		byte size = (byte)ConstantTable.sb(2);
		// Mirrors the bank sb(26) branch of WriteOffsetTables, including the sb(17) subtraction.
		byte address = (byte)(ConstantTable.sb(15) + (percent / ConstantTable.sb(4) - ConstantTable.sb(17)) * size);

		if (percent <= ConstantTable.sb(7))
		{
			if (percent == ConstantTable.sb(8))
			{
				ReadMemoryBank((ushort)ConstantTable.sb(26), address, size, RoloPercent60, node);
			}
			else if (percent == ConstantTable.sb(7))
			{
				ReadMemoryBank((ushort)ConstantTable.sb(26), address, size, RoloPercent70, node);
			}
		}
		else if (percent == ConstantTable.sb(9))
		{
			ReadMemoryBank((ushort)ConstantTable.sb(26), address, size, RoloPercent80, node);
		}
		else if (percent == ConstantTable.sb(10))
		{
			ReadMemoryBank((ushort)ConstantTable.sb(26), address, size, RoloPercent90, node);
		}
		else if (percent == ConstantTable.sb(11))
		{
			ReadMemoryBank((ushort)ConstantTable.sb(26), address, size, RoloPercent100, node);
		}
	}

	protected override void ProcessConfigurationWord(ushort data, NetworkNode node)
	{
		// The word's bytes also enter the configuration CRC list before being stored at sb(27),
		// the address ReadConfigurationWord reads.
		byte[] configResult = ConvertAddrIntToBytes(data);
		_calculateConfigurationCrc.AddRange(configResult);
		UnlockMemoryBank((ushort)ConstantTable.sb(24), node);
		WriteMemoryBank((ushort)ConstantTable.sb(24), (byte)ConstantTable.sb(27), configResult, node);
		LockMemoryBank((ushort)ConstantTable.sb(24), node);
	}

	protected override void ReadConfigurationWord(NetworkNode node)
	{
		ReadMemoryBank((ushort)ConstantTable.sb(24), (byte)ConstantTable.sb(27), (byte)ConstantTable.sb(12), OnConfigurationWordRead, node);
	}

	protected override void ProcessCrcWord(ushort data, NetworkNode node)
	{
		// The CRC word is added to the configuration CRC list as well, then stored at sb(28),
		// which ReadDeviceWord reads back.
		byte[] crcResult = ConvertAddrIntToBytes(data);
		_calculateConfigurationCrc.AddRange(crcResult);
		UnlockMemoryBank((ushort)ConstantTable.sb(24), node);
		WriteMemoryBank((ushort)ConstantTable.sb(24), (byte)ConstantTable.sb(28), crcResult, node);
		LockMemoryBank((ushort)ConstantTable.sb(24), node);
	}

	protected override void ReadDeviceWord(NetworkNode node)
	{
		ReadMemoryBank((ushort)ConstantTable.sb(24), (byte)ConstantTable.sb(28), (byte)ConstantTable.sb(12), OnDeviceWordRead, node);
	}

	protected override void ReadDeviceByte(NetworkNode node)
	{
		// Reads the single byte at sb(29), where WriteConfigurationCrc stores its result.
		ReadMemoryBank((ushort)ConstantTable.sb(24), (byte)ConstantTable.sb(29), (byte)ConstantTable.sb(1), OnDeviceByteRead, node);
	}

	protected override void ResetConfigurationCrc()
	{
		// Replaces the list instead of clearing it, so later CRCs cover only bytes added after
		// this call.
		_calculateConfigurationCrc = new List<byte>();
	}

	protected override void WriteConfigurationCrc(NetworkNode node)
	{
		// The CRC covers every byte added since construction or the last ResetConfigurationCrc. It
		// is stored as a one-element array at sb(29).
		byte crc = Calculation.Calculate8BitPolynomialCrcWithInversedOutput(_calculateConfigurationCrc.ToArray());
		UnlockMemoryBank((ushort)ConstantTable.sb(24), node);
		byte[] crcData = new byte[ConstantTable.sb(1)];
		crcData[ConstantTable.sb(0)] = crc;
		WriteMemoryBank((ushort)ConstantTable.sb(24), (byte)ConstantTable.sb(29), crcData, node);
		LockMemoryBank((ushort)ConstantTable.sb(24), node);
	}

	protected override void ReadOffsetTableByte(NetworkNode node)
	{
		// Reads back the byte that WriteOffset10To50Crc stores at sb(30) in bank sb(25).
		ReadMemoryBank((ushort)ConstantTable.sb(25), (byte)ConstantTable.sb(30), (byte)ConstantTable.sb(1), OnOffsetTableByteRead, node);
	}

	protected override void ResetOffset10To50Crc()
	{
		_calculateOffset10To50Crc = new List<byte>();
	}

	protected override void WriteOffset10To50Crc(NetworkNode node)
	{
		// Covers only the bytes WriteOffsetData added for bank sb(25) since the last reset.
		byte crc = Calculation.Calculate8BitPolynomialCrcWithInversedOutput(_calculateOffset10To50Crc.ToArray());
		UnlockMemoryBank((ushort)ConstantTable.sb(25), node);
		byte[] crcData = new byte[ConstantTable.sb(1)];
		crcData[ConstantTable.sb(0)] = crc;
		WriteMemoryBank((ushort)ConstantTable.sb(25), (byte)ConstantTable.sb(30), crcData, node);
		LockMemoryBank((ushort)ConstantTable.sb(25), node);
	}

	protected override void ReadOffset60To100Byte(NetworkNode node)
	{
		// Reads back the byte that WriteOffset60To100Crc stores at sb(30) in bank sb(26).
		ReadMemoryBank((ushort)ConstantTable.sb(26), (byte)ConstantTable.sb(30), (byte)ConstantTable.sb(1), OnOffset60To100ByteRead, node);
	}

	protected override void ResetOffset60To100Crc()
	{
		_calculateOffset60To100Crc = new List<byte>();
	}

	protected override void WriteOffset60To100Crc(NetworkNode node)
	{
		// Covers only the bytes WriteOffsetData added for bank sb(26) since the last reset.
		byte crc = Calculation.Calculate8BitPolynomialCrcWithInversedOutput(_calculateOffset60To100Crc.ToArray());
		UnlockMemoryBank((ushort)ConstantTable.sb(26), node);
		byte[] crcData = new byte[ConstantTable.sb(1)];
		crcData[ConstantTable.sb(0)] = crc;
		WriteMemoryBank((ushort)ConstantTable.sb(26), (byte)ConstantTable.sb(30), crcData, node);
		LockMemoryBank((ushort)ConstantTable.sb(26), node);
	}

	/// <summary>
	/// Splits a 16-bit value into a shifted-and-masked element and a masked element. The read
	/// callbacks rejoin them by shifting the first by sb(19) and adding the second.
	/// </summary>
	private static byte[] ConvertAddrIntToBytes(UInt16 data)
	{
		byte[] result = new byte[ConstantTable.sb(12)];
		result[ConstantTable.sb(0)] = (byte)(data >> ConstantTable.sb(19) & ConstantTable.sb(31));
		result[ConstantTable.sb(1)] = (byte)(data & ConstantTable.sb(31));
		return result;
	}

	private void WriteOffsetData(short[] data, byte address, UInt16 memoryBank, NetworkNode node)
	{
		// The range check runs before anything is added to a CRC list or written. A rejected array
		// therefore leaves this call's list and bank location untouched, while arrays written
		// earlier for the same record stay written.
		if (data.Any(value => value > ConstantTable.sb(32) || value < ConstantTable.sb(33)))
		{
			throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, cf.ry(28120), cf.ry(27937)));
		}
		// Five entries of data, at indexes sb(0), sb(1), sb(12), sb(14) and sb(15), are each split
		// into a pair of result elements with the same shift and mask as ConvertAddrIntToBytes.
		byte[] result = new byte[ConstantTable.sb(4)];
		result[ConstantTable.sb(0)] = (byte)(data[ConstantTable.sb(0)] >> ConstantTable.sb(19) & ConstantTable.sb(31));
		result[ConstantTable.sb(1)] = (byte)(data[ConstantTable.sb(0)] & ConstantTable.sb(31));
		result[ConstantTable.sb(12)] = (byte)(data[ConstantTable.sb(1)] >> ConstantTable.sb(19) & ConstantTable.sb(31));
		result[ConstantTable.sb(14)] = (byte)(data[ConstantTable.sb(1)] & ConstantTable.sb(31));
		result[ConstantTable.sb(15)] = (byte)(data[ConstantTable.sb(12)] >> ConstantTable.sb(19) & ConstantTable.sb(31));
		result[ConstantTable.sb(13)] = (byte)(data[ConstantTable.sb(12)] & ConstantTable.sb(31));
		result[ConstantTable.sb(17)] = (byte)(data[ConstantTable.sb(14)] >> ConstantTable.sb(19) & ConstantTable.sb(31));
		result[ConstantTable.sb(18)] = (byte)(data[ConstantTable.sb(14)] & ConstantTable.sb(31));
		result[ConstantTable.sb(19)] = (byte)(data[ConstantTable.sb(15)] >> ConstantTable.sb(19) & ConstantTable.sb(31));
		result[ConstantTable.sb(20)] = (byte)(data[ConstantTable.sb(15)] & ConstantTable.sb(31));
		// The bank number selects which CRC list the bytes feed. Any other bank is written without
		// adding to a CRC.
		if (memoryBank == (ushort)ConstantTable.sb(25))
		{
			_calculateOffset10To50Crc.AddRange(result);
		}
		else if (memoryBank == (ushort)ConstantTable.sb(26))
		{
			_calculateOffset60To100Crc.AddRange(result);
		}
		// There is no unlock or lock here; WriteOffsetTables brackets all calls for a bank.
		WriteMemoryBank((ushort)memoryBank, (byte)address, result, node);
	}

	private void OnDutyCyclesRead(CommunicationMessage message)
	{
		int index = ConstantTable.sb(0);
		int count = ConstantTable.sb(4);
		List<DutyCycleRecord> dutyCycles = new List<DutyCycleRecord>();
		for (int i = ConstantTable.sb(0); i < count; i += ConstantTable.sb(1))
		{
			// Entry i is rebuilt from the two bytes at index and index + sb(1). The index then
			// advances by sb(12), the slot width used by WriteDutyCycles.
			ushort value = (ushort)((message.Data[index] << ConstantTable.sb(19)) + message.Data[ConstantTable.sb(1) + index]);
			// The constructor receives (i + 1) multiples of sb(4), matching the vh / sb(4) step
			// that WriteDutyCycles uses to place each record.
			dutyCycles.Add(new DutyCycleRecord((byte)(i * ConstantTable.sb(4) + ConstantTable.sb(4))) { vi = value });
			index += ConstantTable.sb(12);
		}
		en(dutyCycles);
	}

	private void RoloPercent10(CommunicationMessage message)
	{
		// Each RoloPercent callback decodes with the same percent constant its ReadPercentOffsets
		// branch tested, and reports the result under the matching feature key.
		OffsetRecord offsets10 = SerializeDutyCycleToOffset(message, ConstantTable.sb(4));
		en(Utility.FeatureSet.CodedLightPwm.PwmOffsets10Percent, offsets10);
	}

	private void RoloPercent20(CommunicationMessage message)
	{
		OffsetRecord offsets20 = SerializeDutyCycleToOffset(message, ConstantTable.sb(3));
		en(Utility.FeatureSet.CodedLightPwm.PwmOffsets20Percent, offsets20);
	}

	private void RoloPercent30(CommunicationMessage message)
	{
		OffsetRecord offsets30 = SerializeDutyCycleToOffset(message, ConstantTable.sb(5));
		en(Utility.FeatureSet.CodedLightPwm.PwmOffsets30Percent, offsets30);
	}

	private void RoloPercent40(CommunicationMessage message)
	{
		OffsetRecord offsets40 = SerializeDutyCycleToOffset(message, ConstantTable.sb(6));
		en(Utility.FeatureSet.CodedLightPwm.PwmOffsets40Percent, offsets40);
	}

	private void RoloPercent50(CommunicationMessage message)
	{
		OffsetRecord offsets50 = SerializeDutyCycleToOffset(message, ConstantTable.sb(2));
		en(Utility.FeatureSet.CodedLightPwm.PwmOffsets50Percent, offsets50);
	}

	private void RoloPercent60(CommunicationMessage message)
	{
		OffsetRecord offset60 = SerializeDutyCycleToOffset(message, ConstantTable.sb(8));
		en(Utility.FeatureSet.CodedLightPwm.PwmOffsets60Percent, offset60);
	}

	private void RoloPercent70(CommunicationMessage message)
	{
		OffsetRecord offset70 = SerializeDutyCycleToOffset(message, ConstantTable.sb(7));
		en(Utility.FeatureSet.CodedLightPwm.PwmOffsets70Percent, offset70);
	}

	private void RoloPercent80(CommunicationMessage message)
	{
		OffsetRecord offsets80 = SerializeDutyCycleToOffset(message, ConstantTable.sb(9));
		en(Utility.FeatureSet.CodedLightPwm.PwmOffsets80Percent, offsets80);
	}

	private void RoloPercent90(CommunicationMessage message)
	{
		OffsetRecord offsets90 = SerializeDutyCycleToOffset(message, ConstantTable.sb(10));
		en(Utility.FeatureSet.CodedLightPwm.PwmOffsets90Percent, offsets90);
	}

	private void RoloPercent100(CommunicationMessage message)
	{
		OffsetRecord offsets100 = SerializeDutyCycleToOffset(message, ConstantTable.sb(11));
		en(Utility.FeatureSet.CodedLightPwm.PwmOffsets100Percent, offsets100);
	}

	private OffsetRecord SerializeDutyCycleToOffset(CommunicationMessage message, int percent)
	{
		int index = ConstantTable.sb(0);
		// The five start offsets match those WriteOffsetTables adds to a slot address, so each
		// array comes back in the field it was written from.
		short[] offsetDataArray1 = ReadOffsetIndexByIndex(message, index);
		short[] offsetDataArray2 = ReadOffsetIndexByIndex(message, index + ConstantTable.sb(4));
		short[] offsetDataArray3 = ReadOffsetIndexByIndex(message, index + ConstantTable.sb(3));
		short[] offsetDataArray4 = ReadOffsetIndexByIndex(message, index + ConstantTable.sb(5));
		short[] offsetDataArray5 = ReadOffsetIndexByIndex(message, index + ConstantTable.sb(6));
		OffsetRecord offset = new OffsetRecord((byte)percent)
		{
			vk = offsetDataArray1,
			vl = offsetDataArray2,
			vm = offsetDataArray3,
			vn = offsetDataArray4,
			vo = offsetDataArray5
		};
		return offset;
	}

	private short[] ReadOffsetIndexByIndex(CommunicationMessage message, int index)
	{
		// Builds sb(13) values from byte pairs read at a stride of sb(12), starting at index, and
		// casts each sum to short.
		short[] offset = new short[ConstantTable.sb(13)];
		int offSet = index;
		for (int i = ConstantTable.sb(0); i < ConstantTable.sb(13); i += ConstantTable.sb(1))
		{
			offset[i] = (short)((message.Data[offSet] << ConstantTable.sb(19)) + message.Data[offSet + ConstantTable.sb(1)]);
			offSet = offSet + ConstantTable.sb(12);
		}
		return offset;
	}

	private void OnDeviceWordRead(CommunicationMessage message)
	{
		// Rejoins the two bytes ProcessCrcWord stored and passes the value to en.
		ushort value = (ushort)((message.Data[ConstantTable.sb(0)] << ConstantTable.sb(19)) + message.Data[ConstantTable.sb(1)]);
		en(value);
	}

	private void OnConfigurationWordRead(CommunicationMessage message)
	{
		// Rejoins the configuration word bytes and passes the value to eo.
		ushort value = (ushort)((message.Data[ConstantTable.sb(0)] << ConstantTable.sb(19)) + message.Data[ConstantTable.sb(1)]);
		eo(value);
	}

	private void OnDeviceByteRead(CommunicationMessage message)
	{
		// Passes the stored configuration CRC byte to en unchanged.
		en(message.Data[ConstantTable.sb(0)]);
	}

	private void OnOffsetTableByteRead(CommunicationMessage message)
	{
		// Passes the CRC byte of bank sb(25) to eo unchanged.
		eo(message.Data[ConstantTable.sb(0)]);
	}

	private void OnOffset60To100ByteRead(CommunicationMessage message)
	{
		// Passes the CRC byte of bank sb(26) to ep unchanged.
		ep(message.Data[ConstantTable.sb(0)]);
	}
}
