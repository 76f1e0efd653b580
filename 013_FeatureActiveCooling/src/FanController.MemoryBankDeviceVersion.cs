/*
 * Maps fan and temperature operations of a MemoryBankDevice onto reads and writes of two memory
 * banks, with bank numbers, addresses, lengths and byte positions all taken from ValueTable. Each
 * Read method issues a ReadMemoryBank request naming a handler, and the handlers decode the
 * reply's Data bytes and pass the results to a callback. Fan-setting reads make two requests whose
 * handlers share _fanTemp and _fanLevel, and only the reply for the level address fires the
 * callback. Each write wraps its WriteMemoryBank calls between UnlockMemoryBank and LockMemoryBank
 * on the same bank.
 */
using CommLayer;
using CommLayerInterface;
using System;
using System.Collections.Generic;

internal class FanController : MemoryBankDevice
{
	internal FanController(ICommunicationManager commManager) : base(commManager)
	{
	}

	/// <summary>
	/// Reports the two banks that the methods below touch; bank nb(8) is both read and written,
	/// while bank nb(9) is only read.
	/// </summary>
	public override List<ushort> UsedMemoryBanks()
	{
		return new List<ushort> { (ushort)ValueTable.nb(8), (ushort)ValueTable.nb(9) };
	}

	protected override void ReadTemperature(NetworkLayout.NetworkNode node)
	{
		this.ReadMemoryBank((ushort)ValueTable.nb(9), (byte)ValueTable.nb(10), (byte)ValueTable.nb(3), this.HandleTemperatureMessage, node);
	}

	protected override void ReadSecondaryTemperature(NetworkLayout.NetworkNode node)
	{
		this.ReadMemoryBank((ushort)ValueTable.nb(9), (byte)ValueTable.nb(11), (byte)ValueTable.nb(3), this.HandleSecondaryTemperatureMessage, node);
	}

	protected override void ReadFanSettings(NetworkLayout.NetworkNode node)
	{
		// The temperature address is requested before the level address because the level reply's
		// handler fires the callback with whatever _fanTemp the temperature reply stored.
		this.ReadMemoryBank((ushort)ValueTable.nb(8), (byte)ValueTable.nb(12), (byte)ValueTable.nb(3), this.HandleFanTempMessage, node);
		this.ReadMemoryBank((ushort)ValueTable.nb(8), (byte)ValueTable.nb(5), (byte)ValueTable.nb(2), this.HandleFanTempMessage, node);
	}

	protected override void ReadFanSettingsV2(NetworkLayout.NetworkNode node)
	{
		this.ReadMemoryBank((ushort)ValueTable.nb(8), (byte)ValueTable.nb(13), (byte)ValueTable.nb(3), this.HandleFanTempAndLevelMessage, node);
		this.ReadMemoryBank((ushort)ValueTable.nb(8), (byte)ValueTable.nb(1), (byte)ValueTable.nb(2), this.HandleFanTempAndLevelMessage, node);
	}

	protected override void ReadFanLevel(NetworkLayout.NetworkNode node)
	{
		this.ReadMemoryBank((ushort)ValueTable.nb(8), (byte)ValueTable.nb(14), (byte)ValueTable.nb(2), this.HandleFanLevelMessage, node);
	}

	protected override void WriteFanSettings(int fanTemp, int fanLevel, NetworkLayout.NetworkNode node)
	{
		// Convert.ToUInt16 and Convert.ToByte throw OverflowException for values outside 0 to
		// 65535 and 0 to 255, so bad input fails before the bank is unlocked; reversing the
		// BitConverter bytes gives big-endian order on a little-endian host.
		byte[] fanTempDataBytes = BitConverter.GetBytes(Convert.ToUInt16(fanTemp));
		byte fanLevelDataByte = Convert.ToByte(fanLevel);
		Array.Reverse(fanTempDataBytes);
		UnlockMemoryBank((ushort)ValueTable.nb(8), node);
		WriteMemoryBank((ushort)ValueTable.nb(8), (byte)ValueTable.nb(12), fanTempDataBytes, node);
		int memoryBank = ValueTable.nb(8);
		int index = ValueTable.nb(5);
		// Only the first element carries the level, and any remaining bytes of the buffer stay
		// zero.
		byte[] fanLevelData = new byte[ValueTable.nb(2)];
		fanLevelData[ValueTable.nb(0)] = fanLevelDataByte;
		WriteMemoryBank((ushort)memoryBank, (byte)index, fanLevelData, node);
		LockMemoryBank((ushort)ValueTable.nb(8), node);
	}

