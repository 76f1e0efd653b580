using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
/**
* Class holds methods for reading and writing field task tuning
*/
internal class TuningValueWriter : FieldTaskTuningScriptBase {
	/**
	* @param commManager Communications manager to pass to the base
	*/
	public TuningValueWriter(ICommunicationManager commManager) : base(commManager) {
	}
	/**
	* @return List of memory banks to use
	*/
	public override List<ushort> UsedMemoryBanks() {
		return new List<ushort> {
			(ushort)LookupIntTable.ky(6)
		};
	}
	/**
	* Reads from all memory banks on the node
	* @param node Network node to read from
	*/
	protected override void ReceiveFieldTaskTuning(NetworkNode node) {
		ReadMemoryBank((ushort)LookupIntTable.ky(6), (byte)LookupIntTable.ky(5), (byte)LookupIntTable.ky(1), new Action<CommunicationMessage>(SendMessage), node);
	}

	/**
	* @param fieldTaskTuningValue Value to write to the node memory bank
	* @param node NetworkNode to write to
	*/
	protected override void WriteValueToNode(int fieldTaskTuningValue, NetworkNode node) {
		// The bank is unlocked before writing and the write is issued between unlock and lock;
		// reordering these would write to a locked bank.
		UnlockMemoryBank((ushort)LookupIntTable.ky(6), node);
		byte[] data = new byte[LookupIntTable.ky(1)];
		// Only the low byte of the tuning value is stored; higher bits are dropped by the byte
		// cast.
		data[LookupIntTable.ky(0)] = (byte)fieldTaskTuningValue;
		WriteMemoryBank((ushort)LookupIntTable.ky(6), (byte)LookupIntTable.ky(5), data, node);
		// Relocks the bank after the write, so it is only unlocked while the value is stored.
		LockMemoryBank((ushort)LookupIntTable.ky(6), node);
	}

	/**
	* @param message Communication message holding the memory bank value
	*/
	protected override void SendMessage(CommunicationMessage message) {
		// Reports the first byte of the reply as the value, mirroring the single byte written.
		AppendValueRow(message.Data[LookupIntTable.ky(0)]);
	}
}
