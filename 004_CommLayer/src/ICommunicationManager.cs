using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;

namespace CommLayer
{
	/// <summary>
	/// Receives the transaction id of a command once it has been sent. The read and write calls
	/// take it as an optional parameter that defaults to null, so any implementation must check for
	/// null before invoking it.
	/// </summary>
	public delegate void TransactionIdCallback(int transactionId);

	/// <summary>
	/// Front end over the communication layers. It keeps one current layer chosen by CommType,
	/// raises CommunicationTypeChanged when that changes, and routes data container and command
	/// reads and writes to network nodes. The optional parameters declared here default to null,
	/// and C# takes those defaults from the type the caller uses. A call made through a variable of
	/// the implementing class therefore gets that class's defaults, not these. Both handler
	/// parameters may be null. Each read and write has a second overload that takes a DateTime
	/// sendTime for the time the command is to be broadcast; the overloads differ only in that
	/// parameter. cmdId is an int array rather than a single id, so callers pass one or more ids in
	/// one call.
	/// </summary>
	public interface ICommunicationManager
	{
		/// <summary>
		/// Eventhandler used when switching between communication type
		/// </summary>
		event EventHandler CommunicationTypeChanged;

		/// <summary>
		/// Data collector reached through the manager, so callers can register for data changes
		/// without holding a layer. Use GetCurrentCommunicationLayer when the data of the active
		/// layer is needed.
		/// </summary>
		DataCollector Collector { get; }

		/// <summary>
		/// Gets the current protocol setting
		/// </summary>
		CommType CurrentCommType { get; }

		/// <summary>
		/// Gets the current communication layer
		/// </summary>
		ICommunicationLayer GetCurrentCommunicationLayer { get; }

		/// <summary>
		/// Sets current CommunicationLayer to the selected protocol
		/// </summary>
		/// <returns>the selected communication layer</returns>
		ICommunicationLayer SwitchToProtocol(CommType protocolType);

		/// <summary>
		/// Gets a communication handler for a given protocol type
		/// </summary>
		/// <param name="type">instance of protocol type to check</param>
		/// <returns>a communication handler</returns>
		ICommHandler GetCommunicationHandler(CommType type);
		
		/// <summary>
		/// Sets a protocol
		/// </summary>
		/// <param name="protocolType">protocol to use</param>
		/// <param name="handler">communication handler</param>
		/// <param name="customRootAddress">custom root address, falls back to default if null</param>
		void InitProtocol(CommType protocolType, ICommHandler handler, byte? customRootAddress = null);

		/// <summary>
		/// Stops all of the services, victory :)
		/// </summary>
		void StopServices();

		/// <summary>
		/// Get all the commands for a given communication layer
		/// </summary>
		/// <param name="type">the selected communication layer for which we can check</param>
		Commands GetCommands(CommType type);
		
		/// <summary>
		/// Cancels the running communication process
		/// </summary>
		void AbortCommunication();

		/// <summary>
		/// Get the network layout for a given communication layer
		/// </summary>
		/// <param name="type">the selected communication layer for which we can check the networklayout of</param>
		NetworkLayout.NetworkLayout GetNetworkLayout(CommType type);
		#region Protocol functions
		#region DataContainer read/write

		/// <summary>
		/// Sends a read command to a network node's data container.
		/// </summary>
		/// <param name="node">the target network node to read from</param>
		/// <param name="dc">the data container to read from</param>
		/// <param name="addr">the array address to read from</param>
		/// <param name="numberOffBytes">the number off bytes to read</param>
		/// <param name="dataChangedHandler">the callback method that should be called upon data change in the data collector. can be null</param>
		/// <param name="transactionIdHandler">the callback method that should be called upon successfull command sent. can be null</param>
		void DataContainerRead(NetworkNode node, ushort dc, byte addr, byte numberOffBytes,DataCollector.DataChangedHandler dataChangedHandler = null,TransactionIdCallback transactionIdHandler = null);
		
		/// <summary>
		/// Sends a read command to a network node's data container.
		/// </summary>
		/// <param name="node">the target network node to read from</param>
		/// <param name="dc">the data container to read from</param>
		/// <param name="addr">the array address to read from</param>
		/// <param name="numberOffBytes">the number off bytes to read</param>
		/// <param name="sendTime">specifies the time of which the command are to be broadcasted</param>
		/// <param name="dataChangedHandler">the callback method that should be called upon data change in the data collector. can be null</param>
		/// <param name="transactionIdHandler">the callback method that should be called upon successfull command sent. can be null</param>
		void DataContainerRead(NetworkNode node, ushort dc, byte addr, byte numberOffBytes, DateTime sendTime, DataCollector.DataChangedHandler dataChangedHandler = null, TransactionIdCallback transactionIdHandler = null);

