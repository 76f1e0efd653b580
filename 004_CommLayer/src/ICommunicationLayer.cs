using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;

namespace CommLayer
{
    /// <summary>
    /// Defines the methods that should be accessible
    /// from a communication layer
    /// </summary>
    public interface ICommunicationLayer
    {
		/// <summary>
		/// An event that is triggered when this comm layer receives
		/// a message.If you want to subscribe without knowing the
		/// active comm layer, it is adviced to go trough the
		/// communication manager
		/// </summary>
		event EventHandler<MessageReceivedEventArgs> MessageReceived;

		/// <summary>
		/// An event that is triggered when this comm layer
		/// progresses, for instance when a TransportMessage
		/// is sent, and it knows of the progress
		/// </summary>
		event EventHandler<ProgressStatusEventArgs> ProgressReceiver;

		/// <summary>
		/// An event that is triggered when this comm layers connection status change
		/// </summary>
		event EventHandler<ConnectionEventArgs> ConnectionStatusChanged;
		
		/// <summary>
		/// A subscribing event for log messages
		/// </summary>
		event EventHandler<LogEventArgs> LogMessageEvent;

		/// <summary>
		/// A subscribing event for sniffing data
		/// </summary>
		event EventHandler<SniffingDataEventArgs> SniffingDataEvent;
		
		/// <summary>
		/// Gets the communication type that is being used
		/// </summary>
		CommType ProtocolType { get; }

		/// <summary>
		/// Collector whose DataChangedHandler type is the one taken by the read and write calls on
		/// ICommunicationManager, so those callbacks are declared against this class.
		/// </summary>
		DataCollector Collector { get; }

		/// <summary>
		/// Check this before relying on SniffingDataEvent, StartSniffing or StopSniffing, since a
		/// layer may have no sniffing to offer.
		/// </summary>
		bool SniffingAvailable { get; }

		/// <summary>
		/// Gets the communication settings for this
		/// communication layer.
		/// Creates a default setting if no settings.xml
		/// file exists
		/// </summary>
		/// <returns>current communication settings</returns>
		CommunicationSetting GetCommunicationSettings();

		/// <summary>
		/// Sets new communication settings for the
		/// selected communication layer. The new communication
		/// settings are also saved to a setting file
		/// </summary>
		/// <param name="settings">new communication settings</param>
		void SetCommunicationSettings(CommunicationSetting settings);

		/// <summary>
		/// Sets the protocol to be used in the communication
		/// layer
		/// </summary>
		/// <param name="type">desired protocol type</param>
		void SetProtocol(CommType type, ICommHandler handler);

		/// <summary>
		/// Cleans up this communication layer
		/// </summary>
		void Stop();

		/// <summary>
		/// Aborts the communication. This will reset the protocol handler
		/// </summary>
		void AbortCommunication();
		
		/// <summary>
		/// Logs a message object
		/// </summary>
		/// <param name="message">message to log</param>
		void LoggingMessage(CommunicationMessage message);

		/// <summary>
        /// Send a command with a data object
        /// </summary>
        /// <param name="cmd">Command to be sent</param>
		/// <param name="data">Data to be sent</param>
		void SendControlCommand(byte cmd, byte[] data);

		/// <summary>
		/// Sends a user message
		/// </summary>
		/// <param name="message">message to send</param>
		void SendMessage(CommunicationMessage message);
		
		/// <summary>
		/// Gets supported commands for its protocol type
		/// </summary>
		/// <returns>supported command object</returns>
		Commands GetCommands();

		/// <summary>
		/// Gets a list of availible device addresses this communication
		/// layer can address
		/// </summary>
		/// <returns>a list of available device addresses</returns>
		List<String> DeviceAddresses();

		/// <summary>
		/// Shows the settings window, if available for its communication layer
		/// </summary>
		void ShowSettingsWindow();

        /// <summary>
        /// Starts the tracker
		/// </summary>
		void TrackStart();

		/// <summary>
        /// Starts the tracker
		/// </summary>
		/// <param name="amountOfFeatures">max amount of features before tracker will restart</param>
        void TrackStart(int amountOfFeatures);
        
		/// <summary>
		/// Stops the tracker from counting saved commands
		/// </summary>
		void TrackStopCounting();

        /// <summary>
        /// Stops the tracker
        /// </summary>
        void TrackStop();

		/// <summary>
		/// Gets the active communication handler in this communication layer
		/// </summary>
		/// <returns>the active communication handler instance</returns>
		ICommHandler GetCommunicationHandler();

		/// <summary>
		/// Gets the active applications name
		/// </summary>
		/// <returns>application name</returns>
		String GetApplication();

		/// <summary>
		/// Gets the applications unique id
		/// </summary>
		/// <returns>unique id</returns>
		String GetApplicationUniqueId();

		/// <summary>
		/// Gets the applications version
		/// </summary>
		/// <returns>version</returns>
		String GetVersion();

		/// <summary>
		/// Gets this protocols hardware version
		/// </summary>
		/// <returns>hardware version</returns>
		Byte? GetHardwareVersion();

		/// <summary>
		/// Gets this communication layer ready to send
		/// data. This method should call some version of
		/// handler.Connect() and send it this communication layer
		/// </summary>
		InterfaceConnectionStatus Connect();

		/// <summary>
		/// Disconnect this communication layer
		/// </summary>
		bool Disconnect();

		/// <summary>
		/// Gets the current connection status
		/// </summary>
		/// <returns>the current connection status</returns>
		ConnectionStatus GetConnectionStatus();

		/// <summary>
		/// Marked obsolete without the error flag, so callers still compile and only get a warning
		/// pointing to ISniffer. Every implementation must still provide this member, and removing
		/// it would break all implementers and callers at once.
		/// </summary>
		[Obsolete("DEPRECATED use ISniffer instead")]
		void StartSniffing();

		/// <summary>
		/// Same as StartSniffing: a warning only, so this stays part of the contract each layer
		/// must implement until the member is removed.
		/// </summary>
		[Obsolete("DEPRECATED use ISniffer instead")]
		void StopSniffing();
	}
}
