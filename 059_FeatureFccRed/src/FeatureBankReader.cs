/*
 * Handles one memory bank for the FccRed feature: a read request for a node, a write of new
 * values, and storing the bytes of a reply as feature rows. Reads and writes go through the base
 * driver's calls and always use the same bank constant.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;

internal class FeatureBankReader : MemoryBankDriver
{
    public FeatureBankReader(ICommunicationManager commManager)
        : base(commManager)
    { }

    #region Public methods

    /// <summary>
    /// The only bank listed is the one every read and write below uses.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)MemoryLayoutConstants.md(13) };
    }

    #endregion

    #region Protected methods

    protected override void __n5af0acca57065538ce20fc86(NetworkNode node)
    {
        // Replies reach the callback passed here rather than coming back from this call.
        ReadMemoryBank((ushort)MemoryLayoutConstants.md(13), (byte)MemoryLayoutConstants.md(5), (byte)MemoryLayoutConstants.md(6), new Action<CommunicationMessage>(cv), node);
    }

    protected override void UpdateMemoryBank(byte[] values, NetworkNode node)
    {
        // The write is wrapped in unlock and lock calls, and it starts at the same offset constant
        // the read uses.
        UnlockMemoryBank((ushort)MemoryLayoutConstants.md(13), node);
        WriteMemoryBank((ushort)MemoryLayoutConstants.md(13), (byte)MemoryLayoutConstants.md(5), values, node);
        LockMemoryBank((ushort)MemoryLayoutConstants.md(13), node);
    }

    protected override void StoreFeatureRows(CommunicationMessage message)
    {
        // Each message adds one row to each of five features, taking each value from its own index
        // in message.Data.
        FeatureData[FeatureSet.FccRed.FRTExecutionState].Rows.Add(message.Data[MemoryLayoutConstants.md(0)]);
        FeatureData[FeatureSet.FccRed.FRTTestId].Rows.Add(message.Data[MemoryLayoutConstants.md(1)]);
        FeatureData[FeatureSet.FccRed.WirelessInterface].Rows.Add(message.Data[MemoryLayoutConstants.md(3)]);
        FeatureData[FeatureSet.FccRed.Channel].Rows.Add(message.Data[MemoryLayoutConstants.md(4)]);
        FeatureData[FeatureSet.FccRed.LightLevel].Rows.Add(message.Data[MemoryLayoutConstants.md(5)]);
    }
    #endregion
}
