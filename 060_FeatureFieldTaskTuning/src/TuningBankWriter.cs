/*
 * Reads and writes one tuning byte in a single memory bank of a network node through the base
 * class's bank calls. Read replies and incoming messages both feed that byte to
 * UpdateMemoryRegister.
 */
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

class TuningBankWriter : BankAccessBase {
	public TuningBankWriter(CommLayer.ICommunicationManager commManager) : base(commManager) { }
	public override List<ushort> UsedMemoryBanks()
	{
		return new List<ushort>() { (ushort)BankCodes.ky(6) };
	}
	protected override void OnFeatureReadRequest(NetworkLayout.NetworkNode node)
	{
		ReadMemoryBank((ushort)BankCodes.ky(6), (byte)BankCodes.ky(5), (byte)BankCodes.ky(1), UpdateMemoryRegister, node);
	}
	protected override void WriteTuningValue(int fieldTaskTuningValue, NetworkLayout.NetworkNode node)
	{
		// The write is wrapped in an unlock and a matching lock, in that order.
		UnlockMemoryBank((ushort)BankCodes.ky(6), node);
		byte[] data = new byte[BankCodes.ky(1)];
		// The cast keeps only the low eight bits, so 300 is stored as 44.
		data[BankCodes.ky(0)] = (byte)fieldTaskTuningValue;
		WriteMemoryBank((ushort)BankCodes.ky(6), (byte)BankCodes.ky(5), data, node);
		LockMemoryBank((ushort)BankCodes.ky(6), node);
	}
	protected override void HandleMessage(CommunicationMessage message)
	{
		UpdateMemoryRegister((int)message.Data[BankCodes.ky(0)]);
	}
}
