using System;
using System.Collections.Generic;
using CommLayer;
using DeviceLayerInterface;
using FileHandler.MemoryMap;
using System.IO;
using System.Linq;
using CommLayerInterface;
using System.Threading;
using NetworkLayout;
using DevLayer.Properties;

namespace DevLayer
{
    /// <summary>
    /// Implements <see cref="IMemoryBankLoader"/>
    /// </summary>
    public class MemoryBankLoader : IMemoryBankLoader
    {
        #region private fields

        private readonly ICommunicationManager _commManager;
        private MemoryMapper _preferredMemoryLayout;
        private MemoryMapper _customMemoryLayout;
        
        /// <summary>
        /// Maps transaction id to the callers waiting for that answer. Entries are removed after
        /// their first answer.
        /// </summary>
        private readonly Dictionary<int, EventHandler<DataChangedEventArgs>> _handlers = new Dictionary<int, EventHandler<DataChangedEventArgs>>();
        private DeviceLayerInterface.MemoryLayoutSwitch _currentMemoryLayout;
        private EventHandler MemoryLayoutChangedEvent;
        #endregion

        #region constructors
        /// <summary>
        /// Initializes new instance of <see cref="MemoryBankLoader"/>
        /// </summary>
        /// <param name="commManager"></param>
        public MemoryBankLoader(ICommunicationManager commManager)
        {
            _commManager = commManager;
            // Goes through the property setter, which raises MemoryLayoutChanged. No one can be
            // subscribed yet, so nothing is notified.
            CurrentMemoryLayout = MemoryLayoutSwitch.Preferred;
        }
        #endregion

