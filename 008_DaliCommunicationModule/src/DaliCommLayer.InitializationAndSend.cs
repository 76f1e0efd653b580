/*
 * Runs DALI session setup, teardown and message transfer through the shared _comm driver.
 * InitializeCommunication and FinalizeCommunication send fixed command sequences to a node's DALI
 * address and report through the completion events, failing at once when the node has no
 * DaliAddress. Send turns a CommunicationMessage into a driver read, write or command, or runs it
 * locally as a control message, maps the driver result onto Result, then queues the message and
 * raises a status change. The event accessors update their delegate fields with compare-and-swap
 * loops. Port lookups walk the nested item tree returned by Settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommLayerInterface;
using DaliCommunicationModule;
using DatabaseHandler;
using Utility;
using System.Resources;
using NetworkLayout;
using IOLab.DaliBuster2Driver.Types.Enums;

internal sealed partial class DaliCommLayer : ICommissioning, ICommunicationInterface, ICommHandler, IDisposable, ISniffer, ICommInitialization, IAddressing, IDaliDiscover, IDaliSettings, IGrouping, INodeProperties, IRevealing
{
    public event EventHandler<SniffingDataEventArgs> SniffingDataEvent
    {
        add
        {
            // CompareExchange stores the combined delegate only if the field still holds the
            // snapshot; if another thread changed it meanwhile, the returned value differs and the
            // loop retries with that value, so concurrent subscriptions are not lost.
            EventHandler<SniffingDataEventArgs> current = this.sniffingDataHandler;
            EventHandler<SniffingDataEventArgs> original;
            do
            {
                original = current;
                EventHandler<SniffingDataEventArgs> combined = (EventHandler<SniffingDataEventArgs>)Delegate.Combine(original, value);
                current = Interlocked.CompareExchange(ref this.sniffingDataHandler, combined, original);
            }
            while (current != original);
        }
        remove
        {
            // Same retry loop with Delegate.Remove; removing a handler that is not subscribed
            // leaves the list unchanged, and removing the last one leaves the field null.
            EventHandler<SniffingDataEventArgs> current = this.sniffingDataHandler;
            EventHandler<SniffingDataEventArgs> original;
            do
            {
                original = current;
                EventHandler<SniffingDataEventArgs> reduced = (EventHandler<SniffingDataEventArgs>)Delegate.Remove(original, value);
                current = Interlocked.CompareExchange(ref this.sniffingDataHandler, reduced, original);
            }
            while (current != original);
        }
    }

    public event EventHandler DeviceInitDone
    {
        add
        {
            // DeviceInitDone uses the same lock-free update as SniffingDataEvent.
            EventHandler current = this.deviceInitDoneHandler;
            EventHandler original;
            do
            {
                original = current;
                EventHandler combined = (EventHandler)Delegate.Combine(original, value);
                current = Interlocked.CompareExchange(ref this.deviceInitDoneHandler, combined, original);
            }
            while (current != original);
        }
        remove
        {
            EventHandler current = this.deviceInitDoneHandler;
            EventHandler original;
            do
            {
                original = current;
                EventHandler reduced = (EventHandler)Delegate.Remove(original, value);
                current = Interlocked.CompareExchange(ref this.deviceInitDoneHandler, reduced, original);
            }
            while (current != original);
        }
    }

    #region Properties
    /// <summary>
    /// Every read of Settings calls BuildCommunicationSettings, so methods below that index into
    /// Settings several times call it once per access.
    /// </summary>
    public CommunicationSetting Settings { get => this.BuildCommunicationSettings(); set => this.UpdateSelectedInterface(value); }
    public bool SniffingAvailable => _comm.SniffingAvailable;
    public bool AbortInitializationSupported => false;
    #endregion Properties

    #region Functions

    #region Key Functions

    public bool InitializationRequiresUserAction(NetworkNode node, out string header, out string text)
    {
        // No prompt is ever requested before initialization, so both outputs stay empty.
        header = string.Empty;
        text = string.Empty;
        return false;
    }

    public bool InitializationRequired(NetworkNode node)
    {
        // Initialization is requested for every node.
        return true;
    }

    public void InitializeCommunication(NetworkNode node, ReadWriteStatus status, bool setFactoryMode = true)
    {
        // A node without a DALI address cannot be reached, so initialization reports failure on
        // CommInitializationDone and sends nothing.
        if(!(node.Address is DaliAddress destination))
        {
            this.RaiseCommInitializationDone(false);
            return;
        }

        DeviceNode deviceNode = node as DeviceNode;

        // Nodes that are not DeviceNode, and devices listing ControlDs, get EnableDeviceType twice
        // with data 0; LCP devices instead get a one-byte read at bank 0, offset 0; other devices
        // get neither.
        if(deviceNode == null || deviceNode.DeviceType.Contains(DeviceType.ControlDs))
        {
            this._comm.CommandSend(destination.Address, (byte)DaliDefaultCommands.EnableDeviceType, 0x00);
            this._comm.CommandSend(destination.Address, (byte)DaliDefaultCommands.EnableDeviceType, 0x00);
        }
        else if(this.IsLcpDevice(deviceNode))
        {
            this._comm.Read(destination.Address, 0x00, 0x00, 0x01);
        }

        if(setFactoryMode)
        {
            // setFactoryMode defaults to true, so callers get this SetSearchAddH and
            // EnableDeviceType pair unless they pass false.
            this._comm.CommandSend(destination.Address, (byte)DaliSpecialDaliCommands.SetSearchAddH, 0x00);
            this._comm.CommandSend(destination.Address, (byte)DaliDefaultCommands.EnableDeviceType, 0x00);
        }

        // ResetDtr runs on every successful-address path, after whichever branch above was taken.
        this._comm.ResetDtr();

        // Virtual devices with an unknown bank type learn it here from the first item of the DALI
        // version read, which goes through the same driver.
        if (deviceNode != null && deviceNode.IsVirtualDevice && !deviceNode.IsMemorybankTypeKnown)
        {
            deviceNode.MemorybankType = MemoryBankMapper.ToMemorybankType(DaliNodeReader.ReadDaliVersion(deviceNode, this._comm).Item1);
        }

        this.RaiseCommInitializationDone(true);
    }

    public void FinalizeCommunication(NetworkNode node)
    {
        if(!(node.Address is DaliAddress destination))
        {
            this.RaiseCommFinalizationDone(false);
            return;
        }

        // Finalization sends DTR0_FostatusInformation twice with data 0, then reports success.
        this._comm.CommandSend(destination.Address, (byte)ControlDeviceCommands.DTR0_FostatusInformation, 0x00);
        this._comm.CommandSend(destination.Address, (byte)ControlDeviceCommands.DTR0_FostatusInformation, 0x00);

        this.RaiseCommFinalizationDone(true);
    }

    public void AbortInitialization()
    {}

    public void Send(CommunicationMessage message)
    {
        CommunicationData comData;
        byte channel = 0x00;
        bool busAddress = false;

        // Control messages keep channel 0 and never read the node address; every other type must
        // carry a DaliAddress or the cast throws.
        if (message.Type != MessageType.ExoControl)
        {
            channel = ((DaliAddress)message.Node.Address).Address;
        }

        // For memory bank devices, DC is converted to its bus form before the transfer; a non-zero
        // second big-endian byte sets busAddress so the value is converted back afterwards.
        if (message.Node is DeviceNode deviceNode && this.IsMemoryBankDevice(deviceNode)) 
        {
            if (Conversion.ToBigEndianByteArray(message.DC)[1] != 0x00)
            {
                busAddress = true;
            }

            message.DC = MemoryBankConverter.ConvertMemorybankNumber(message.DC, true, deviceNode.SupportsSubMemoryBanks);
        }

        switch(message.Type)
        {
            case MessageType.Read:
                // Read replaces message.Data with the returned bytes; Write below keeps the
                // caller's Data and only stamps the time.
                comData = this._comm.Read(channel, message.DC, message.Addr, message.NrOfBytes);
                message.Data = comData.Data; 
                message.TimeStamp = DateTime.Now;
                break;

            case MessageType.Write:
                comData = this._comm.Write(channel, message.DC, message.Addr, message.Data);
                message.TimeStamp = DateTime.Now;
                break;

            case MessageType.ExoControl:
                this.ExecuteCommandMessage(message);
                // A control message never touches the bus result, so it is always recorded as
                // Unimplemented.
                comData = new CommunicationData(CommunicationResult.Unimplemented, null);
                break;

            default:
                // Commands without data send 0 as the data byte, taken from a fresh one-byte
                // array; the opcode is the first byte of Cmd.
                byte[] data = message.Data ?? new byte[0x01];

                comData = this._comm.CommandSend(channel, message.Cmd[0x00], data[0x00]);
                message.Data = comData.Data;
                message.TimeStamp = DateTime.Now;
                break;
        }

        // NoDataAvail is reported as Fail, and any result not listed becomes Unimplemented.
        switch(comData.Result)
        {
            case CommunicationResult.Success:
                message.Result = Result.Success;
                break;

            case CommunicationResult.NoDataAvail:
                message.Result = Result.Fail;
                break;

            case CommunicationResult.Collision:
                message.Result = Result.Collision;
                break;

            case CommunicationResult.Unimplemented:
            default:
                message.Result = Result.Unimplemented;
                break;
        }

        // When busAddress stayed false, the converted DC is left on the message that is queued.
        if (busAddress)
        {
            message.DC = MemoryBankConverter.ConvertMemorybankNumber(message.DC, false, message.Node.SupportsSubMemoryBanks);
        }

        // Every message that reaches here is queued before listeners hear of the status change, so
        // they can find it in the queue.
        this.EnqueueMessage(message);
        this.RaiseStatusChanged();
    }

    public Commands GetCommands()
    {
        return _comm.GetCommands();
    }

    public bool IsUsbInterfaceDetected()
    {
        return _comm.IsUsbInterfaceDetected();
    }

    public ItemValue[] GetConnectedPorts()
    {
        ItemValue[] interfaces = null;
        int intNumber = 0x00;
        ItemValue[] ports = new ItemValue[0x00];

        // Get all interfaces
        interfaces = this.Settings.Groups[0x00].Values[0x00].Items[0x00].Items[0x00].Items;
        while(intNumber < interfaces.Length)
        {
            ItemValue intValue = interfaces[intNumber];
            // An interface without children counts as a port itself; one with children contributes
            // the children of its first child. For example, A with no Items and B whose
            // Items[0].Items is {P1, P2} give {A, P1, P2}.
            if(intValue.Items == null)
            {
                ports = ports.Concat(new ItemValue[] { intValue }).ToArray();
            }
            else
            {
                ports = ports.Concat(intValue.Items[0x00].Items).ToArray();
            }

            intNumber = intNumber + 0x01;
        }

        return ports;
    }

    public bool FindSelectedPort(string selectedPort, string selectedInterface)
    {
        // Matches selectedPort by exact name against the unflattened interface list, so a port
        // nested under an interface is not found.
        return Settings.Groups[0x00].Values[0x00].Items[0x00].Items[0x00].Items.Any(i => i.Name == selectedPort);
    }

    public ItemValue GetFirstConnectedInterface()
    {
        // Returns null when the first value has no items; otherwise its first item, which sits two
        // levels above the list GetConnectedPorts walks.
        if (!Settings.Groups[0x00].Values[0x00].Items.Any())
        {
            return null;
        }

        return Settings.Groups[0x00].Values[0x00].Items.First();
    }

    #endregion Key Functions
    #endregion Functions
}