		/// <summary>
		/// Sends a write command to a network node's data container.
		/// </summary>
		/// <param name="node">the target network node to write to</param>
		/// <param name="dc">the data container to write to</param>
		/// <param name="addr">the array address to write to</param>
		/// <param name="data">the data to write</param>
		/// <param name="dataChangedHandler">the callback method that should be called upon data change in the data collector. can be null</param>
		/// <param name="transactionIdHandler">the callback method that should be called upon successfull command sent. can be null</param>
		void DataContainerWrite(NetworkNode node, ushort dc, byte addr, byte[] data, DataCollector.DataChangedHandler dataChangedHandler = null, TransactionIdCallback transactionIdHandler = null);

		/// <summary>
		/// Sends a write command to a network node's data container.
		/// </summary>
		/// <param name="node">the target network node to write to</param>
		/// <param name="dc">the data container to write to</param>
		/// <param name="addr">the array address to write to</param>
		/// <param name="data">the data to write</param>
		/// <param name="sendTime">specifies the time of which the command are to be broadcasted</param>
		/// <param name="dataChangedHandler">the callback method that should be called upon data change in the data collector. can be null</param>
		/// <param name="transactionIdHandler">the callback method that should be called upon successfull command sent. can be null</param>
		void DataContainerWrite(NetworkNode node, ushort dc, byte addr, byte[] data, DateTime sendTime, DataCollector.DataChangedHandler dataChangedHandler = null, TransactionIdCallback transactionIdHandler = null);
		#endregion

		#region CmdId read/write


		#region SiMa
		/// <summary>
		/// Sends a read command to the network node.
		/// </summary>
		/// <param name="node">the target network node to read from</param>
		/// <param name="cmdId">the command id to read from</param>
		/// <param name="dataChangedHandler">the callback method that should be called upon data change in the data collector. can be null</param>
		/// <param name="transactionIdHandler">the callback method that should be called upon successfull command sent. can be null</param>
		void CmdRead(NetworkNode node, int[] cmdId, DataCollector.DataChangedHandler dataChangedHandler = null, TransactionIdCallback transactionIdHandler = null);
		
		/// <summary>
		/// Sends a read command to the network node.
		/// </summary>
		/// <param name="node">the target network node to read from</param>
		/// <param name="cmdId">the command id to read from</param>
		/// <param name="sendTime">specifies the time of which the command are to be broadcasted</param>
		/// <param name="dataChangedHandler">the callback method that should be called upon data change in the data collector. can be null</param>
		/// <param name="transactionIdHandler">the callback method that should be called upon successfull command sent. can be null</param>
		void CmdRead(NetworkNode node, int[] cmdId, DateTime sendTime, DataCollector.DataChangedHandler dataChangedHandler = null, TransactionIdCallback transactionIdHandler = null);
		
		/// <summary>
		/// Sends a write command to the network node.
		/// </summary>
		/// <param name="node">the target network node to write to</param>
		/// <param name="cmdId">the command id to write to</param>
		/// <param name="data">data to write</param>
		/// <param name="dataChangedHandler">the callback method that should be called upon data change in the data collector. can be null</param>
		/// <param name="transactionIdHandler">the callback method that should be called upon successfull command sent. can be null</param>
		void CmdWrite(NetworkNode node, int[] cmdId, byte[] data, DataCollector.DataChangedHandler dataChangedHandler = null, TransactionIdCallback transactionIdHandler = null);
		
		/// <summary>
		/// Sends a write command to the network node.
		/// </summary>
		/// <param name="node">the target network node to write to</param>
		/// <param name="cmdId">the command id to write to</param>
		/// <param name="data">data to write</param>
		/// <param name="sendTime">specifies the time of which the command are to be broadcasted</param>
		/// <param name="dataChangedHandler">the callback method that should be called upon data change in the data collector. can be null</param>
		/// <param name="transactionIdHandler">the callback method that should be called upon successfull command sent. can be null</param>
		void CmdWrite(NetworkNode node, int[] cmdId, byte[] data, DateTime sendTime, DataCollector.DataChangedHandler dataChangedHandler = null, TransactionIdCallback transactionIdHandler = null);
		#endregion
		#endregion

		#endregion
		#region Connection
		/// <summary>
		/// Gets all connected interfaces which supports lots of connections
		/// </summary>
		List<CommType> GetConnectedInterfaces();

		/// <summary>
		/// Gets the IP and port or COM and baudrate from a comm interface settings xml file.
		/// </summary>
		/// <param name="settingsFileInfo"></param>
		/// <returns>CommType, IP or COM, port or buadrate</returns>
		Tuple<CommType, string, string> GetConnectionSettings(Tuple<CommType, string, string> settingsFileInfo);
		#endregion
	}
}
