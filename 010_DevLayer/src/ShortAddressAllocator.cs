/*
 * Programs a new short address into a network node with two writes, DTR1 carrying the encoded
 * address and then ProgramShortAdd, both answered through one handler. When both answers have
 * removed their pending entries, the node's address is updated and AddressSetEvent is raised. The
 * node and target address sit in fields, so each SetAddress call replaces those of an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;

internal class ShortAddressAllocator
{
    private readonly ICommunicationManager _commManager;
    private readonly List<int> _messageQueue;
    private byte _newShortAddress;
    private NetworkNode _node;

    internal ShortAddressAllocator(ICommunicationManager commManager)
    {
        _commManager = commManager;
        _messageQueue = new List<int>();
    }

    internal event EventHandler<AddressSetEventArgs> AddressSetEvent;

    internal void SetAddress(NetworkNode node, byte newShortAddress)
    {
        _node = node;
        _newShortAddress = newShortAddress;
        // Shifts the address left one bit and sets the low bit; for example 5 becomes 11 (0x0B).
        var deviceAddress = (byte)(newShortAddress << 1 | 1);
        // The queue is filled before either write is sent, so an early answer finds its entry.
        _messageQueue.Clear();
        _messageQueue.Add(AddressingConstants.DTR1);
        _messageQueue.Add(AddressingConstants.ProgramShortAdd);

        _commManager.CmdWrite(node, new[] { AddressingConstants.DTR1 }, new[] { deviceAddress }, ProgramShortAddressHandler, null);
        _commManager.CmdWrite(node, new[] { AddressingConstants.ProgramShortAdd }, new byte[1], ProgramShortAddressHandler, null);
    }

    private void ProgramShortAddressHandler(CommunicationMessage message)
    {
        // An answer whose command is not pending does nothing. The node's address is changed and
        // the event raised only once both commands are answered.
        // The two answers can arrive on different threads at once.
        lock (_messageQueue)
        {
            var removed = _messageQueue.Remove(message.Cmd[0]);
            if (_messageQueue.Any())
                return;
        }
        ((DaliAddress)_node.Address).Address = _newShortAddress;
        RaiseAddressSet(_node);
    }

    private void RaiseAddressSet(NetworkNode node)
    {
        AddressSetEvent?.Invoke(this, new AddressSetEventArgs { NetworkNode = node });
    }
}