        #region public events
        /// <summary>
        /// Ocurrs when <see cref="CurrentMemoryLayout"/> changes
        /// </summary>
        public event System.EventHandler MemoryLayoutChanged
        {
            add
            {
                var handler = MemoryLayoutChangedEvent;
                EventHandler expectedHandler;
                do
                {
                    expectedHandler = handler;
                    // Lock-free add: retries when another thread replaced the delegate between the
                    // read and the exchange, so no concurrent subscription is lost.
                    handler = Interlocked.CompareExchange(ref MemoryLayoutChangedEvent, expectedHandler + value, expectedHandler);
                } while (handler != expectedHandler);
            }
            remove
            {
                var handler = MemoryLayoutChangedEvent;
                EventHandler expectedHandler;
                do
                {
                    expectedHandler = handler;
                    // Same retry loop as add, so a concurrent add or remove is never overwritten
                    // by this removal.
                    handler = Interlocked.CompareExchange(ref MemoryLayoutChangedEvent, expectedHandler - value, expectedHandler);
                } while (handler != expectedHandler);
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Memory bank preffered source uploaded from DCF (in this case ignore MemoryBankFile) or from MemoryBankFile
        /// </summary>
        public MbFileSource PreferredMemoryBankSource
        {
            get;
            set;
        }

        /// <summary>
        /// Memory bank file name 
        /// </summary>
        public string CustomMemoryBankFileName
        {
            get;
            set;
        }

        /// <summary>
        /// Current memory layout. Setting the value fires <see cref="MemoryLayoutChanged"/> event
        /// </summary>
        public MemoryLayoutSwitch CurrentMemoryLayout
        {
            get
            {
                return _currentMemoryLayout;
            }
            set
            {
                // The event fires on every set, even when the value is unchanged.
                _currentMemoryLayout = value;
                OnMemoryLayoutChanged();
            }
        }

        /// <summary>
        /// Current <see cref="DataContainer"/> MemoryBank layout
        /// </summary>
        public MemoryMapper MemoryLayout
        {
            get
            {
                // Any value other than Preferred selects the custom layout, which stays null until
                // LoadMbFileAsCustom succeeds.
                if (CurrentMemoryLayout != MemoryLayoutSwitch.Preferred)
                {
                    return _customMemoryLayout;
                }

                return _preferredMemoryLayout;
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Initializes preferred MemoryBank layout from an mb1/mb0 file 
        /// </summary>
        /// <param name="fileContent">File content - binary array</param>
        /// <param name="isEncrypted">true - mb1 file, false - mb0 file</param>
        /// <param name="source">mb file source</param>
        /// <param name="fireEvents">when true, action will fire MemoryLayoutChanged event</param>
        public void LoadMbFileAsPreferred(string fileContent, bool isEncrypted, MbFileSource source, bool fireEvents = true)
        {
            _preferredMemoryLayout = null;

            _preferredMemoryLayout = new MemoryMapper();
            _preferredMemoryLayout.Initialize(fileContent);

            PreferredMemoryBankSource = source;

            // Only a change to the active layout is announced. fireEvents false suppresses the
            // announcement even when Preferred is active.
            if (CurrentMemoryLayout == MemoryLayoutSwitch.Preferred && fireEvents)
            {
                OnMemoryLayoutChanged();
            }
        }

        /// <summary>
        /// Loads predefined MemoryBank layout
        /// </summary>
        public void LoadDefaultMb0()
        {
            _preferredMemoryLayout = null;
            _preferredMemoryLayout = new MemoryMapper();
            _preferredMemoryLayout.Initialize(Resources.LocalizedText1);

            PreferredMemoryBankSource = MbFileSource.Default;
            // Unlike LoadMbFileAsPreferred, there is no way to suppress the event here.
            if (_currentMemoryLayout == MemoryLayoutSwitch.Preferred)
            {
                OnMemoryLayoutChanged();
            }
        }

        /// <summary>
        /// Initializes custom MemoryBank layout from an mb1/mb0 file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="isEncrypted">true - mb1 file, false - mb0 file</param>
        public void LoadMbFileAsCustom(string filePath, bool isEncrypted)
        {
            _customMemoryLayout = null;

            _customMemoryLayout = new MemoryMapper();
            _customMemoryLayout.Initialize(filePath, isEncrypted);

            CustomMemoryBankFileName = filePath;
            
            // Loading a custom layout while Preferred is active changes nothing visible, so no
            // event is raised.
            if (CurrentMemoryLayout == MemoryLayoutSwitch.Custom)
            {
                OnMemoryLayoutChanged();
            }
        }
        
        #endregion

        /// <summary>
        /// Sends a request for DataContainer
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="dc">DataContainer code</param>
        /// <param name="fieldName">Field name</param>
        /// <param name="handler">Called when answer is received</param>
        /// <param name="transactionAssignedEventHandler">Called when the transaction id is assigned</param>
        /// <returns>true - sent, false - bad transfer parameters</returns>
        public bool DataContainerRead(NetworkNode node, string dc, string fieldName, EventHandler<DataChangedEventArgs> handler = null, EventHandler<TransactionIdAssignedEventArgs> transactionAssignedEventHandler = null)
        {
            // MemoryLayout is null until a layout of the active kind has been loaded, and then
            // nothing is sent.
            if (MemoryLayout == null || !MemoryLayout.ItemExists(dc, fieldName))
            {
                return false;
            }

            DataContainerItem container = MemoryLayout.GetItem(dc, fieldName);
            if (container == null)
            {
                return false;
            }

            // Address and length are sent as bytes, so Count * Size must fit in 0..255. For
            // example, Count 4 and Size 2 request 8 bytes.
            _commManager.DataContainerRead(
                node,
                (ushort)container.DC,
                (byte)container.Addr,
                (byte)(container.Count * container.Size),
                DataChangedHandler,
                delegate(int transactionId)
                    {
                        // Handlers are registered only once the communication manager assigns the
                        // transaction id, because answers are routed to callers by that id.
                        if (handler != null)
                        {
                            AddHandler(transactionId, handler);
                        }

                        if (transactionAssignedEventHandler != null)
                        {
                            transactionAssignedEventHandler(this, new TransactionIdAssignedEventArgs(transactionId));
                        }
                    });

            return true;
        }

        /// <summary>
        /// Sends a request for an array of bytes
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="dc">DataContainer code</param>
        /// <param name="fieldName">Field name</param>
        /// <param name="data">Data to write</param>
        /// <param name="handler">Called when answer is received</param>
        /// <returns>true - sent, false - bad transfer parameters</returns>
        public bool DataContainerWriteArray(NetworkNode node, string dc, string fieldName, byte[] data, EventHandler<DataChangedEventArgs> handler = null)
        {
            if (MemoryLayout == null || !MemoryLayout.ItemExists(dc, fieldName))
            {
                return false;
            }

            DataContainerItem container = MemoryLayout.GetItem(dc, fieldName);
            if (container == null)
            {
                return false;
            }

            // An array write is rejected unless data holds exactly Count * Size bytes. It is sent
            // without byte swapping.
            if (container.Count * container.Size != data.Count())
            {
                return false;
            }

            _commManager.DataContainerWrite(
                node,
                (ushort)container.DC,
                (byte)container.Addr,
                data,
                DataChangedHandler,
                delegate(int transactionId)
                    {
                        if (handler != null)
                        {
                            AddHandler(transactionId, handler);
                        }
                    });

            return true;
        }

        /// <summary>
        /// Sends a request for a value
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="dc">DataContainer code</param>
        /// <param name="fieldName">Field name</param>
        /// <param name="data">Data to write</param>
        /// <param name="handler">Called when answer is received</param>
        /// <returns>true - sent, false - bad transfer parameters</returns>
        public bool DataContainerWrite(NetworkNode node, string dc, string fieldName, byte[] data, EventHandler<DataChangedEventArgs> handler = null)
        {            
            if (MemoryLayout == null || !MemoryLayout.ItemExists(dc, fieldName))
            {
                return false;
            }

            DataContainerItem container = MemoryLayout.GetItem(dc, fieldName);
            if (container == null)
            {
                return false;
            }

            byte[] inputData = data;
            // Little to big endian, per element. For example, Count 2, Size 2 and [01 02 03 04]
            // become [02 01 04 03].
            if (MemoryLayout.BigEndian)
            {
                // Little to Big
                if (container.Count > 1 && container.Count * container.Size == inputData.Length)
                {
                    // Regular memory block
                    byte[] block = new byte[inputData.Length];
                    for (int i = 0; i < container.Count; i++)
                    {
                        var tmp = new byte[container.Size];
                        Array.Copy(inputData, i * container.Size, tmp, 0, container.Size);
                        Array.Reverse(tmp);
                        Array.Copy(tmp, 0, block, i * container.Size, container.Size);
                    }

                    inputData = block;
                }
                else
                {
                    // Only one - single value or string
                    Array.Reverse(inputData);
                }
            }

            _commManager.DataContainerWrite(
                node,
                (ushort)container.DC,
                (byte)container.Addr,
                inputData,
                DataChangedHandler,
                transactionId =>
                {
                    if (handler != null)
                    {
                        AddHandler(transactionId, handler);
                    }
                });

            return true;
        }

        /// <summary>
        /// DataContainer answer processing
        /// </summary>
        /// <param name="message"><see cref="CommunicationMessage"/></param>
        private void DataChangedHandler(CommunicationMessage message)
        {
            // Answers whose transaction id has no registered handler are ignored, and the data is
            // not byte-swapped.
            bool hasHandler = _handlers.ContainsKey(message.TransactionId);
            if (hasHandler)
            {
                // The item is looked up in the layout that is active when the answer arrives, not
                // when the request was sent.
                var item = MemoryLayout.GetItem(message.DC, message.Addr);
                if (item == null)
                {
                    return;
                }

                if (MemoryLayout.BigEndian)
                {
                    // Swaps message.Data in place before handlers see it. Arrays are swapped per
                    // element; a single value or string is reversed whole.
                    if (item.Count > 1 && item.Count * item.Size == message.Data.Length)
                    {
                        for (int i = 0; i < item.Count; i++)
                        {
                            var tmp = new byte[item.Size];
                            Array.Copy(message.Data, i * item.Size, tmp, 0, item.Size);
                            Array.Reverse(tmp);
                            Array.Copy(tmp, 0, message.Data, i * item.Size, item.Size);
                        }
                    }
                    else
                    {
                        Array.Reverse(message.Data);
                    }
                }

                _handlers[message.TransactionId](this, new DataChangedEventArgs(message));
                if (_handlers[message.TransactionId] != null)
                {
                    // Called by user, remove handler
                    Dictionary<int, EventHandler<DataChangedEventArgs>> ehandlers = _handlers;
                    // Removing the delegate from itself clears the whole invocation list, so every
                    // handler for this transaction id is called for one answer only and the entry
                    // is then dropped.
                    ehandlers[message.TransactionId] = (EventHandler<DataChangedEventArgs>)Delegate.Remove(
                        _handlers[message.TransactionId],
                        _handlers[message.TransactionId]);
                    if (_handlers[message.TransactionId] == null)
                    {
                        _handlers.Remove(message.TransactionId);
                    }
                }
            }
        }

        /// <summary>
        /// Sets handler for an answer by transaction id
        /// </summary>
        /// <param name="transactionId">Unique transaction id</param>
        /// <param name="handler">Method that is called for the answer is received</param>
        private void AddHandler(int transactionId, EventHandler<DataChangedEventArgs> handler)
        {
            // A second registration for the same id is combined with the first, and both run on
            // the answer.
            if (!_handlers.ContainsKey(transactionId))
            {
                _handlers.Add(transactionId, handler);
            }
            else
            {
                Dictionary<int, EventHandler<DataChangedEventArgs>> ehandlers = _handlers;
                ehandlers[transactionId] = (EventHandler<DataChangedEventArgs>)Delegate.Combine(
                    _handlers[transactionId],
                    handler);
            }
        }

        private void OnMemoryLayoutChanged()
        {
            // Copying to a local first means a concurrent unsubscribe after the null check cannot
            // leave a null delegate to invoke.
            EventHandler handler = MemoryLayoutChangedEvent;
            if (handler == null)
            {
                return;
            }

            handler(this, new EventArgs());
        }
    }
}
