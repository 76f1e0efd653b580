/*
 * Reads and writes a node's coded-light enabled flag in a single memory bank, the one
 * UsedMemoryBanks reports. Reads pass the reply to ProcessMessage, which adds a row.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using System.Collections.Generic;
using Utility;

internal class LockableBankController : PassiveBankReader
{
    public LockableBankController(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)ConstantTable.Get(7) };
    }

    protected override void ReadCodedLightEnabledActionImplementation(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantTable.Get(7), (byte)ConstantTable.Get(8), (byte)ConstantTable.Get(0), ProcessMessage, node);
    }

    protected override void OnWriteEnabled(bool enabled, NetworkNode node)
    {
        byte accessCode = (byte)(enabled ? ConstantTable.Get(0) : ConstantTable.Get(1));

        // The write below is bracketed by an unlock and a lock of that same bank.
        UnlockMemoryBank((ushort)ConstantTable.Get(7), node);

        byte[] array = new byte[ConstantTable.Get(0)];
        array[ConstantTable.Get(1)] = accessCode;
        WriteMemoryBank((ushort)ConstantTable.Get(7), (byte)ConstantTable.Get(8), array, node);

        LockMemoryBank((ushort)ConstantTable.Get(7), node);
    }

    protected override void ProcessMessage(CommunicationMessage message)
    {
        // Checks the same slot and value that OnWriteEnabled stores when enabling, so a flag
        // written here reads back unchanged.
        bool enabled = message.Data[ConstantTable.Get(1)] == ConstantTable.Get(0);
        AddEnabledRow(enabled);
    }
}
