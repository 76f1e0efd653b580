using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

/// <summary>
/// Base script of the line switch feature.
/// </summary>
internal abstract class LineSwitchScript : FeatureScript
{
	private const ushort LINESWITCHMB = 25605;
	private const byte ACTIVE_LEVEL = 4;
	private const byte INACTIVE_LEVEL = 6;
	private const byte POLARITY = 8;
	private const byte MIN_DIMLEVEL_COMMAND = 154;
	private const ushort PRODUCT_PROPERTIES_MB = 25650;
	private const byte MIN_DIM_LEVEL_ADDR = 65;

	private int m_activeLevel;
	private int m_inactiveLevel;
	private int m_polarity;

	/// <summary>
	/// Writes the active level, inactive level and polarity to the device.
	/// </summary>
	/// <param name="activeLevel"> The active level. </param>
	/// <param name="inactiveLevel"> The inactive level. </param>
	/// <param name="polarity"> The polarity of the line switch. </param>
	/// <param name="node"> The node to used as the target for the action (ref params node) </param>
	protected abstract void WriteLevels( int activeLevel, int inactiveLevel, int polarity, NetworkNode node );

	/// <summary>
	/// Constructs a new function script associated with a dll file.
	/// </summary>
	/// <param name="commManager"> The instance of the CommunicationInterface to be used to communicate with the device. </param>
	protected LineSwitchScript( ICommunicationManager commManager )
		: base( commManager )
	{
		// The values table holds two int columns, active then inactive; StoreReadData adds rows in
		// that column order.
		DataTable lineSwitchValues = new DataTable( FeatureSet.LineSwitch.Values );
		lineSwitchValues.Columns.Add( FeatureSet.LineSwitch.HighVoltageLevel, typeof( int ) );
		lineSwitchValues.Columns.Add( FeatureSet.LineSwitch.LowVoltageLevel, typeof( int ) );

		FeatureData.Add( FeatureSet.LineSwitch.Values, lineSwitchValues );

		DataTable lineSwitchMinDimLevel = new DataTable( FeatureSet.LineSwitch.MinDimLevel );
		lineSwitchMinDimLevel.Columns.Add( FeatureSet.LineSwitch.MinDimLevel, typeof( int ) );

		FeatureData.Add( FeatureSet.LineSwitch.MinDimLevel, lineSwitchMinDimLevel );
	}

	/// <summary>
	/// This function is executed when the GUI selects to update the Line Switch values.
	/// </summary>
	/// <param name="node"> The node to used as the target for the action (ref params node) </param>
	internal void QueueReadLevels( NetworkNode node )
	{
		// Empty the table first so that old rows never mix with the results of the new read.
		FeatureData[FeatureSet.LineSwitch.Values].Clear();

		QueueAction( () => DoActionSimpleRecallMsg1_MB25605_BA4( node ), FeatureSet.LineSwitch.Values, ReadWriteStatus.ReadMemoryBank, node );
	}

