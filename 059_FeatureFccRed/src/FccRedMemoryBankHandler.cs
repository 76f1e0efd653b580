/*
 * Reads and writes one memory bank for the FccRed feature through the base accessor. When a node
 * reports its execution state, a read of that bank is requested, and the reply is handed to
 * HandleNodesConnected. That callback appends selected entries of the reply's data to five feature
 * tables. Writes to the bank are placed between an unlock and a lock of the same bank.
 */
using System;
using System.Collections.Generic;
using NetworkLayout;
using CommLayerInterface;
using Utility;
using CommLayer;

internal class FccRedMemoryBankHandler : MemoryBankAccessor 
{
	public FccRedMemoryBankHandler(ICommunicationManager commManager) : base(commManager)
	{
	}

	public override List<ushort> UsedMemoryBanks() 
	{
		return new List<ushort> { (ushort)BankConstants.md(13) };
	}

	protected override void OnReceiveFrtExecutionState(NetworkNode node)
	{
		// The reply is handled by HandleNodesConnected, which fills the feature tables with the
		// values read.
		base.ReadMemoryBank((ushort)BankConstants.md(13),
							(byte)BankConstants.md(5),
							(byte)BankConstants.md(6),
							new Action<CommunicationMessage>(HandleNodesConnected),
							node);
	}

	protected override void WriteValuesToBank(byte[] values, NetworkNode node)
	{
		// The write is placed between this unlock and the lock below, and all three calls use the
		// same bank.
		base.UnlockMemoryBank((ushort)BankConstants.md(13), node);
		
		base.WriteMemoryBank((ushort)BankConstants.md(13),
							(byte)BankConstants.md(5),
							values,
							node);
		
		base.LockMemoryBank((ushort)BankConstants.md(13), node);
	}

	protected override void HandleNodesConnected(CommunicationMessage message)
	{
		// Each call adds one row per reply, so repeated reads accumulate rows instead of replacing
		// earlier ones.
		FeatureData[FeatureSet.FccRed.FRTExecutionState].Rows.Add(
			message.Data[BankConstants.md(0)]);
		FeatureData[FeatureSet.FccRed.FRTTestId].Rows.Add(
			message.Data[BankConstants.md(1)]);
		FeatureData[FeatureSet.FccRed.WirelessInterface].Rows.Add(
			message.Data[BankConstants.md(3)]);
		FeatureData[FeatureSet.FccRed.Channel].Rows.Add(
			message.Data[BankConstants.md(4)]);
		FeatureData[FeatureSet.FccRed.LightLevel].Rows.Add(
			message.Data[BankConstants.md(5)]);
	}
}
