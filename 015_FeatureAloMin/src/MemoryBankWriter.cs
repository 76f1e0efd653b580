/*
 * Specializes the memory-bank access base for a single bank, selected by ConstantProvider.kx(5) in
 * every call. Reads of the localization value go through the base read, and received messages feed
 * the same callback. Writes unlock the bank, write one buffer, then lock it again.
 */
using System.Collections.Generic;

using CommLayerInterface;
using CommLayer;

using DeviceLayerInterface;

using NetworkLayout;

using Utility;

internal class MemoryBankWriter : MemoryBankAccessBase
{

    public MemoryBankWriter(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>{(ushort)ConstantProvider.kx(5)};
    }
    
    // Overridden Communication methods
    override protected void ReadLocalizationValue(NetworkNode node)
    {
        base.ReadMemoryBank((ushort)ConstantProvider.kx(5), (byte)ConstantProvider.kx(4), (byte)ConstantProvider.kx(0)
                            , MemBankLocalizationReadCallback, node);
    }

    override protected void OnMessageReceived(CommunicationMessage message)
    {
        // The byte at index kx(1) of the message data is passed as the localization value.
        byte LocalizationToFill = message.Data[ConstantProvider.kx(1)];
        MemBankLocalizationReadCallback((int)LocalizationToFill);
    }
    
    override protected void WriteValueToBank(int value, NetworkNode node)
    {
        // The bank is unlocked before the write and locked again after it.
        base.UnlockMemoryBank((ushort)ConstantProvider.kx(5), node);
        int idBank = ConstantProvider.kx(5);
        int idAddress = ConstantProvider.kx(4);
        byte[] entries = new byte[ConstantProvider.kx(0)];
        // Only this entry carries the value, cast to byte so only its low 8 bits survive; other
        // entries stay zero.
        entries[ConstantProvider.kx(1)] = (byte)value;
        base.WriteMemoryBank((ushort)idBank, (byte)idAddress, entries, node);
        base.LockMemoryBank((ushort)ConstantProvider.kx(5), node);
    }
}
