/*
 * Reads and writes a power supply's enabled flag held in one memory bank of a network node.
 * Reading requests the bank, and the reply reaches ProcessMessage, which checks one data byte and
 * appends an enabled row. Writing unlocks the bank, writes the state byte at the same offset and
 * then locks the bank again.
 */
using System.Collections.Generic;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using NetworkLayout;

internal class MemoryBankAccessor : DaliPowerSupplyScriptBase
{
    private readonly CommunicationInterfaceProxy _commInterfaceProxy;

    public MemoryBankAccessor(ICommunicationManager commManager) : base(commManager)
    {
        _commInterfaceProxy = new CommunicationInterfaceProxy(commManager);
    }

    public override List<ushort> UsedMemoryBanks()
    {
        // The one bank listed here is the same lookup value that the read and write paths below
        // use.
        return new List<ushort>
        {
            (ushort)ValueLookup.kp(4)
        };
    }

    protected override void ReadEnabledFromNode(NetworkNode node)
    {
        ReadMemoryBank((ushort)ValueLookup.kp(4),
            (byte)ValueLookup.kp(3),
            (byte)ValueLookup.kp(0),
            ProcessMessage,
            node);
    }

    protected override void ProcessMessage(CommunicationMessage message)
    {
        var psu_Is_enabled = message.Data[ValueLookup.kp(1)];
        // This compares against the lookup value that WriteEnabledToNode writes for enabled, so a
        // written state reads back unchanged.
        AppendEnabledRow(psu_Is_enabled == ValueLookup.kp(0));
    }

    protected override void WriteEnabledToNode(bool enabled, NetworkNode node)
    {
        if (!enabled)
        {
            _commInterfaceProxy.EnablePowerSupply(node);
        }

        int state = enabled ? ValueLookup.kp(0) : ValueLookup.kp(1);

        // The write sits between unlocking and locking, so the bank is locked again afterwards.
        UnlockMemoryBank((ushort)ValueLookup.kp(4), node);

        int metadataMemoryBank = ValueLookup.kp(4);
        int stateOffset = ValueLookup.kp(3);
        byte[] array = new byte[ValueLookup.kp(0)];
        array[ValueLookup.kp(1)] = (byte)state;
        WriteMemoryBank((ushort)metadataMemoryBank, (byte)stateOffset, array, node);

        LockMemoryBank((ushort)ValueLookup.kp(4), node);
    }
}