	/// <summary>
	/// Queues a write of the line switch levels calculated from the given voltages.
	/// </summary>
	/// <param name="highVoltLevel"> The High Voltage input </param>
	/// <param name="lowVoltLevel"> The Low Voltage input </param>
	/// <param name="node"> The node to used as the target for the action (ref params node) </param>
	/// <exception cref="ArgumentException"> If either highvoltage or lowvoltage is out of the range. </exception>
	internal void SetVoltageLevels( int highVoltLevel, int lowVoltLevel, NetworkNode node )
	{
		// The table is cleared even when the range checks below throw.
		FeatureData[FeatureSet.LineSwitch.Values].Clear();

		if( highVoltLevel < 0 || highVoltLevel > 255 )
			throw new ArgumentException( string.Format( FeatureGenericStrings.Script_FeatureValueNotWithinRange, "High voltage", "0 - 255" ) );

		if( lowVoltLevel > 255 || lowVoltLevel < 0 )
			throw new ArgumentException( string.Format( FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Low voltage", "0 - 255" ) );

		// Scale the 0-255 input to a 16-bit level; for example 200 becomes 51000 and 255 becomes
		// 65025, which still fits in the two bytes the read side decodes.
		int highPower = highVoltLevel * 255;

		int lowPower = lowVoltLevel * 255;

		// Polarity is 1 only when the high voltage is strictly greater; equal inputs give 0, which
		// makes the low level the active one.
		int polarity = highPower > lowPower ? 1 : 0;

		int activeLevel = polarity == 1 ? highPower : lowPower;
		int inactiveLevel = polarity == 1 ? lowPower : highPower;

		QueueAction( () => WriteLevels( activeLevel, inactiveLevel, polarity, node ), FeatureSet.LineSwitch.Values, ReadWriteStatus.WriteMemoryBank, node );
	}

	/// <summary>
	/// Virtual function to cause a query to be executed to determine the values of the min dim level.  This function will be implemented if the feature instance supports query of the min dim level.
	/// </summary>
	/// <param name="node"> The node to used as the target for the action (ref params node) </param>
	internal void QueueMinDimLevelRead( NetworkNode node )
	{
		FeatureData[FeatureSet.LineSwitch.MinDimLevel].Clear();

		QueueAction( () => RequestDimLevelCommand( node ), FeatureSet.LineSwitch.MinDimLevel, ReadWriteStatus.ReadMemoryBank, node );
	}

	/// <summary>
	/// Virtual function to retrieve the min dim level from the hardware.  This function is implemented if the feature instance allows queries to the min dim level.
	/// </summary>
	/// <param name="node"> The node to used as the target for the action (ref params node) </param>
	protected virtual void RequestDimLevelCommand( NetworkNode node )
	{
		ReadCommand( MIN_DIMLEVEL_COMMAND, message => DoActionRecallMinDimlevel2_MB25650_BA65( message, node ), node );
	}

	/// <summary>
	/// A callback function to store the minimum dimlevel.
	/// </summary>
	/// <param name="minDimLevel"> The min dimlevel. </param>
	protected void AddMinDimLevelRow( int minDimLevel )
	{
		FeatureData[FeatureSet.LineSwitch.MinDimLevel].Rows.Add( minDimLevel );
	}

	/// <summary>
	/// A callback function to store the activelevel and inactivelevel.
	/// </summary>
	/// <param name="activeLevel"> The activelevel. </param>
	/// <param name="inactiveLevel"> The inactivelevel. </param>
	/// <param name="polarity"> The polarity of the line switch. 1: the active level is stored first; otherwise the inactive level is stored first.</param>
	private void StoreReadData( int activeLevel, int inactiveLevel, int polarity )
	{
		// With polarity 1 the active level goes into the first column; otherwise the two are
		// swapped, so the columns hold the high and low voltage in the order they were set.
		if( polarity == 1 )
		{
			FeatureData[FeatureSet.LineSwitch.Values].Rows.Add( activeLevel, inactiveLevel );
		}
		else
		{
			FeatureData[FeatureSet.LineSwitch.Values].Rows.Add( inactiveLevel, activeLevel );
		}
	}

	/// <summary>
	/// A callback function to stores the activelevel and the inactivelevel from the message data.
	/// </summary>
	/// <param name="message"> The message returned from the message. </param>
	private void MemoryReadMessage( CommunicationMessage message )
	{
		if( message.Addr == ACTIVE_LEVEL )
		{
			// Decode big-endian bytes and divide by 255 to undo the write scaling; for example
			// bytes C7 38 give 51000, which reads back as 200.
			m_activeLevel = ( ( message.Data[0] << 8 ) + message.Data[1] ) / 255;
		}

		if( message.Addr == INACTIVE_LEVEL )
		{
			m_inactiveLevel = ( ( message.Data[0] << 8 ) + message.Data[1] ) / 255;
		}

		// The row is stored only when the polarity reply arrives, so the two level replies must be
		// handled first; the reads are issued in that order.
		if( message.Addr == POLARITY )
		{
			m_polarity = message.Data[0];

			StoreReadData( m_activeLevel, m_inactiveLevel, m_polarity );
		}
	}

	/// <summary>
	/// Reads the active level, the inactive level and the polarity from the line switch memory bank.
	/// </summary>
	/// <param name="node"> The node to used as the target for the action (ref params node) </param>
	private void DoActionSimpleRecallMsg1_MB25605_BA4( NetworkNode node )
	{
		// These three reads share one callback, which tells the replies apart by address; the
		// polarity read must stay last.
		ReadMemoryBank( LINESWITCHMB, ACTIVE_LEVEL, 2, MemoryReadMessage, node );
		ReadMemoryBank( LINESWITCHMB, INACTIVE_LEVEL, 2, MemoryReadMessage, node );
		ReadMemoryBank( LINESWITCHMB, POLARITY, 1, MemoryReadMessage, node );
	}

	/// <summary>
	/// A callback function to handle the feature value min dimlevel.
	/// </summary>
	/// <param name="message"> The message to be processed. </param>
	/// <param name="node"> The node to used as the target for the action (ref params node) </param>
	private void DoActionRecallMinDimlevel2_MB25650_BA65( CommunicationMessage message, NetworkNode node )
	{
		// A failed reply to the command (or a command not sent) triggers a follow-up memory read of
		// the same value. This method is also the callback for that memory read, so its reply comes
		// back here again.
		if( message.Result != Result.Success && message.Type == MessageType.Response )
		{
			SetReadWriteStatus( true );

			QueueActionsToExistingSubQueue( new List<Action> { () => DoActionSimpleRecallMinDimlevel_MB25650_BA65( node ) }, FeatureSet.LineSwitch.MinDimLevel, ReadWriteStatus.ReadMemoryBank, node );
			return;
		}

		// Reached with the answered command or the memory read's reply; Data[0] is taken as it
		// stands.
		int minDimLevel = message.Data[0];

		// Only response data is an arc power level that needs converting to a light level.
		if( message.Type == MessageType.Response )
		{
			minDimLevel = Dali.ArcPowerToLightLevel( minDimLevel );
		}

		AddMinDimLevelRow( minDimLevel );
	}

	/// <summary>
	/// Reads the minimum dimlevel from the product properties memory bank.
	/// </summary>
	/// <param name="node"> The node to used as the target for the action (ref params node) </param>
	private void DoActionSimpleRecallMinDimlevel_MB25650_BA65( NetworkNode node )
	{
		ReadMemoryBank( PRODUCT_PROPERTIES_MB, MIN_DIM_LEVEL_ADDR, 1, message => DoActionRecallMinDimlevel2_MB25650_BA65( message, node ), node );
	}
}
