/*
 * Reads a memory bank from a network node through the base class when the command runs, and
 * reports no memory banks as used.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;

internal class MemoryBankHandler : CommandHandlerBase
{
    public MemoryBankHandler(ICommunicationManager commManager) : base(commManager)
    {
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>();
    }

    protected override void __n5af0acca57065538ce20fc86(NetworkNode node)
    {
        // Operands 4, 5 and 0 are narrowed to ushort, byte and byte, and out-of-range values are
        // truncated rather than rejected.
        base.ReadMemoryBank((ushort)OperandReader.mx(4), (byte)OperandReader.mx(5), (byte)OperandReader.mx(0), new Action<CommunicationMessage>(this.dj), node);
    }
}
