/*
 * Reads a node's coded-light enabled flag from one memory bank but sets it through a command
 * entry, and reports no memory banks as used. Replies reach ProcessMessage, which adds an enabled
 * row; LockableBankController overrides these members to use a single bank.
 */
using System.Collections.Generic;
using CommLayer;
using NetworkLayout;
using CommLayerInterface;
using DeviceLayerInterface;
using Utility;

internal class PassiveBankReader : CodedLightScriptBase
{
    public PassiveBankReader(ICommunicationManager commManager) : base(commManager){}

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>();
    }

    protected override void ReadCodedLightEnabledActionImplementation(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantTable.Get(4), (byte)ConstantTable.Get(5), (byte)ConstantTable.Get(0), ProcessMessage, node);
    }

    protected override void OnWriteEnabled(bool enabled, NetworkNode node)
    {
        byte accessCode = (byte)(enabled ? ConstantTable.Get(0) : ConstantTable.Get(1));

        byte[] dataToSend = new byte[ConstantTable.Get(2)];
        dataToSend[ConstantTable.Get(1)] = accessCode;
        // Slot Get(0) carries the buffer-length constant Get(2) itself, beside the access code in
        // slot Get(1).
        dataToSend[ConstantTable.Get(0)] = (byte)ConstantTable.Get(2);

        WriteCommandEntry((ushort)ConstantTable.Get(6), (byte)ConstantTable.Get(0), dataToSend, node, ConstantTable.Get(0) != 0);
    }

    protected override void ProcessMessage(CommunicationMessage message)
    {
        // Only the bits masked by Get(3) count; the flag is on when they exceed Get(1).
        bool on = ((message.Data[ConstantTable.Get(1)] & ConstantTable.Get(3)) > ConstantTable.Get(1));
        AddEnabledRow(on);
    }
}
