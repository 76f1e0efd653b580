/*
 * Keeps two one-column byte tables in the inherited FeatureData dictionary, one keyed by the
 * occupancy-mode name and one by the eco-level name, and moves single bytes between them and the
 * node's Quotations memory bank. The internal reset and write methods clear the matching table,
 * then hand QueueAction a delegate tagged with the feature name, a read or write status and the
 * node. The private methods run inside those delegates. Reads pass UpdateStorage as the reply
 * handler, which routes the returned byte to a table by address. Writes unlock the bank, write a
 * one-byte buffer, then lock it again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using NetworkLayout;
using Utility;

/// <summary>
/// Occupancy/Daylight - Occupancy Feature
/// </summary>
internal class OccupancyFeature : OccupancyDaylightNode
{
	#region Constructor

	/// <summary>
	/// Initializes a new instance of the <see cref="OccupancyFeature"/> class.
	/// Tables stored on FeatureData Dictionary
	/// Key: Feature name (Occupancy Mode or Eco Level)
	/// Value: DataTable that stores the values read from the device
	/// </summary>
	/// <param name="commManager">Communication Manager to handle interaction with Network</param>
	internal OccupancyFeature(ICommunicationManager commManager) : base(commManager)
	{
		// Both the table and its single column take the feature name as their name, so each row
		// holds one byte value.
		DataTable occupancyMode = new DataTable(FeatureSet.OccupancyDaylight.OccupancyMode);
		occupancyMode.Columns.Add(FeatureSet.OccupancyDaylight.OccupancyMode, typeof(byte));
		this.FeatureData.Add(FeatureSet.OccupancyDaylight.OccupancyMode, occupancyMode);

		DataTable ecoLevel = new DataTable(FeatureSet.OccupancyDaylight.EcoLevel);
		ecoLevel.Columns.Add(FeatureSet.OccupancyDaylight.EcoLevel, typeof(byte));
		this.FeatureData.Add(FeatureSet.OccupancyDaylight.EcoLevel, ecoLevel);
	}

	# endregion

	#region Feature Read Methods

	internal void ResetOccupancyData(NetworkNode node)
	{
		// Clearing before the read is queued leaves the table empty until UpdateStorage adds the
		// new row, so an old value is not shown as current.
		this.FeatureData[FeatureSet.OccupancyDaylight.OccupancyMode].Clear();
		this.QueueAction(() => this.ReadOccupancyMode(node),
			FeatureSet.OccupancyDaylight.OccupancyMode,
			ReadWriteStatus.Read,
			node);
	}

	internal void ResetEcoLevelData(NetworkNode node)
	{
		this.FeatureData[FeatureSet.OccupancyDaylight.EcoLevel].Clear();
		this.QueueAction(() => this.ReadEcoLevel(node),
			FeatureSet.OccupancyDaylight.EcoLevel,
			ReadWriteStatus.Read,
			node);
	}

	#endregion

	#region Feature Write Methods

	internal void WriteOccupancyMode(Byte occupancyMode, NetworkNode node)
	{
		// The table is emptied on write too, and this path does not refill it.
		this.FeatureData[FeatureSet.OccupancyDaylight.OccupancyMode].Clear();
		this.QueueAction(() => this.WriteOccupancyModeToDevice(occupancyMode, node),
			FeatureSet.OccupancyDaylight.OccupancyMode,
			ReadWriteStatus.Write,
			node);
	}

	internal void WriteEcoLevelValue(Byte ecoLevel, NetworkNode node)
	{
		this.FeatureData[FeatureSet.OccupancyDaylight.EcoLevel].Clear();
		this.QueueAction(() => this.WriteEcoLevelToDevice(ecoLevel, node),
			FeatureSet.OccupancyDaylight.EcoLevel,
			ReadWriteStatus.Write,
			node);
	}

	#endregion

	#region Private Methods

	private void ReadOccupancyMode(NetworkNode node)
	{
		// The address given here is the one UpdateStorage later switches on to choose which table
		// receives the reply byte.
		this.ReadMemoryBank((ushort)MemoryBank.Quotations,
			(byte)Address.Occupancy_Mode,
			(byte)DataMemoryBankSize.Byte,
			this.UpdateStorage,
			node);
	}

	private void ReadEcoLevel(NetworkNode node)
	{
		this.ReadMemoryBank((ushort)MemoryBank.Quotations,
			(byte)Address.Eco_Level,
			(byte)DataMemoryBankSize.Byte,
			this.UpdateStorage,
			node);
	}

	private void WriteOccupancyModeToDevice(Byte occupancyMode, NetworkNode node)
	{
		// The unlock, write and lock calls run in this order inside one queued action, and all
		// three use the same bank.
		this.UnlockMemoryBank((ushort)MemoryBank.Quotations, node);
		// The buffer is sized by DataMemoryBankSize.Byte and only ValuePosition is set, so any
		// other slots stay zero.
		Byte[] data = new Byte[(byte)DataMemoryBankSize.Byte];
		data[(byte)DataProperties.ValuePosition] = occupancyMode;
		this.WriteMemoryBank((ushort)MemoryBank.Quotations, (byte)Address.Occupancy_Mode, data, node);
		this.LockMemoryBank((ushort)MemoryBank.Quotations, node);
	}

	private void WriteEcoLevelToDevice(Byte ecoLevel, NetworkNode node)
	{
		this.UnlockMemoryBank((ushort)MemoryBank.Quotations, node);
		Byte[] data = new Byte[(byte)DataMemoryBankSize.Byte];
		data[(byte)DataProperties.ValuePosition] = ecoLevel;
		this.WriteMemoryBank((ushort)MemoryBank.Quotations, (byte)Address.Eco_Level, data, node);
		this.LockMemoryBank((ushort)MemoryBank.Quotations, node);
	}

	/// <summary>
	/// Update storage data base when ack received after reading.
	/// </summary>
	/// <param name="receivedMessage">Communication Message that the communication manager received</param>
	private void UpdateStorage(CommunicationMessage receivedMessage)
	{
		byte deviceAddress = receivedMessage.Addr;

		// A reply whose address matches neither case is dropped. A matching reply is appended as a
		// new row, so a second reply before the next clear adds a second row.
		switch (deviceAddress)
		{
			case (byte)Address.Occupancy_Mode:
				this.FeatureData[FeatureSet.OccupancyDaylight.OccupancyMode].Rows.Add(
						receivedMessage.Data[(byte)DataProperties.ValuePosition]);
				break;
			case (byte)Address.Eco_Level:
				this.FeatureData[FeatureSet.OccupancyDaylight.EcoLevel].Rows.Add(
						receivedMessage.Data[(byte)DataProperties.ValuePosition]);
				break;
		}
	}

	#endregion
}
