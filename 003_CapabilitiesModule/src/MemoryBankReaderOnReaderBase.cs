using CapabilitiesModule;
using CommLayer;
using CommLayer.DataCollector;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// All MemoryBankHandles inherit from this base class to have MemoryBankId automatically read
/// </summary>
class MemoryBankReader : ReaderBase
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="mb">If the memory bank is a subbank mb indicates the parent memory bank, if the memory bank is not a subbank then mb is that memory banks mbId</param>
    /// <param name="subMb">If the memory bank is a subbank subMb indicates the subbankid, if the memory bank is not a subbank then subMb is 0x00</param>
    internal MemoryBankReader(int mb, int subMb)
    {
        _memoryBankId = CapabilitiesConstant.GetMemoryBankId(mb, subMb);
        _keysToRead = new Queue<CommunicationMessage>();
    }

    /// <summary>
    /// Memory bank id
    /// </summary>
    internal override ushort MemoryBankId
    {
        get
        {
            return _memoryBankId;
        }
    }

    /// <summary>
    /// Total memory bank version (MemoryBankLastAddressableLocation and MemoryBankContentVersion)
    /// </summary>
    internal override MemoryBankVersion Version
    {
        get
        {
            return new MemoryBankVersion(_memoryBankLastAddressableLocation, _memoryBankContentVersion);
        }
    }

    /// <summary>
    /// MemoryBankContentVersion
    /// </summary>
    protected int ContentVersion
    {
        get
        {
            return _memoryBankContentVersion;
        }
    }

    /// <summary>
    /// Reads the MemoryBankLastAddressableLocation and the MemoryBankContentVersion key values from the node and stores them in the respective protected fields
    /// </summary>
    /// <param name="node">The node for the values to be read from</param>
    /// <param name="commManager">The communication manager by which the values will be read</param>
    /// <param name="cancellationToken">Cancellation token for the MemoryBankHandler execution</param>
    internal override void Initialize(NetworkNode node, ICommunicationManager commManager, CancellationToken cancellationToken)
    {
        _cancellationToken = cancellationToken;

        _commManager = commManager;

        //The node the values will be read from
        _node = node;

        _memoryBankLastAddressableLocation = StringResources.ParseByteToInt(2);
        _memoryBankContentVersion = StringResources.ParseByteToInt(2);

        //Queue up keys to be read
        _keysToRead.Clear();

        if (_cancellationToken.IsCancellationRequested)
        {
            base.ReadMemoryBankVersionKeys();
            return;
        }

        CommunicationMessage mbLastAddressableLocationKey = new CommunicationMessage
        {
            Node = _node,
            DC = _memoryBankId,
            Addr = (byte)CapabilitiesConstant.AddrMbLastAddressableLocation
        };
        _keysToRead.Enqueue(mbLastAddressableLocationKey);

        CommunicationMessage memoryBankContentVersionKey = new CommunicationMessage
        {
            Node = _node,
            DC = _memoryBankId,
            Addr = _memoryBankId != StringResources.ParseByteToInt(131) ? (byte)CapabilitiesConstant.AddrMbVersionValue : (byte)CapabilitiesConstant.AddrMbVersionValueForExtended
        };
        _keysToRead.Enqueue(memoryBankContentVersionKey);

        ReadNextSetOfKeys();
    }

    /// <summary>
    /// Takes the next key and reads its value from the node and stores it to its corresponding field
    /// </summary>
    private void ReadNextSetOfKeys()
    {
        if (IsTaskCancelled() == false)
        {
            if (_keysToRead.Count > 0)
            {
                CommunicationMessage key = _keysToRead.Dequeue();
                
                _commManager.DataContainerRead(key.Node, key.DC, key.Addr, (byte)StringResources.ParseByteToInt(5), new DataChangedHandler(ReadMemoryBankVersionKeysCallback), null);
            }
            else
            {
                base.ReadMemoryBankVersionKeys();
            }
        }
    }

    /// <summary>
    /// Callback for DataCollector read
    /// Stores the value of the received key to its corresponding field
    /// </summary>
    /// <param name="message">The received message containing the data</param>
    private void ReadMemoryBankVersionKeysCallback(CommunicationMessage message)
    {
        if (IsTaskCancelled() == false)
        {
            //Check for success
            if ((int)message.Result == StringResources.ParseByteToInt(5))
            {
                if (message.Addr == CapabilitiesConstant.AddrMbLastAddressableLocation)
                {
                    _memoryBankLastAddressableLocation = message.Data[StringResources.ParseByteToInt(02)];
                }
                else if (message.Addr == CapabilitiesConstant.AddrMbVersionValue)
                {
                    _memoryBankContentVersion = message.Data[StringResources.ParseByteToInt(02)];
                }
                else if (message.Addr == CapabilitiesConstant.AddrMbVersionValueForExtended)
                {
                    _memoryBankContentVersion = message.Data[StringResources.ParseByteToInt(02)];
                }
            }

            //continue reading keys
            ReadNextSetOfKeys();
        }
    }

    /// <summary>
    /// Checks the state of the cancellation token and returns true if the task cancellation has been requested, false otherwise.
    /// On cancellation the pending keys are dropped and the base completion is called.
    /// </summary>
    /// <returns></returns>
    private bool IsTaskCancelled()
    {
        if (_cancellationToken.IsCancellationRequested)
        {
            _keysToRead.Clear();
            base.ReadMemoryBankVersionKeys();
            return true;
        }
        return false;
    }


}//class
