using System;
using System.Collections.Generic;

using CommLayer;
using CommLayerInterface;
using NetworkLayout;



/// <summary>
/// Reads the start fade up time from its memory bank and writes it as a command entry.
/// </summary>
internal class SecondaryBankAccessor : StartFadeUpTimeScript
{
    public SecondaryBankAccessor(ICommunicationManager commManager) : base(commManager)
    {
        
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort) ValueTable.kz(9) };
    }

    /// <summary>
    /// Does the functionality needed to get the value.
    /// </summary>

    protected override void ReadCurrentAstImpl(NetworkNode node)
    {
        // Reads come from the memory bank, but ApplyValueToNode writes through a command entry
        // instead.
        base.ReadMemoryBank((ushort) ValueTable.kz(9), (byte) ValueTable.kz(6), (byte) ValueTable.kz(5),
            HandleMessage, node);
    }

    /// <summary>
    /// Does the functionality required to set the value.
    /// </summary>

    protected override void ApplyValueToNode(Int32 value, NetworkNode node)
    {
        // Convert.ToUInt16 throws OverflowException for values outside 0 to 65535.
        byte[] dataValues = BitConverter.GetBytes(Convert.ToUInt16(value));
        Array.Reverse(dataValues);

        // Only two positions of the command buffer take value bytes; any other positions keep
        // their default zero.
        byte[] commandData = new byte[ValueTable.kz(10)];
        commandData[ValueTable.kz(0)] = dataValues[ValueTable.kz(0)];
        commandData[ValueTable.kz(2)] = dataValues[ValueTable.kz(2)];

        base.WriteCommandEntry((ushort) ValueTable.kz(11), (byte) ValueTable.kz(12), commandData, node, ValueTable.kz(2) != 0);
    }



    #region Response Management



    /// <summary>
    /// Handles responses come about as a result of a Get action.
    /// </summary>

    protected override void HandleMessage(CommunicationMessage message)
    {
        byte[] receivedBytes = message.Data;

        // Reversing works on message.Data itself, so the caller's buffer is left reversed.
        Array.Reverse(receivedBytes);
        UInt16 value = BitConverter.ToUInt16(receivedBytes, ValueTable.kz(0));

        base.AddValueRow(value);
    }



    #endregion // Response Management
}
