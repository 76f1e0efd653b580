using CommLayerInterface;
using DatabaseHandler;
using NetworkLayout;
using NfcCommunication.NfcInterop;
using System.Collections.Generic;

namespace NfcCommunication
{
    /// <summary>
    /// Static factory class for creating NFC communication components.
    /// Use this class to create both raw NFC communication and memory management components.
    /// </summary>
    public static class NfcCommunicationFactory
    {
        #region Factory Methods

        /// <summary>
        /// Creates a raw NFC communication handler that provides low-level protocol access.
        /// You must manually call InitializeCommunication() and Connect() before use.
        /// </summary>
        /// <param name="useSupportedReadersOnly">If true, restricts to supported reader devices only. If false, allows all ACS readers with NTAG 424 DNA support.</param>
        /// <returns>ICommHandler providing raw NFC communication capabilities.</returns>
        public static ICommHandler CreateNfcCommunicationModule(bool useSupportedReadersOnly = true)
        {
            // Both factory methods build the same dependency chain, so the handler and the layout
            // observer share one AsymmetricHandler and one SunHandler instance.
            var asymHandler = new AsymmetricHandler();
            var sunHandler = new NfcMemoryBankManager(asymHandler);
            var deviceInfoReader = new NfcDeviceInfoReader(MemoryBanksDatabaseHandler.Instance, sunHandler);
            var layoutObserver = new DeviceDiscoverer(asymHandler, deviceInfoReader);
            // Passing null as the reader leaves reader selection to the handler; this handler is
            // returned unconnected.
            var commHandler = new NfcCommLayer(MemoryBanksDatabaseHandler.Instance, asymHandler, layoutObserver, sunHandler, useSupportedReadersOnly, null);
            return commHandler;
        }

        /// <summary>
        /// Creates an NFC memory manager for a specific network node with full device connection.
        /// This method provides a ready-to-use memory manager with device connection already established.
        /// </summary>
        /// <param name="node">The network node to associate with this memory manager.</param>
        /// <param name="useSupportedReadersOnly">If true, restricts to supported reader devices only. If false, allows all ACS readers with NTAG 424 DNA support.</param>
        /// <param name="reader">Optional preferred NFC reader to use. If provided, overrides automatic device detection.</param>
        /// <returns>INfcMemoryManager ready for immediate use with established device connection.</returns>
        public static INfcMemoryManager CreateNfcMemoryModule(NetworkNode node, bool useSupportedReadersOnly = true, NfcReader reader = null)
        {
            var asymHandler = new AsymmetricHandler();
            var sunHandler = new NfcMemoryBankManager(asymHandler);
            var deviceInfoReader = new NfcDeviceInfoReader(MemoryBanksDatabaseHandler.Instance, sunHandler);
            var layoutObserver = new DeviceDiscoverer(asymHandler, deviceInfoReader);
            var commHandler = new NfcCommLayer(MemoryBanksDatabaseHandler.Instance, asymHandler, layoutObserver, sunHandler, useSupportedReadersOnly, reader);
            // The handler is disposed when this block ends, even if InitializeCommunication or
            // Connect throws, so the caller never gets it back.
            using (commHandler)
            {
                // Initialization must tie the handler to the node before Connect is called.
                commHandler.InitializeCommunication(node, ReadWriteStatus.Read);
                commHandler.Connect(); // Ensure connection is established when initializing
            }

            // The SunHandler is returned as the memory manager, not the disposed NfcHandler; it
            // keeps the state built during initialization and connection.
            return sunHandler;
        }

        /// <summary>
        /// Gets a list of currently connected NFC readers.
        /// </summary>
        /// <param name="useSupportedReadersOnly">If true, only returns supported readers. If false, returns all ACS readers.</param>
        /// <returns>List of NfcReader objects representing connected readers.</returns>
        public static List<NfcReader> GetConnectedReaders(bool useSupportedReadersOnly = true)
        {
            // Detection is delegated entirely, so the list reflects readers present at the moment
            // of the call.
            return NfcReaderDetection.GetConnectedReaders(useSupportedReadersOnly);
        }

        #endregion
    }
}
