/*
 * Device access for the feature: the control-output byte sits at offset 0x04 of memory bank
 * 0x9F00. A read appends the first received byte as a new ControlOutput row. A write unlocks the
 * bank, writes one byte and locks the bank again.
 */
using System.Collections.Generic;

using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

internal class CodedMainsReceiverScript : CodedMainsReceiverScriptBase
{
    private const ushort FEATURE_MB      = 0x9F00;
    private const byte   CONTROL_OUTPUT  = 0x04;

    public CodedMainsReceiverScript(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { FEATURE_MB };
    }

    protected override void ReadControlOutput(NetworkNode node)
    {
        // Requests a length of 0x01 starting at CONTROL_OUTPUT. The callback stores only
        // message.Data[0].
        ReadMemoryBank(FEATURE_MB, CONTROL_OUTPUT, 0x01, delegate (CommunicationMessage message)
        {
            FeatureData[FeatureSet.CodedMainsReceiver.ControlOutput].Rows.Add(message.Data[0]);
        }, node);
    }

    protected override void OnWriteNode(byte data, NetworkNode node)
    {
        // The bank is unlocked before the write and locked again after it, so it is left locked
        // once the write is done.
        UnlockMemoryBank(FEATURE_MB, node);

        WriteMemoryBank(FEATURE_MB, CONTROL_OUTPUT, new byte[] { data }, node);

        LockMemoryBank(FEATURE_MB, node);
    }
}
