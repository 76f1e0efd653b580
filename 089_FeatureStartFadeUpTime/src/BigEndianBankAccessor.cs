using System;

using CommLayer;
using NetworkLayout;
using Utility;



/// <summary>
/// Writes the start fade up time to its memory bank in big endian order.
/// </summary>
internal class BigEndianBankAccessor : SecondaryBankAccessor
{
    internal BigEndianBankAccessor(ICommunicationManager commManager) : base(commManager)
    {
        
    }

    /// <summary>
    /// Does the functionality required to set the value.
    /// </summary>

    protected override void ApplyValueToNode(Int32 value, NetworkNode node)
    {
        // This override writes the bank directly instead of sending the command entry used by the
        // base class.
        base.UnlockMemoryBank((ushort) ValueTable.kz(9), node);

        // The cast is unchecked, so values outside 0 to 65535 wrap instead of throwing.
        base.WriteMemoryBank((ushort) ValueTable.kz(9), (byte) ValueTable.kz(6), Conversion.ToBigEndianByteArray((UInt16) value), node);

        base.LockMemoryBank((ushort) ValueTable.kz(9), node);
    }
}
