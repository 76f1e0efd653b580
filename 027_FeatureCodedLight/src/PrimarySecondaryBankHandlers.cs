/*
 * Two handlers read and switch an LED feature on a network node through inherited bank-command
 * helpers. The primary handler reads status from one bank and switches the feature by writing a
 * command entry. The secondary handler derives from it and instead writes a state byte straight
 * into a memory bank, which it also reports as used. Both turn a reply byte into an on/off flag
 * for SetLedFeatureState, and all their addresses, lengths, masks and values come from
 * ConstantTable.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

class PrimaryBankHandler : BankCommandBase
{
    public PrimaryBankHandler(ICommunicationManager commManager) : base(commManager)
    {
    }

    /// <summary>
    /// Returns a new empty list, so this handler reports no memory banks as used.
    /// </summary>
    public override List<UInt16> UsedMemoryBanks() { return new List<UInt16>(); }
    protected override void ReadLEDStatus(NetworkNode node)
    {
        ReadMemoryBank((UInt16)ConstantTable.Get(4), (byte)ConstantTable.Get(5), (byte)ConstantTable.Get(0), new Action<CommunicationMessage>(SetLedFeatureState), node);
    }
    protected override void ApplyEnabledState(bool enabled, NetworkNode node)
    {
        var lampModeParam = (byte)(enabled ? ConstantTable.Get(0) : ConstantTable.Get(1));

        // The payload length and both slot positions come from ConstantTable: one slot takes the
        // lamp mode and the other a fixed table value.
        byte[] data = new byte[ConstantTable.Get(2)];
        data[ConstantTable.Get(1)] = lampModeParam;

        data[ConstantTable.Get(0)] = (byte)ConstantTable.Get(2);

        WriteCommandEntry((UInt16)ConstantTable.Get(6), (byte)ConstantTable.Get(0), data, node, ConstantTable.Get(0) != 0);
    }
    protected override void ProcessMessage(CommunicationMessage message)
    {
        // The feature counts as on when the masked byte is greater than the table threshold.
        var _isOn = (message.Data[ConstantTable.Get(1)] & ConstantTable.Get(3)) > ConstantTable.Get(1);
        SetLedFeatureState(_isOn);
    }
}

class SecondaryBankHandler : PrimaryBankHandler
{
    public SecondaryBankHandler(ICommunicationManager commManager) : base(commManager)
    {
    }
    public override List<UInt16> UsedMemoryBanks() { return new List<UInt16> { (UInt16)ConstantTable.Get(7) }; }

    protected override void ReadLEDStatus(NetworkNode node)
    {
        ReadMemoryBank((UInt16)ConstantTable.Get(7), (byte)ConstantTable.Get(8), (byte)ConstantTable.Get(0), new Action<CommunicationMessage>(SetLedFeatureState), node);
    }
    protected override void ApplyEnabledState(bool on, NetworkNode node)
    {
        byte state = (byte)(on ? ConstantTable.Get(0) : ConstantTable.Get(1));
        UInt16 bank = (UInt16)ConstantTable.Get(7);
        byte byteWriteStartAddress = (byte)ConstantTable.Get(8);
        byte[] data = new byte[ConstantTable.Get(0)];
        data[ConstantTable.Get(1)] = state;
        // The write sits between unlock and lock calls on the same bank, in that order.
        UnlockMemoryBank(bank, node);
        WriteMemoryBank(bank, byteWriteStartAddress, data, node);
        LockMemoryBank(bank, node);
    }

    protected override void ProcessMessage(CommunicationMessage message)
    {
        // Unlike the primary handler, no mask is applied: the byte must equal the table value
        // exactly.
        var _isOn = message.Data[ConstantTable.Get(1)] == ConstantTable.Get(0);
        SetLedFeatureState(_isOn);
    }
}
