using FileHandler.MemoryMap;
using NetworkLayout;
using System;

namespace DeviceLayerInterface
{
    /// <summary>
    /// A public interface to the memory bank loading functionality
    /// </summary>
    public interface IMemoryBankLoader
    {
        /// <summary>
        /// Event that is fired when <see cref="IMemoryBankLoader.MemoryLayout"/> is changed
        /// </summary>
        event EventHandler MemoryLayoutChanged;

        /// <summary>
        /// The requested source of memory bank. Should be Database.
        /// </summary>
        MbFileSource PreferredMemoryBankSource { get; set; }

        /// <summary>
        /// The name of the custom memory bank that's loaded. This cannot be a name for a preferred type of memory bank.
        /// </summary>
        string CustomMemoryBankFileName { get; set; }

        /// <summary>
        /// The currently active memory layout. If set the MemoryLayoutChanged event is fired.
        /// </summary>
        MemoryLayoutSwitch CurrentMemoryLayout { get; set; }

        /// <summary>
        /// The currently active memory map instance.
        /// </summary>
        MemoryMapper MemoryLayout { get; }

        /// <summary>
        /// Loads default memory bank 0.
        /// </summary>
        void LoadDefaultMb0();

        /// <summary>
        /// Loads memory bank as custom type.
        /// </summary>
        void LoadMbFileAsCustom(string filePath, bool isEncrypted);

        /// <summary>
        /// Loads Memory bank as preferred type. This means it's not encrypted and possibly received from database. Mainly it's used for uploading MB to device.
        /// </summary>
        /// <param name="fileContent">Memory bank as a string.</param>
        /// <param name="isEncrypted">True if the memory bank is encrypted.</param>
        /// <param name="source">Source of memory bank e.g. database.</param>
        void LoadMbFileAsPreferred(string fileContent, bool isEncrypted, MbFileSource source, bool fireEvents = true);

        /// <summary>
        /// Does a Datacontainer Read
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="dc">The dc.</param>
        /// <param name="fieldName">The profile DC field name.</param>
        /// <param name="handler">Populate a mb task if needed</param>
        bool DataContainerRead(NetworkNode node, string dc, string fieldName, System.EventHandler<DataChangedEventArgs> handler = null, System.EventHandler<TransactionIdAssignedEventArgs> transactionAssignedEventHandler = null);

        /// <summary>
        /// Datacontainer write array.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="dc">The dc.</param>
        /// <param name="fieldName">The profile DC field name.</param>
        /// <param name="data">The data.</param>
        /// <param name="handler">Populate a mb task if needed</param>

        bool DataContainerWriteArray(NetworkNode node, string dc, string fieldName, byte[] data, System.EventHandler<DataChangedEventArgs> handler = null);

        /// <summary>
        /// Datacontainer write. Data will be converted to binary array.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="dc">The dc.</param>
        /// <param name="fieldName">The profile DC field name.</param>
        /// <param name="data">The data.</param>
        /// <param name="handler">Populate a mb task if needed</param>
        bool DataContainerWrite(NetworkNode node, string dc, string fieldName, byte[] data, System.EventHandler<DataChangedEventArgs> handler = null);

    }

    /// <summary>
    /// Switches the current MB file between types.
    /// </summary>
    public enum MemoryLayoutSwitch
    {
        /// <summary>
        /// The preferred memory bank type.
        /// </summary>
        Preferred,
        /// <summary>
        /// The memory bank that is loaded from a file.
        /// </summary>
        Custom,
        Standard = Preferred,
        Protected = Preferred
    }

    /// <summary>
    /// Source of the memory bank file.
    /// </summary>
    public enum MbFileSource
    {
        /// <summary>
        /// No source has been set yet.
        /// </summary>
        Unknown,
        /// <summary>
        /// Memory bank content came from the product database.
        /// </summary>
        Database,
        /// <summary>
        /// The built-in default memory bank 0 is loaded.
        /// </summary>
        DefaultMb0,
        Default = DefaultMb0,
        FileSys
    }
}
