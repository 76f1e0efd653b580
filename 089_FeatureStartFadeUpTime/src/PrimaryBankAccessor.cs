using System;
using System.Collections.Generic;

using CommLayer;
using CommLayerInterface;
using NetworkLayout;



/// <summary>
/// Reads and writes the start fade up time through its memory bank.
/// </summary>
internal class PrimaryBankAccessor : StartFadeUpTimeScript
{
    public PrimaryBankAccessor(ICommunicationManager commManager) : base(commManager)
    {
        
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort) ValueTable.kz(7) };
    }

    /// <summary>
    /// Does the functionality needed to get the value.
    /// </summary>

    protected override void ReadCurrentAstImpl(NetworkNode node)
    {
        base.ReadMemoryBank((ushort) ValueTable.kz(7), (byte) ValueTable.kz(8), (byte) ValueTable.kz(5),
            HandleMessage, node);
    }

    /// <summary>
    /// Does the functionality required to set the value.
    /// </summary>

    protected override void ApplyValueToNode(Int32 value, NetworkNode node)
    {
        // Convert.ToUInt16 throws OverflowException for values below zero or above 65535, so
        // out-of-range input fails before the bank is unlocked.
        byte[] dataValues = BitConverter.GetBytes(Convert.ToUInt16(value));
        // BitConverter uses machine byte order, so reversing it sends the most significant byte
        // first.
        Array.Reverse(dataValues);

        // The bank is unlocked before the write and locked again after it; moving or dropping
        // these calls changes how the write is wrapped.
        base.UnlockMemoryBank((ushort) ValueTable.kz(7), node);

        base.WriteMemoryBank((ushort) ValueTable.kz(7), (byte) ValueTable.kz(8), dataValues, node);

        base.LockMemoryBank((ushort) ValueTable.kz(7), node);
    }



    #region Response Management



    /// <summary>
    /// Handles responses come about as a result of a Get action.
    /// </summary>

    protected override void HandleMessage(CommunicationMessage message)
    {
        byte[] receivedBytes = message.Data;

        // The reply bytes are reversed in place, so message.Data is also changed for anyone else
        // holding it.
        Array.Reverse(receivedBytes);
        UInt16 value = BitConverter.ToUInt16(receivedBytes, ValueTable.kz(0));

        // The decoded value goes to the shared feature logic as an unsigned 16-bit number.
        base.AddValueRow(value);
    }



    #endregion // Response Management
}
