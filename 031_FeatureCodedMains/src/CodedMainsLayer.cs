/*
 * Reads and writes a network node's coded-mains settings, all held in the one memory bank given by
 * ParameterTable.nd(6), on top of MemoryBankLayerBase. Each Read* override passes a callback, and
 * that callback turns the reply's bytes into rows of FeatureData. Each Set* override unlocks the
 * bank, writes, and locks it again. The enabled and override flags are single bytes. The fade
 * times, fallback detection time, power-on level and thirteen scene levels are read back as one
 * block but written one byte at a time.
 */
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class CodedMainsLayer : MemoryBankLayerBase {
    public CodedMainsLayer(CommLayer.ICommunicationManager commManager) : base(commManager) {
    }
    /// <summary>
    /// Lists only the bank that every read and write in this class targets.
    /// </summary>
    public override List<ushort> UsedMemoryBanks() {
        return new List<ushort> { (ushort)ParameterTable.nd(6) };
    }
    protected override void ReadEnabledState(NetworkNode node) {
        ReadMemoryBank((ushort)ParameterTable.nd(6), (byte)ParameterTable.nd(5), (byte)ParameterTable.nd(1), OnEnabledRead, node);
    }
    /// <summary>
    /// The write sits between unlock and lock, so the bank is locked again once the byte is
    /// written.
    /// </summary>
    protected override void SetEnabled(bool enabled, NetworkNode node) {
        // This encoding must match OnEnabledRead, which reports true only for
        // ParameterTable.nd(1).
        var data = (byte)(enabled ? ParameterTable.nd(1) : ParameterTable.nd(0));
        UnlockMemoryBank((ushort)ParameterTable.nd(6), node);
        WriteMemoryBank((ushort)ParameterTable.nd(6), (byte)ParameterTable.nd(5), new byte[] { data }, node);
        LockMemoryBank((ushort)ParameterTable.nd(6), node);
    }
    protected override void ReadOverrideState(NetworkNode node) {
        ReadMemoryBank((ushort)ParameterTable.nd(6), (byte)ParameterTable.nd(7), (byte)ParameterTable.nd(1), OnOverrideRead, node);
    }
    /// <summary>
    /// The encoding is inverted compared with SetEnabled: being overridden writes
    /// ParameterTable.nd(0), and OnOverrideRead maps that same value back to true, so the two
    /// methods must change together.
    /// </summary>
    protected override void SetOverridden(bool isOverridden, NetworkNode node) {
        var data = (byte)(isOverridden ? ParameterTable.nd(0) : ParameterTable.nd(1));
        UnlockMemoryBank((ushort)ParameterTable.nd(6), node);
        WriteMemoryBank((ushort)ParameterTable.nd(6), (byte)ParameterTable.nd(7), new byte[] { data }, node);
        LockMemoryBank((ushort)ParameterTable.nd(6), node);
    }
    /// <summary>
    /// One read covers the whole settings block, from fade time through every scene, and
    /// OnFadeTimesRead splits it up.
    /// </summary>
    protected override void ReadFadeTimes(NetworkNode node) {
        ReadMemoryBank((ushort)ParameterTable.nd(6), (byte)ParameterTable.nd(8), (byte)ParameterTable.nd(9), OnFadeTimesRead, node);
    }
    /// <summary>
    /// One unlock and one lock wrap all seventeen writes, not one pair per byte. Every key must be
    /// present in values, or the Dictionary indexer throws KeyNotFoundException, and the remaining
    /// writes and the lock call are skipped.
    /// </summary>
    protected override void SetParameters(Dictionary<string, byte> values, NetworkNode node) {
        UnlockMemoryBank((ushort)ParameterTable.nd(6), node);
        WriteFadeTime(values[FeatureSet.CodedMains.FadeTime], node);
        WriteFastFadeTime(values[FeatureSet.CodedMains.FastFadeTime], node);
        WriteFallbackDetectionTime(values[FeatureSet.CodedMains.FallbackDetectionTime], node);
        WritePowerOnLevel(values[FeatureSet.CodedMains.PowerOnLevel], node);
        // Each scene's offset is given here, not worked out from its number. Each offset must stay
        // in step with the index OnFadeTimesRead reads that scene from.
        WriteScene(values[FeatureSet.CodedMains.Scene0], (byte)ParameterTable.nd(10), node);
        WriteScene(values[FeatureSet.CodedMains.Scene1], (byte)ParameterTable.nd(11), node);
        WriteScene(values[FeatureSet.CodedMains.Scene2], (byte)ParameterTable.nd(12), node);
        WriteScene(values[FeatureSet.CodedMains.Scene3], (byte)ParameterTable.nd(13), node);
        WriteScene(values[FeatureSet.CodedMains.Scene4], (byte)ParameterTable.nd(14), node);
        WriteScene(values[FeatureSet.CodedMains.Scene5], (byte)ParameterTable.nd(15), node);
        WriteScene(values[FeatureSet.CodedMains.Scene6], (byte)ParameterTable.nd(16), node);
        WriteScene(values[FeatureSet.CodedMains.Scene7], (byte)ParameterTable.nd(9), node);
        WriteScene(values[FeatureSet.CodedMains.Scene8], (byte)ParameterTable.nd(17), node);
        WriteScene(values[FeatureSet.CodedMains.Scene9], (byte)ParameterTable.nd(18), node);
        WriteScene(values[FeatureSet.CodedMains.Scene10], (byte)ParameterTable.nd(19), node);
        WriteScene(values[FeatureSet.CodedMains.Scene11], (byte)ParameterTable.nd(20), node);
        WriteScene(values[FeatureSet.CodedMains.Scene12], (byte)ParameterTable.nd(21), node);
        LockMemoryBank((ushort)ParameterTable.nd(6), node);
    }

    private void WriteFadeTime(byte fadeTime, NetworkNode node) {
        WriteMemoryBank((ushort)ParameterTable.nd(6), (byte)ParameterTable.nd(8), new byte[] { fadeTime }, node);
    }

    private void WriteFastFadeTime(byte fastFadeTime, NetworkNode node) {
        WriteMemoryBank((ushort)ParameterTable.nd(6), (byte)ParameterTable.nd(22), new byte[] { fastFadeTime }, node);
    }

    private void WriteFallbackDetectionTime(byte fallbackDetectionTime, NetworkNode node) {
        WriteMemoryBank((ushort)ParameterTable.nd(6), (byte)ParameterTable.nd(23), new byte[] { fallbackDetectionTime }, node);
    }

    private void WritePowerOnLevel(byte dimPercentage, NetworkNode node) {
        WriteMemoryBank((ushort)ParameterTable.nd(6), (byte)ParameterTable.nd(24), new byte[] { dimPercentage }, node);
    }

    /// <summary>
    /// Unlike the other writers, this one takes its offset from the caller, so one method serves
    /// all thirteen scenes.
    /// </summary>
    private void WriteScene(byte dimPercentage,byte address, NetworkNode node) {
        WriteMemoryBank((ushort)ParameterTable.nd(6),address, new byte[] { dimPercentage }, node);
    }
    /// <summary>
    /// Each reply adds a new row instead of replacing an earlier one. Only the byte at index
    /// ParameterTable.nd(0) is checked.
    /// </summary>
    private void OnEnabledRead(CommunicationMessage message) {
        FeatureData[FeatureSet.CodedMains.Enabled].Rows.Add(message.Data[ParameterTable.nd(0)] == ParameterTable.nd(1));
    }

    /// <summary>
    /// Reports true when the stored byte equals ParameterTable.nd(0), the value SetOverridden
    /// writes for an overridden node.
    /// </summary>
    private void OnOverrideRead(CommunicationMessage message) {
        FeatureData[FeatureSet.CodedMains.Override].Rows.Add(message.Data[ParameterTable.nd(0)] == ParameterTable.nd(0));
    }

    /// <summary>
    /// The indices here count from the start of the block that ReadFadeTimes requested, not from
    /// the bank's own offsets that the writers use. So a setting's read index and its write offset
    /// differ whenever the block starts past zero. Each reply adds one row to each of the seventeen
    /// tables.
    /// </summary>
    private void OnFadeTimesRead(CommunicationMessage message) {
        FeatureData[FeatureSet.CodedMains.FadeTime].Rows.Add(message.Data[ParameterTable.nd(0)]);
        FeatureData[FeatureSet.CodedMains.FastFadeTime].Rows.Add(message.Data[ParameterTable.nd(1)]);
        FeatureData[FeatureSet.CodedMains.FallbackDetectionTime].Rows.Add(message.Data[ParameterTable.nd(4)]);
        FeatureData[FeatureSet.CodedMains.PowerOnLevel].Rows.Add(message.Data[ParameterTable.nd(25)]);
        FeatureData[FeatureSet.CodedMains.Scene0].Rows.Add(message.Data[ParameterTable.nd(5)]);
        FeatureData[FeatureSet.CodedMains.Scene1].Rows.Add(message.Data[ParameterTable.nd(7)]);
        FeatureData[FeatureSet.CodedMains.Scene2].Rows.Add(message.Data[ParameterTable.nd(8)]);
        FeatureData[FeatureSet.CodedMains.Scene3].Rows.Add(message.Data[ParameterTable.nd(22)]);
        FeatureData[FeatureSet.CodedMains.Scene4].Rows.Add(message.Data[ParameterTable.nd(23)]);
        FeatureData[FeatureSet.CodedMains.Scene5].Rows.Add(message.Data[ParameterTable.nd(24)]);
        FeatureData[FeatureSet.CodedMains.Scene6].Rows.Add(message.Data[ParameterTable.nd(10)]);
        FeatureData[FeatureSet.CodedMains.Scene7].Rows.Add(message.Data[ParameterTable.nd(11)]);
        FeatureData[FeatureSet.CodedMains.Scene8].Rows.Add(message.Data[ParameterTable.nd(12)]);
        FeatureData[FeatureSet.CodedMains.Scene9].Rows.Add(message.Data[ParameterTable.nd(13)]);
        FeatureData[FeatureSet.CodedMains.Scene10].Rows.Add(message.Data[ParameterTable.nd(14)]);
        FeatureData[FeatureSet.CodedMains.Scene11].Rows.Add(message.Data[ParameterTable.nd(15)]);
        FeatureData[FeatureSet.CodedMains.Scene12].Rows.Add(message.Data[ParameterTable.nd(16)]);
    }
}
