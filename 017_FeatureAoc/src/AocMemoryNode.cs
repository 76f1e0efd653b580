/*
 * Exchanges the Aoc feature's settings with a network node through two memory banks and records
 * the results as rows in FeatureData tables. Writes always unlock the target bank, write and then
 * lock it again. Read requests name a bank, an address, a length and a handler, and the handler
 * decodes the returned bytes. Config reads depend on order: the flag at address ol(8) is stored in
 * _enabledValue, and the later reply from address ol(9) combines it into the Enabled row.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using Utility;
using FeatureGenerics;
using NetworkLayout;
using CommLayer;
using CommLayerInterface;
using System.Data;

internal class AocMemoryNode
	: FeatureDeviceBase
{
	/// <summary>
	/// Set from the config flag byte and only read when the ol(9) config reply is handled.
	/// </summary>
	bool _enabledValue;

	public AocMemoryNode(ICommunicationManager commManager)
		: base(commManager)
	{

	}

	override public List<ushort> UsedMemoryBanks()
	{
		return new List<ushort>() { (ushort)ConstantSource.ol(6), (ushort)ConstantSource.ol(7) };
	}

	override protected void ReadConfigBanks(NetworkNode node)
	{
		// This single-byte flag read is issued before the value read, because HandleAocMessage
		// needs _enabledValue when the second reply is handled.
		ReadMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(8), 1, HandleAocMessage, node);
		ReadMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(9), (byte)ConstantSource.ol(3), HandleAocMessage, node);
	}

	override protected void ReadValueBanks(NetworkNode node)
	{
		ReadMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(9), (byte)ConstantSource.ol(3), HandleValueMessage, node);
	}

	override protected void ReadPwmBanks(NetworkNode node)
	{
		ReadMemoryBank((ushort)ConstantSource.ol(6), (byte)ConstantSource.ol(5), (byte)ConstantSource.ol(5), HandlePwmMessage, node);
	}

	override protected void SetFeatureConfiguration(bool enabled, NetworkNode node)
	{
		var value = (byte)(enabled ? ConstantSource.ol(3) : 0);

		UnlockMemoryBank((ushort)ConstantSource.ol(7), node);
		WriteMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(8), new byte[1] { value }, node);
		LockMemoryBank((ushort)ConstantSource.ol(7), node);
	}

	override protected void WriteWidthValue(int value, NetworkNode node)
	{
		// Convert.ToUInt16 throws OverflowException for values below 0 or above 65535. The bytes
		// are reversed on little-endian hosts so they go out most significant first; 0x0102 is
		// sent as {0x01, 0x02}.
		var valueBytes = BitConverter.GetBytes(Convert.ToUInt16(value));

		if (BitConverter.IsLittleEndian)
		{
			Array.Reverse(valueBytes);
		}

		var byteArray = new byte[ConstantSource.ol(3)];

		byteArray[0] = valueBytes[0];
		byteArray[1] = valueBytes[1];

		UnlockMemoryBank((ushort)ConstantSource.ol(7), node);
		WriteMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(9), byteArray, node);
		LockMemoryBank((ushort)ConstantSource.ol(7), node);
	}

	override protected void WritePwmSettings(bool featureEnabled, int pwmWidthValue, NetworkNode node)
	{
		// Period and width are kept little-endian, so the bytes are reversed only on big-endian
		// hosts.
		var periodArray = BitConverter.GetBytes(Convert.ToUInt16(ConstantSource.ol(4)));

		if (!BitConverter.IsLittleEndian)
		{
			Array.Reverse(periodArray);
		}

		var widthArray = BitConverter.GetBytes(Convert.ToUInt16(pwmWidthValue));
		if (!BitConverter.IsLittleEndian)
		{
			Array.Reverse(widthArray);
		}

		var byteArray = new byte[ConstantSource.ol(5)];

		byteArray[1] = periodArray[1];
		byteArray[0] = periodArray[0];
		byteArray[ConstantSource.ol(3)] = widthArray[0];
		// The width's high byte also holds the enable flag, set with mask ol(12) or cleared with
		// mask ol(11).
		byteArray[ConstantSource.ol(10)] = (featureEnabled == true) ? (byte)(widthArray[1] | ConstantSource.ol(12)) : (byte)(widthArray[1] & ConstantSource.ol(11));

		UnlockMemoryBank((ushort)ConstantSource.ol(6), node);
		WriteMemoryBank((ushort)ConstantSource.ol(6), (byte)ConstantSource.ol(5), byteArray, node);
		LockMemoryBank((ushort)ConstantSource.ol(6), node);
	}

	override protected void HandleAocMessage(CommunicationMessage message)
	{
		if (message.DC == ConstantSource.ol(7))
		{
			if (message.Addr == ConstantSource.ol(8))
			{
				_enabledValue = message.Data[0] == ConstantSource.ol(3);
			}
			else if (message.Addr == ConstantSource.ol(9))
			{
				// Decoded in host byte order and compared only with ol(2). The feature reads as
				// enabled only if the flag byte matched and the value differs from ol(2).
				int value = BitConverter.ToUInt16(message.Data, 0);

				var enabled = _enabledValue && value != ConstantSource.ol(2);

				FeatureData[FeatureSet.Aoc.Enabled].Rows.Add(enabled);
			}
		}
	}

	override protected void HandleValueMessage(CommunicationMessage message)
	{
		var messageBytes = message.Data;
		// Reverses message.Data in place, so the caller's buffer is changed. On a little-endian
		// host, {0x12, 0x34} becomes {0x34, 0x12} and decodes as 0x1234.
		if (BitConverter.IsLittleEndian)
		{
			Array.Reverse(messageBytes);
		}

		int value = BitConverter.ToUInt16(messageBytes, 0);

		FeatureData[FeatureSet.Aoc.Value].Rows.Add(value);
	}

	override protected void HandlePwmMessage(CommunicationMessage message)
	{
		bool PwmEnabledValue;
		var dataSource = message.Data;

		var periodArray = new byte[ConstantSource.ol(3)];
		periodArray[1] = dataSource[1];
		periodArray[0] = dataSource[0];

		var widthArray = new byte[ConstantSource.ol(3)];
		widthArray[0] = dataSource[ConstantSource.ol(3)];
		widthArray[1] = dataSource[ConstantSource.ol(10)];

		if (!BitConverter.IsLittleEndian)
		{
			Array.Reverse(periodArray);
			Array.Reverse(widthArray);
		}

		BitArray bitConvertArray = new BitArray(widthArray);

		// On little-endian hosts, BitArray numbers bits from the low bit of byte 0, so the last
		// bit is the top bit of the width's high byte, which holds the enable flag.
		PwmEnabledValue = bitConvertArray[bitConvertArray.Length - 1];

		// Masks the flag out of the high byte so it does not become part of the pulse width, and
		// picks the byte index that matches host order.
		widthArray[BitConverter.IsLittleEndian ? 1 : 0] = (byte)(widthArray[BitConverter.IsLittleEndian ? 1 : 0] & ConstantSource.ol(11));

		FeatureData[FeatureSet.Aoc.PwmPeriod].Rows.Add(BitConverter.ToInt16(periodArray, 0));

		FeatureData[FeatureSet.Aoc.PwmPulseWidth].Rows.Add(BitConverter.ToInt16(widthArray, 0));

		FeatureData[FeatureSet.Aoc.PwmEnabled].Rows.Add(PwmEnabledValue);
	}
}
