/*
 * Reads and writes the coded-mains settings of a network node through one memory bank, and turns
 * the device's replies into rows of FeatureData. Each read passes a bank, an address, a length and
 * a callback to ReadMemoryBank, and EnabledReceived, OverrideReceived or ValuesReceived decodes
 * message.Data when the reply arrives. Each write follows an unlock, write, lock order on that
 * bank, and WriteValues wraps all its per-setting helpers in a single unlock and lock pair. The
 * enabled and override flags are single bytes with opposite encodings, and each reader decodes
 * with the same mapping its writer uses.
 */
using System.Collections.Generic;
using System.Linq;
using CommLayer;
using NetworkLayout;
using Utility;
using CommLayerInterface;

/// <summary>
/// Fixes the bank, the addresses and the byte encodings; the memory bank calls and FeatureData are
/// inherited from CodedMainsFeatureScript.
/// </summary>
internal class CodedMainsDevice : CodedMainsFeatureScript
{
    /// <summary>
    /// Creates an instance of Coded Mains communication
    /// </summary>
    /// <param name="commManager">Communication manager</param>
    public CodedMainsDevice(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    /// <summary>
    /// Every read, write, unlock and lock in this class passes this same bank expression, so the
    /// one-element list covers all the memory the class touches.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)ChangeDetector.nd(6) };
    }
    #region set/get functions
    /// <summary>
    /// Uses the same bank and address that WriteEnabledState writes, so reading after a write
    /// returns the stored flag, decoded by EnabledReceived.
    /// </summary>
    protected override void ReadEnabledState(NetworkNode node)
    {
        ReadMemoryBank((ushort)ChangeDetector.nd(6), (byte)ChangeDetector.nd(5), (byte)ChangeDetector.nd(1), EnabledReceived, node);
    }

    /// <summary>
    /// Sets controller enabled state
    /// </summary>
    /// <param name="enabled">Enabled state</param>
    protected override void WriteEnabledState(bool enabled, NetworkNode node)
    {
        // True becomes nd(1) and false becomes nd(0), which is the mapping EnabledReceived decodes
        // and the opposite of the override flag.
        byte value = (byte)(enabled ? ChangeDetector.nd(1) : ChangeDetector.nd(0));
        // The bank is unlocked before the write and locked after it, the same bracket WriteValues
        // keeps around its writes.
        UnlockMemoryBank((ushort)ChangeDetector.nd(6), node);
        // The buffer is built as in the helpers below, with the flag placed at the index the
        // callbacks read from.
        byte[] data = new byte[ChangeDetector.nd(1)];
        data[ChangeDetector.nd(0)] = value;
        WriteMemoryBank((ushort)ChangeDetector.nd(6), (byte)ChangeDetector.nd(5), data, node);
        LockMemoryBank((ushort)ChangeDetector.nd(6), node);
    }

    /// <summary>
    /// Same address as WriteOverrideState, with the reply handled by OverrideReceived.
    /// </summary>
    protected override void ReadOverrideState(NetworkNode node)
    {
        ReadMemoryBank((ushort)ChangeDetector.nd(6), (byte)ChangeDetector.nd(7), (byte)ChangeDetector.nd(1), OverrideReceived, node);
    }

    /// <summary>
    /// Sets controller override state
    /// </summary>
    /// <param name="isOverridden">Override state</param>
    protected override void WriteOverrideState(bool isOverridden, NetworkNode node)
    {
        bool on = isOverridden;
        // The override flag uses the inverse encoding of the enabled flag, so true becomes nd(0)
        // and false becomes nd(1); OverrideReceived reads nd(0) back as true, so a write followed
        // by a read returns the same flag.
        byte value = (byte)(on ? ChangeDetector.nd(0) : ChangeDetector.nd(1));
        UnlockMemoryBank((ushort)ChangeDetector.nd(6), node);
        byte[] data = new byte[ChangeDetector.nd(1)];
        data[ChangeDetector.nd(0)] = value;
        WriteMemoryBank((ushort)ChangeDetector.nd(6), (byte)ChangeDetector.nd(7), data, node);
        LockMemoryBank((ushort)ChangeDetector.nd(6), node);
    }

    /// <summary>
    /// One request reads a block starting at the fade time address that WriteFadeTime uses, and
    /// ValuesReceived splits the reply by index.
    /// </summary>
    protected override void ReadValues(NetworkNode node)
    {
        ReadMemoryBank((ushort)ChangeDetector.nd(6),
            (byte)ChangeDetector.nd(8),
            (byte)ChangeDetector.nd(9),
            ValuesReceived,
            node);
    }

