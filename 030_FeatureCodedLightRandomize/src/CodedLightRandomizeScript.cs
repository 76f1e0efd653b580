/*
 * Writes the coded light randomize on/off state into one memory bank of a network node. The base
 * class does not write directly: it queues a Write action tagged with the Enabled feature item.
 * The concrete class does the work when the action runs. It unlocks the bank, writes a single byte
 * at offset 0x08 and locks the bank again.
 */
using System.Collections.Generic;

using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

internal abstract class CodedLightRandomizeScriptBase : FeatureScript
{
    protected abstract void WriteRandomDataEnabled(bool enabled, NetworkNode node);

    protected CodedLightRandomizeScriptBase(ICommunicationManager commManager) : base(commManager)
    { }

    internal void RunEnabledState(bool enabled, NetworkNode node)
    {
        // The lambda captures enabled and node, so the values at queue time are written even if
        // the action runs later.
        this.QueueAction(() => this.WriteRandomDataEnabled(enabled, node), FeatureSet.CodedLightRandomize.Enabled, ReadWriteStatus.Write, node);
    }
}

internal class CodedLightRandomizeScript : CodedLightRandomizeScriptBase
{
    private const ushort MB_CODEDLIGHTRANDOMIZE = 0x6417;
    private const byte RANDOM_DATA_ADDRESS = 0x08;

    public CodedLightRandomizeScript(ICommunicationManager commManager) : base(commManager)
    { }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { MB_CODEDLIGHTRANDOMIZE };
    }

    protected override void WriteRandomDataEnabled(bool enabled, NetworkNode node)
    {
        // true is written as byte 1 and false as byte 0.
        byte codeLightIndication = (byte)(enabled ? 1 : 0);

        // The write happens between this unlock and the lock that follows it.
        this.UnlockMemoryBank(MB_CODEDLIGHTRANDOMIZE, node);
        this.WriteMemoryBank(MB_CODEDLIGHTRANDOMIZE, RANDOM_DATA_ADDRESS, new byte[] { codeLightIndication }, node);
        this.LockMemoryBank(MB_CODEDLIGHTRANDOMIZE, node);
    }
}
