/*
 * Reads and writes two boolean dwell-time flags, Active and Enabled, in device memory banks. The
 * base constructor makes one single-column bool DataTable per flag in FeatureData. Each Request
 * method queues a lambda through QueueAction, tagged with a feature key, a read or write status
 * and the node. Read requests first clear the matching table. The device subclass maps each
 * operation to a memory bank access, bracketing writes with unlock and lock. Its read callbacks
 * turn the first reply byte into a row.
 */
using System;
using System.Collections.Generic;
using TypeDef = System.UInt16;
using System.Data;
using FeatureGenerics.Scripts;
using NetworkLayout;
using CommLayer;
using CommLayerInterface;

using static Utility.FeatureSet;

using ReadWriteStatus = CommLayerInterface.ReadWriteStatus;

internal abstract class DwellTimeScriptBase : FeatureScript
{


    protected DwellTimeScriptBase(ICommunicationManager commManager)
            : base(commManager)
    {
 		{	
			// Each table is named and keyed by the same constant as its only column, so the read
			// callbacks can find it by that constant and add one-value rows.
			DataTable newDataTable = new DataTable(DwellTime.Active);
			newDataTable.Columns.Add(DwellTime.Active, typeof(bool));
			FeatureData.Add(DwellTime.Active, newDataTable);

			newDataTable = new DataTable(DwellTime.Enabled);
			newDataTable.Columns.Add(DwellTime.Enabled, typeof(bool));
			FeatureData.Add(DwellTime.Enabled, newDataTable);
		}
		
        return;
    }
	
    internal void RequestValueRead(NetworkNode node)
	{
		// The table is cleared before the read is queued, so once the read completes it holds only
		// the fresh value and not rows left from earlier reads.
		FeatureData[DwellTime.Enabled].Clear();
	
		// The queued action is tagged with DwellTime.Values as its feature key, while the active
		// request uses DwellTime.Active.
		QueueAction(() => ReadEnabledMemoryBank(node), DwellTime.Values, ReadWriteStatus.Read, node);
	}
	
	internal void RequestValueWrite(byte[] data, NetworkNode node)
	{
		// The data bytes are passed through unchanged; the subclass writes them from address 4 of
		// the values bank.
		QueueAction(() => WriteEnabledMemoryBank(data, node), DwellTime.Values, ReadWriteStatus.Write, node);
	}
	
	internal void RequestActiveRead(NetworkNode node)
	{
		FeatureData[DwellTime.Active].Clear();
	
		QueueAction(() => ReadActiveMemoryBank(node), DwellTime.Active, ReadWriteStatus.Read, node);
	}
	
	internal void RequestActiveWrite(byte[] data, NetworkNode node)
	{
		QueueAction(() => WriteActiveMemoryBank(data, node), DwellTime.Active, ReadWriteStatus.Write, node);
	}
	
	protected abstract void ReadActiveMemoryBank(NetworkNode node);
	
	protected abstract void WriteActiveMemoryBank(byte[] data, NetworkNode node);
	
	protected abstract void ReadEnabledMemoryBank(NetworkNode node);
	
	protected abstract void WriteEnabledMemoryBank(byte[] data, NetworkNode node);
}

internal class DwellTimeDeviceScript: DwellTimeScriptBase
{
    public DwellTimeDeviceScript(ICommunicationManager commManager)
            : base(commManager)
    {
 
    }
	
	public override List<ushort> UsedMemoryBanks()
	{
		// Lists the two bank IDs that this script reads and writes.
		return new List<ushort> {ACTIVE_MB, VALUES_MB};
	}
	
	private const TypeDef VALUES_MB = 0x9000;

	private const TypeDef ACTIVE_MB = 0x9100;
	
	private const byte ACTIVE_ADDR = 4;
	
	private const byte VALUES_ADDR = 4;
	
	protected override void ReadActiveMemoryBank(NetworkNode node)
	{
		// Requests one byte at offset 4 of the active bank; ReadActiveCallback receives the reply.
		ReadMemoryBank(ACTIVE_MB, VALUES_ADDR, 1, ReadActiveCallback, node);
	}
	
	protected override void WriteActiveMemoryBank(byte[] data, NetworkNode node)
	{
		// Unlock, write and lock are issued in this order, so the bank is locked again after each
		// write request.
		UnlockMemoryBank(ACTIVE_MB, node);
		WriteMemoryBank(ACTIVE_MB, VALUES_ADDR, data, node);
		LockMemoryBank(ACTIVE_MB, node);
	}
	
	protected override void ReadEnabledMemoryBank(NetworkNode node)
	{
		ReadMemoryBank(VALUES_MB, VALUES_ADDR, 1, ReadEnabledCallback, node);
	}
	
	protected override void WriteEnabledMemoryBank(byte[] data, NetworkNode node)
	{
		UnlockMemoryBank(VALUES_MB, node);
		WriteMemoryBank(VALUES_MB, VALUES_ADDR, data, node);
		LockMemoryBank(VALUES_MB, node);
	}
	
	private void ReadActiveCallback(CommunicationMessage message)
    {
      	// Only a byte of exactly 1 gives true; 0, 2 or 0xFF all give false.
      	bool active = message.Data[0] == 1;
        
		FeatureData[DwellTime.Active].Rows.Add(active);
    }
	
	private void ReadEnabledCallback(CommunicationMessage message)
    {
      	bool enabled = message.Data[0] == 1;
        
		FeatureData[DwellTime.Enabled].Rows.Add(enabled);
    }
}
