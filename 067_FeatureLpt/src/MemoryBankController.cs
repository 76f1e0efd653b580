/*
 * Reads and writes one memory bank on a network node for the Lpt feature, on top of
 * BankAccessBase. A read passes OnValuesRead as its callback, and AppendLptRow copies the first
 * three bytes of a received message into the Lpt values table. Writing the execution state unlocks
 * the bank, writes the state and test id, then locks it again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility;
using FeatureGenerics;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using DeviceLayerInterface;

internal class MemoryBankController : BankAccessBase
{
	public MemoryBankController(ICommunicationManager commManager)
        : base(commManager)
	{
	}

    #region BankAccessBase

	public override List<UInt16> UsedMemoryBanks()
	{
		// Reports the single bank number that ReadAction and ApplyExecutionState also use.
		return new List<UInt16> { (UInt16)ConstantTable.ll(4) };
	}

    protected override void ReadAction(NetworkNode node)
	{
		ReadMemoryBank(
			(UInt16)ConstantTable.ll(4),
			(Byte)ConstantTable.ll(3),
            (Byte)ConstantTable.ll(5),
            new Action<CommunicationMessage>(OnValuesRead),
            node);
	}

	protected override void ApplyExecutionState(Byte executionState, Byte testId, NetworkNode node)
	{
		// The write sits between unlock and lock, so the bank is open only for this one write.
		UnlockMemoryBank((UInt16)ConstantTable.ll(4), node);
		{
			Byte[] state = new Byte[ConstantTable.ll(1)];
			state[ConstantTable.ll(0)] = executionState;
			state[ConstantTable.ll(2)] = testId;
			WriteMemoryBank((UInt16)ConstantTable.ll(4),
                (Byte)ConstantTable.ll(3),
                state,
                node);
        }
		LockMemoryBank((UInt16)ConstantTable.ll(4), node);
	}

	#endregion

    #region Private Methods

	protected override void AppendLptRow(CommunicationMessage message)
	{
		// Each message adds one row; any slot of values that is not filled below stays null.
		DataRowCollection lptdatatables = FeatureData[Utility.FeatureSet.Lpt.Values].Rows;

        Object[] values = new Object[ConstantTable.ll(5)];
		values[ConstantTable.ll(0)] = message.Data[ConstantTable.ll(0)];
		values[ConstantTable.ll(2)] = message.Data[ConstantTable.ll(2)];
		values[ConstantTable.ll(1)] = message.Data[ConstantTable.ll(1)];

		lptdatatables.Add(values);
	}

	#endregion
}
