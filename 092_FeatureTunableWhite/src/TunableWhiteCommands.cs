/*
 * Reads and writes a tunable white feature's settings held in device memory banks, and unpacks the
 * replies into the shared FeatureData tables keyed by Utility.FeatureSet.TunableWhite entries.
 * Each entry point prepares its tables and queues a deferred read through QueueAction. Each read
 * names a callback that later receives the reply as a CommunicationMessage and fills the tables.
 * ConfigureNode leads to ProcessMessage, which decodes a block of calibration and duty cycle
 * values. ReadConfiguration and ClearConfiguration lead to single-byte reads that end in
 * FlexTuneProperties rows. Writes go through an unlock, write and lock sequence on the same bank
 * and offset that the matching read uses.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using NetworkLayout;

/// <summary>
/// A tunable white feature.
/// </summary>
internal class TunableWhiteCommands : TunableWhiteController
{
    /// <summary>
    /// Constructs a new instance of the TunableWhiteCommands class.
    /// </summary>
    /// <param name="commManager">The communication manager to use for sending and receiving messages.</param>
    public TunableWhiteCommands(ICommunicationManager commManager) : base(commManager)
    {
    }

    /// <summary>
    /// Wraps the shared conversion so that every two-byte field below is decoded the same way.
    /// Callers always pass a new two-element array built from reply bytes, and the byte order is
    /// whatever Utility.Conversion.ToUShort applies.
    /// </summary>
    private static ushort ToUShort(byte[] bytes) => Utility.Conversion.ToUShort(bytes);

    /// <summary>
    /// Signed counterpart of ToUShort, used only for the TC offset so that a value below zero
    /// survives decoding.
    /// </summary>
    private static short ToShort(byte[] bytes) => Utility.Conversion.ToShort(bytes);

    /// <summary>
    /// Reports the two banks that WriteValues and WriteTcOffset unlock, write and lock.
    /// </summary>
    public override List<UInt16> UsedMemoryBanks()
    {
        return new List<UInt16>() { (UInt16)CalibrationConstants.qu(110), (UInt16)CalibrationConstants.qu(111) };
    }

    internal override void ConfigureNode(NetworkNode node)
    {
        // ProcessMessage only adds rows to these tables, so emptying them before the read is
        // queued keeps earlier replies from mixing with the new one.
        FeatureData[Utility.FeatureSet.TunableWhite.ConfigurationMethod].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.CoolX].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.CoolY].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.TcPhysicalCoolest].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.CoolRatedLm].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.CoolRatedCurrent].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.WarmX].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.WarmY].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.TcPhysicalWarmest].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.WarmRatedLm].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.WarmRatedCurrent].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.LightOutputOverTc].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.PowerOnTc].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.CoolAOC].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.WarmAOC].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.DutyCycles].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.TcCoolest].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.TcWarmest].Clear();
        FeatureData[Utility.FeatureSet.TunableWhite.SystemFailureTc].Clear();

        // The lambda defers the read until the queue runs it. The reply is handled later by
        // ProcessMessage, so the tables are filled only after that callback runs, not when this
        // method returns.
        QueueAction(() => { ReadFlexTuneProperties(node); }, Utility.FeatureSet.TunableWhite.Values, (ReadWriteStatus)CalibrationConstants.qu(3), node);
    }

    internal override void ReadConfiguration(NetworkNode node)
    {
        // Both callback paths of this read end in exactly one Add to FlexTuneProperties, so
        // clearing first leaves only the row from this read.
        FeatureData[Utility.FeatureSet.TunableWhite.FlexTuneProperties].Clear();

        // The queued method only starts a one-byte read of the properties bank;
        // the result arrives later in ProcessResponseMessage.
        QueueAction(() => { ReadSystemFailurePageStart(node); }, Utility.FeatureSet.TunableWhite.FlexTuneProperties, (ReadWriteStatus)CalibrationConstants.qu(3), node);
    }

    internal override void ClearConfiguration(NetworkNode node)
    {
        // Queues the read at offset qu(17) directly, skipping the page-start check that
        // ReadConfiguration makes first. FlexTuneProperties is not cleared here, so the new byte
        // is added after any rows already present.
        QueueAction(() => { ReadSystemFailure(node); }, Utility.FeatureSet.TunableWhite.FlexTuneProperties, (ReadWriteStatus)CalibrationConstants.qu(3), node);
    }

    protected override void ReadSystemFailurePageStart(NetworkNode node)
    {
        // Reads one byte at offset 0 of bank qu(112). ProcessResponseMessage compares that byte
        // with qu(17) to decide whether a second read is made.
        ReadMemoryBank((UInt16)CalibrationConstants.qu(112), 0, 1, ProcessResponseMessage, node);
    }

    protected override void ReadSystemFailure(NetworkNode node)
    {
        // Uses the same bank, offset and callback as the first branch of ProcessResponseMessage,
        // so both routes hand ProcessErrorMessage the same byte.
        ReadMemoryBank((UInt16)CalibrationConstants.qu(112), (byte)CalibrationConstants.qu(17), 1, ProcessErrorMessage, node);
    }

    protected override void ReadFlexTuneProperties(NetworkNode node)
    {
        // Reads from bank qu(110) starting at offset qu(12), the same bank and offset that
        // WriteValues writes. A read made after a write therefore returns the written block,
        // decoded by ProcessMessage.
        ReadMemoryBank((UInt16)CalibrationConstants.qu(110), (byte)CalibrationConstants.qu(12), (byte)CalibrationConstants.qu(103), ProcessMessage, node);
    }

    protected override void ReadTcOffset(NetworkNode node)
    {
        // Mirrors ReadFlexTuneProperties for bank qu(111), which WriteTcOffset writes at the same
        // offset. The reply goes to ProcessStatusMessage.
        ReadMemoryBank((UInt16)CalibrationConstants.qu(111), (byte)CalibrationConstants.qu(12), (byte)CalibrationConstants.qu(3), ProcessStatusMessage, node);
    }

    protected override void WriteValues(byte[] values, NetworkNode node)
    {
        // The write sits between an unlock and a lock of the same bank, so the bank is left locked
        // afterwards. Keep all three calls on one bank number and in this order when changing the
        // bank or offset.
        UnlockMemoryBank((UInt16)CalibrationConstants.qu(110), node);
        WriteMemoryBank((UInt16)CalibrationConstants.qu(110), (byte)CalibrationConstants.qu(12), values, node);
        LockMemoryBank((UInt16)CalibrationConstants.qu(110), node);
    }

    protected override void WriteTcOffset(byte[] values, NetworkNode node)
    {
        // Uses the same unlock, write and lock bracket as WriteValues, on the TC offset bank. The
        // values array is written as given, starting at offset qu(12).
        UnlockMemoryBank((UInt16)CalibrationConstants.qu(111), node);
        WriteMemoryBank((UInt16)CalibrationConstants.qu(111), (byte)CalibrationConstants.qu(12), values, node);
        LockMemoryBank((UInt16)CalibrationConstants.qu(111), node);
    }

    /// <summary>
    /// Processes the response to the MFG data request.
    /// </summary>
    /// <param name="message">The message containing the response.</param>
    protected override void ProcessMessage(CommunicationMessage message)
    {
        // data is indexed at fixed positions taken from CalibrationConstants.qu. Each two-byte
        // field is built from its pair in the order listed and decoded by ToUShort.
        var data = message.Data;
        var dutyCycles = FeatureData[Utility.FeatureSet.TunableWhite.DutyCycles].Rows;

        // ConfigurationMethod and, further down, LightOutputOverTc are stored as single raw bytes.
        // Every other scalar field takes two bytes.
        FeatureData[Utility.FeatureSet.TunableWhite.ConfigurationMethod].Rows.Add(data[0]);

        // For example, CoolX joins data[1] and data[2]. Each later field follows the same pattern,
        // using the index pair given by CalibrationConstants.qu.
        FeatureData[Utility.FeatureSet.TunableWhite.CoolX].Rows.Add(ToUShort(new byte[] { data[1], data[2] }));
        FeatureData[Utility.FeatureSet.TunableWhite.CoolY].Rows.Add(ToUShort(new byte[] { data[CalibrationConstants.qu(11)], data[CalibrationConstants.qu(12)] }));
        FeatureData[Utility.FeatureSet.TunableWhite.TcPhysicalCoolest].Rows.Add(ToUShort(new byte[] { data[CalibrationConstants.qu(13)], data[CalibrationConstants.qu(14)] }));
        FeatureData[Utility.FeatureSet.TunableWhite.CoolRatedLm].Rows.Add(ToUShort(new byte[] { data[CalibrationConstants.qu(15)], data[CalibrationConstants.qu(16)] }));
        FeatureData[Utility.FeatureSet.TunableWhite.CoolRatedCurrent].Rows.Add(ToUShort(new byte[] { data[CalibrationConstants.qu(17)], data[CalibrationConstants.qu(18)] }));

        FeatureData[Utility.FeatureSet.TunableWhite.WarmX].Rows.Add(ToUShort(new byte[] { data[CalibrationConstants.qu(19)], data[CalibrationConstants.qu(20)] }));
        FeatureData[Utility.FeatureSet.TunableWhite.WarmY].Rows.Add(ToUShort(new byte[] { data[CalibrationConstants.qu(21)], data[CalibrationConstants.qu(22)] }));
        FeatureData[Utility.FeatureSet.TunableWhite.TcPhysicalWarmest].Rows.Add(ToUShort(new byte[] { data[CalibrationConstants.qu(23)], data[CalibrationConstants.qu(24)] }));
        FeatureData[Utility.FeatureSet.TunableWhite.WarmRatedLm].Rows.Add(ToUShort(new byte[] { data[CalibrationConstants.qu(25)], data[CalibrationConstants.qu(26)] }));
        FeatureData[Utility.FeatureSet.TunableWhite.WarmRatedCurrent].Rows.Add(ToUShort(new byte[] { data[CalibrationConstants.qu(27)], data[CalibrationConstants.qu(28)] }));

        FeatureData[Utility.FeatureSet.TunableWhite.LightOutputOverTc].Rows.Add(data[CalibrationConstants.qu(29)]);

        FeatureData[Utility.FeatureSet.TunableWhite.CoolAOC].Rows.Add(ToUShort(new byte[] { data[CalibrationConstants.qu(30)], data[CalibrationConstants.qu(31)] }));
        // WarmAOC uses qu(38) and qu(39); the arguments qu(32) to qu(37) are not used anywhere in
        // this method.
        FeatureData[Utility.FeatureSet.TunableWhite.WarmAOC].Rows.Add(ToUShort(new byte[] { data[CalibrationConstants.qu(38)], data[CalibrationConstants.qu(39)] }));

        // Adds 21 entries, each made of a one-byte first argument followed by a two-byte value
        // decoded by ToUShort. The three indexes of each entry are consecutive qu arguments; this
        // first one, for example, uses qu(40) with qu(41) and qu(42).
        dutyCycles.Add(data[CalibrationConstants.qu(40)], ToUShort(new byte[] { data[CalibrationConstants.qu(41)], data[CalibrationConstants.qu(42)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(43)], ToUShort(new byte[] { data[CalibrationConstants.qu(44)], data[CalibrationConstants.qu(45)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(46)], ToUShort(new byte[] { data[CalibrationConstants.qu(47)], data[CalibrationConstants.qu(48)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(49)], ToUShort(new byte[] { data[CalibrationConstants.qu(50)], data[CalibrationConstants.qu(51)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(52)], ToUShort(new byte[] { data[CalibrationConstants.qu(53)], data[CalibrationConstants.qu(54)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(55)], ToUShort(new byte[] { data[CalibrationConstants.qu(56)], data[CalibrationConstants.qu(57)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(58)], ToUShort(new byte[] { data[CalibrationConstants.qu(59)], data[CalibrationConstants.qu(60)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(61)], ToUShort(new byte[] { data[CalibrationConstants.qu(62)], data[CalibrationConstants.qu(63)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(64)], ToUShort(new byte[] { data[CalibrationConstants.qu(65)], data[CalibrationConstants.qu(66)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(67)], ToUShort(new byte[] { data[CalibrationConstants.qu(68)], data[CalibrationConstants.qu(69)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(70)], ToUShort(new byte[] { data[CalibrationConstants.qu(71)], data[CalibrationConstants.qu(72)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(73)], ToUShort(new byte[] { data[CalibrationConstants.qu(74)], data[CalibrationConstants.qu(75)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(76)], ToUShort(new byte[] { data[CalibrationConstants.qu(77)], data[CalibrationConstants.qu(78)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(79)], ToUShort(new byte[] { data[CalibrationConstants.qu(80)], data[CalibrationConstants.qu(81)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(82)], ToUShort(new byte[] { data[CalibrationConstants.qu(83)], data[CalibrationConstants.qu(84)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(85)], ToUShort(new byte[] { data[CalibrationConstants.qu(86)], data[CalibrationConstants.qu(87)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(88)], ToUShort(new byte[] { data[CalibrationConstants.qu(89)], data[CalibrationConstants.qu(90)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(91)], ToUShort(new byte[] { data[CalibrationConstants.qu(92)], data[CalibrationConstants.qu(93)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(94)], ToUShort(new byte[] { data[CalibrationConstants.qu(95)], data[CalibrationConstants.qu(96)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(97)], ToUShort(new byte[] { data[CalibrationConstants.qu(98)], data[CalibrationConstants.qu(99)] }));
        dutyCycles.Add(data[CalibrationConstants.qu(100)], ToUShort(new byte[] { data[CalibrationConstants.qu(101)], data[CalibrationConstants.qu(102)] }));
    }

    /// <summary>
    /// Processes the response to the tc offset request.
    /// </summary>
    /// <param name="message">The message containing the response.</param>
    protected override void ProcessStatusMessage(CommunicationMessage message)
    {
        // ToShort makes the two reply bytes a signed value. Only the first two bytes of the reply
        // are used.
        FeatureData[Utility.FeatureSet.TunableWhite.TcOffset].Rows.Add(ToShort(new byte[] { message.Data[0], message.Data[1] }));
    }

    /// <summary>
    /// Processes the response to the properties request.
    /// </summary>
    /// <param name="message">The message containing the response.</param>
    protected override void ProcessResponseMessage(CommunicationMessage message)
    {
        // The single byte from the page-start read decides which path follows.
        var method = message.Data[0];

        // On a match, a second one-byte read is made, and its byte reaches FlexTuneProperties
        // through ProcessErrorMessage. Otherwise 0 is stored, so either branch leaves exactly one
        // row for ReadConfiguration's read.
        if (method == CalibrationConstants.qu(17))
        {
            // Read the flex tune info
            ReadMemoryBank((UInt16)CalibrationConstants.qu(112), (byte)CalibrationConstants.qu(17), 1, ProcessErrorMessage, message.Node);
        }
        else
        {
            // Stored inside this callback without a second read, so on this path the row appears
            // one round trip sooner than on the matching path.
            FeatureData[Utility.FeatureSet.TunableWhite.FlexTuneProperties].Rows.Add(0);
        }
    }

    /// <summary>
    /// Processes the response to the flex tune properties request.
    /// </summary>
    /// <param name="message">The message containing the response.</param>
    protected override void ProcessErrorMessage(CommunicationMessage message)
    {
        // Stores the single byte returned, whether this read was started from
        // ProcessResponseMessage or queued directly by ClearConfiguration.
        FeatureData[Utility.FeatureSet.TunableWhite.FlexTuneProperties].Rows.Add(message.Data[0]);
    }
}