	protected override void WriteFanSettingsV2(int fanTemp, int fanLevel, NetworkLayout.NetworkNode node)
	{
		byte[] fanTempDataBytes = BitConverter.GetBytes(Convert.ToUInt16(fanTemp));
		byte fanLevelDataByte = Convert.ToByte(fanLevel);
		Array.Reverse(fanTempDataBytes);
		UnlockMemoryBank((ushort)ValueTable.nb(8), node);
		WriteMemoryBank((ushort)ValueTable.nb(8), (byte)ValueTable.nb(13), fanTempDataBytes, node);
		int memoryBank = ValueTable.nb(8);
		int index = ValueTable.nb(1);
		byte[] fanLevelData = new byte[ValueTable.nb(2)];
		fanLevelData[ValueTable.nb(0)] = fanLevelDataByte;
		WriteMemoryBank((ushort)memoryBank, (byte)index, fanLevelData, node);
		LockMemoryBank((ushort)ValueTable.nb(8), node);
	}

	protected override void WriteFanLevel(int fanLevel, NetworkLayout.NetworkNode node)
	{
		byte fanLevelDataByte = Convert.ToByte(fanLevel);
		UnlockMemoryBank((ushort)ValueTable.nb(8), node);
		int memoryBank = ValueTable.nb(8);
		int index = ValueTable.nb(14);
		byte[] fanLevelData = new byte[ValueTable.nb(2)];
		fanLevelData[ValueTable.nb(0)] = fanLevelDataByte;
		WriteMemoryBank((ushort)memoryBank, (byte)index, fanLevelData, node);
		LockMemoryBank((ushort)ValueTable.nb(8), node);
	}

	protected override void HandleFanTempMessage(CommLayerInterface.CommunicationMessage message)
	{
		byte messageAddress = message.Addr;
		if (messageAddress == ValueTable.nb(12))
		{
			// Combines two bytes of the reply into one value and keeps it for the later level
			// reply; nothing is sent to the callback yet.
			_fanTemp = (message.Data[ValueTable.nb(0)] << ValueTable.nb(13)) + message.Data[ValueTable.nb(2)];
			return;
		}
		// Replies for any other address are ignored.
		if (message.Addr != ValueTable.nb(5))
		{
			return;
		}
		_fanLevel = message.Data[ValueTable.nb(0)];
		// If the level reply arrives without a temperature reply before it, the callback gets the
		// _fanTemp left from an earlier read, or its initial value.
		CoolantTempCallback(_fanTemp, _fanLevel);
	}

	protected override void HandleFanTempAndLevelMessage(CommLayerInterface.CommunicationMessage message)
	{
		byte messageAddress = message.Addr;
		if (messageAddress == ValueTable.nb(13))
		{
			_fanTemp = (message.Data[ValueTable.nb(0)] << ValueTable.nb(13)) + message.Data[ValueTable.nb(2)];
			return;
		}
		if (message.Addr != ValueTable.nb(1))
		{
			return;
		}
		_fanLevel = message.Data[ValueTable.nb(0)];
		// Uses the same pairing as HandleFanTempMessage, but for the V2 addresses and reporting
		// through MotorTempCallback.
		MotorTempCallback(_fanTemp, _fanLevel);
	}

	protected override void HandleFanLevelMessage(CommLayerInterface.CommunicationMessage message)
	{
		CoolantTempCallback(message.Data[ValueTable.nb(0)]);
	}

	private void HandleTemperatureMessage(CommLayerInterface.CommunicationMessage message)
	{
		int temp = (message.Data[ValueTable.nb(0)] << ValueTable.nb(13)) + message.Data[ValueTable.nb(2)];
		MotorTempCallback(temp);
	}

	private void HandleSecondaryTemperatureMessage(CommLayerInterface.CommunicationMessage message)
	{
		int level = (message.Data[ValueTable.nb(0)] << ValueTable.nb(13)) + message.Data[ValueTable.nb(2)];
		// The decoded value goes to MotorVoltageCallback, not to a temperature callback.
		MotorVoltageCallback(level);
	}
}
