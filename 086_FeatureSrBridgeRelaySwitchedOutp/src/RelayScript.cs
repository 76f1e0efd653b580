/*
 * Maps the relay behavior onto one byte at offset 0x04 of memory bank 0x9C00 on a network node.
 */
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class RelayScript : RelayScriptBase
{
    public RelayScript(ICommunicationManager commManager) 
        : base(commManager)
    {

    }
    private const ushort FEATURE_MB = 0x9C00;
    private const byte ENABLED_ADDR = 0x04;

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { FEATURE_MB };
    }

    protected override void ReadRelayBehavior(NetworkNode node)
    {
        // Reads one byte, and the callback appends Data[0] as a new row, which the data handler
        // then takes from row 0.
        ReadMemoryBank(FEATURE_MB, ENABLED_ADDR, 0x01, message => FeatureData[FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior].Rows.Add(message.Data[0x00]), node);
    }

    protected override void WriteRelayBehavior(byte[] relayBehavior, NetworkNode node)
    {
        // The write is bracketed by unlocking and then relocking the same bank, in that order.
        UnlockMemoryBank(FEATURE_MB, node);
        WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, relayBehavior, node);
        LockMemoryBank(FEATURE_MB, node);
    }
}