    /// <summary>
    /// Writes all the values to the appliance.
    /// The memory bank is unlocked before and locked after writing.
    /// </summary>
    /// <param name="values">Values that have to be written to the appliance</param>
    protected override void WriteValues(Dictionary<string, byte> values, NetworkNode node)
    {
        // One unlock covers all seventeen writes below and one lock follows them, because the
        // helpers never unlock or lock the bank on their own.
        UnlockMemoryBank((ushort)ChangeDetector.nd(6), node);
        // Each key is read with the Dictionary indexer, so a missing key throws
        // KeyNotFoundException; writes already issued stay in effect and the remaining ones are
        // not made.
        WriteFadeTime(values[FeatureSet.CodedMains.FadeTime], node);
        WriteFastFadeTime(values[FeatureSet.CodedMains.FastFadeTime], node);
        WriteFallbackDetectionTime(values[FeatureSet.CodedMains.FallbackDetectionTime], node);
        WritePowerOnLevel(values[FeatureSet.CodedMains.PowerOnLevel], node);
        // Each scene's address is passed in by this caller, so WriteDimPercentage needs no
        // per-scene knowledge.
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene0], (byte)ChangeDetector.nd(10), node);
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene1], (byte)ChangeDetector.nd(11), node);
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene2], (byte)ChangeDetector.nd(12), node);
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene3], (byte)ChangeDetector.nd(13), node);
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene4], (byte)ChangeDetector.nd(14), node);
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene5], (byte)ChangeDetector.nd(15), node);
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene6], (byte)ChangeDetector.nd(16), node);
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene7], (byte)ChangeDetector.nd(9), node);
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene8], (byte)ChangeDetector.nd(17), node);
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene9], (byte)ChangeDetector.nd(18), node);
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene10], (byte)ChangeDetector.nd(19), node);
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene11], (byte)ChangeDetector.nd(20), node);
        WriteDimPercentage(values[FeatureSet.CodedMains.Scene12], (byte)ChangeDetector.nd(21), node);
        LockMemoryBank((ushort)ChangeDetector.nd(6), node);
    }

    /// <summary>
    /// Sets the fade time
    /// </summary>
    /// <param name="fadeTime">fade time</param>
    private void WriteFadeTime(byte fadeTime, NetworkNode node)
    {
        // Only writes, relying on WriteValues having unlocked the bank; its address is also the
        // start address of the block ReadValues reads.
        int bank = ChangeDetector.nd(6);
        int address = ChangeDetector.nd(8);
        byte[] data = new byte[ChangeDetector.nd(1)];
        data[ChangeDetector.nd(0)] = fadeTime;
        WriteMemoryBank((ushort)bank, (byte)address, data, node);
    }

    /// <summary>
    /// Sets the fast fade time
    /// </summary>
    /// <param name="fastFadeTime">fast fade time</param>
    private void WriteFastFadeTime(byte fastFadeTime, NetworkNode node)
    {
        // Same pattern as WriteFadeTime at its own address, again without unlocking or locking.
        int bank = ChangeDetector.nd(6);
        int address = ChangeDetector.nd(22);
        byte[] data = new byte[ChangeDetector.nd(1)];
        data[ChangeDetector.nd(0)] = fastFadeTime;
        WriteMemoryBank((ushort)bank, (byte)address, data, node);
    }

    /// <summary>
    /// Sets the fallback detection time
    /// </summary>
    /// <param name="fallbackDetectionTime">fallback detection time</param>
    private void WriteFallbackDetectionTime(byte fallbackDetectionTime, NetworkNode node)
    {
        int bank = ChangeDetector.nd(6);
        int address = ChangeDetector.nd(23);
        byte[] data = new byte[ChangeDetector.nd(1)];
        data[ChangeDetector.nd(0)] = fallbackDetectionTime;
        WriteMemoryBank((ushort)bank, (byte)address, data, node);
    }

    /// <summary>
    /// Sets the power on level
    /// </summary>
    /// <param name="dimPercentage">power on dim percentage</param>
    private void WritePowerOnLevel(byte dimPercentage, NetworkNode node)
    {
        // The level is stored as given, with no range check on the byte.
        int bank = ChangeDetector.nd(6);
        int address = ChangeDetector.nd(24);
        byte[] data = new byte[ChangeDetector.nd(1)];
        data[ChangeDetector.nd(0)] = dimPercentage;
        WriteMemoryBank((ushort)bank, (byte)address, data, node);
    }

    /// <summary>
    /// Sets the dim percentage of a scene
    /// </summary>
    /// <param name="dimPercentage">dim percentage</param>
    /// <param name="address">address that has to be set</param>
    private void WriteDimPercentage(byte dimPercentage, byte address, NetworkNode node)
    {
        // The bank is fixed here and the address comes from the caller, so this one helper serves
        // all thirteen scenes.
        int bank = ChangeDetector.nd(6);
        byte[] data = new byte[ChangeDetector.nd(1)];
        data[ChangeDetector.nd(0)] = dimPercentage;
        WriteMemoryBank((ushort)bank, address, data, node);
    }

    #endregion set/get functions

    #region Received responses
    /// <summary>
    /// Callback method for the enabled state received from the device
    /// </summary>
    /// <param name="message">received message</param>
    private void EnabledReceived(CommunicationMessage message)
    {
        // Each reply adds a new row instead of replacing a value; only a first byte equal to nd(1)
        // yields true, so any other byte, not just nd(0), reads as disabled.
        FeatureData[FeatureSet.CodedMains.Enabled].Rows.Add(message.Data[ChangeDetector.nd(0)] == ChangeDetector.nd(1));
    }

    /// <summary>
    /// Callback method for the override state received from the device
    /// </summary>
    /// <param name="message">received message</param>
    private void OverrideReceived(CommunicationMessage message)
    {
        // Mirrors EnabledReceived with the inverse mapping: only a first byte equal to nd(0)
        // yields true, and any other byte yields false.
        FeatureData[FeatureSet.CodedMains.Override].Rows.Add(message.Data[ChangeDetector.nd(0)] == ChangeDetector.nd(0));
    }

    /// <summary>
    /// Parses all the values received from the device
    /// </summary>
    /// <param name="message">Received message</param>
    private void ValuesReceived(CommunicationMessage message)
    {
        // All seventeen values come from one ReadValues reply, each from a fixed index into
        // message.Data; a reply shorter than the highest index throws during indexing, after the
        // rows before it have already been added.
        FeatureData[FeatureSet.CodedMains.FadeTime].Rows.Add(message.Data[ChangeDetector.nd(0)]);
        FeatureData[FeatureSet.CodedMains.FastFadeTime].Rows.Add(message.Data[ChangeDetector.nd(1)]);
        FeatureData[FeatureSet.CodedMains.FallbackDetectionTime].Rows.Add(message.Data[ChangeDetector.nd(4)]);
        FeatureData[FeatureSet.CodedMains.PowerOnLevel].Rows.Add(message.Data[ChangeDetector.nd(25)]);
        // These expressions index the reply buffer rather than naming bank addresses, so they need
        // not match the address expressions passed to WriteDimPercentage in WriteValues.
        FeatureData[FeatureSet.CodedMains.Scene0].Rows.Add(message.Data[ChangeDetector.nd(5)]);
        FeatureData[FeatureSet.CodedMains.Scene1].Rows.Add(message.Data[ChangeDetector.nd(7)]);
        FeatureData[FeatureSet.CodedMains.Scene2].Rows.Add(message.Data[ChangeDetector.nd(8)]);
        FeatureData[FeatureSet.CodedMains.Scene3].Rows.Add(message.Data[ChangeDetector.nd(22)]);
        FeatureData[FeatureSet.CodedMains.Scene4].Rows.Add(message.Data[ChangeDetector.nd(23)]);
        FeatureData[FeatureSet.CodedMains.Scene5].Rows.Add(message.Data[ChangeDetector.nd(24)]);
        FeatureData[FeatureSet.CodedMains.Scene6].Rows.Add(message.Data[ChangeDetector.nd(10)]);
        FeatureData[FeatureSet.CodedMains.Scene7].Rows.Add(message.Data[ChangeDetector.nd(11)]);
        FeatureData[FeatureSet.CodedMains.Scene8].Rows.Add(message.Data[ChangeDetector.nd(12)]);
        FeatureData[FeatureSet.CodedMains.Scene9].Rows.Add(message.Data[ChangeDetector.nd(13)]);
        FeatureData[FeatureSet.CodedMains.Scene10].Rows.Add(message.Data[ChangeDetector.nd(14)]);
        FeatureData[FeatureSet.CodedMains.Scene11].Rows.Add(message.Data[ChangeDetector.nd(15)]);
        FeatureData[FeatureSet.CodedMains.Scene12].Rows.Add(message.Data[ChangeDetector.nd(16)]);
    }

    #endregion Received responses
}
