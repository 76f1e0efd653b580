using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;

using Utility;
using NetworkLayout;

/// <summary>
/// TunableWhite Specific Features
/// </summary>
internal class TunableWhiteController : TunableWhiteScript
{
    /// <summary>
    /// Initializes a new TunableWhite object
    /// </summary>
    /// <param name="commManager">The CommunicationManager object used to communicate with the device</param>
    public TunableWhiteController(ICommunicationManager commManager) : base(commManager)
    {
    }

    /// <summary>
    /// Used Memory Banks
    /// </summary>
    public override List<UInt16> UsedMemoryBanks()
    {
        // These banks are the ones written by WriteFlexTuneProperties and WriteTcOffset. The bank
        // used by the failure reads is not listed here.
        return new List<UInt16> { (UInt16)CalibrationConstants.qu(110), (UInt16)CalibrationConstants.qu(111) };
    }

    /// <summary>
    /// Clears the stored tuning values and queues a read of the FlexTune properties.
    /// </summary>
    /// <param name="node">device node</param>
    override
    internal void ConfigureNode(NetworkNode node)
    {
        // Every parser below appends rows with AddRow and never replaces them, so each table is
        // cleared first; otherwise a second read would stack new values under the old ones.
        FeatureData[FeatureSet.TunableWhite.ConfigurationMethod].Clear();
        FeatureData[FeatureSet.TunableWhite.CoolX].Clear();
        FeatureData[FeatureSet.TunableWhite.CoolY].Clear();
        FeatureData[FeatureSet.TunableWhite.TcPhysicalCoolest].Clear();
        FeatureData[FeatureSet.TunableWhite.CoolRatedLm].Clear();
        FeatureData[FeatureSet.TunableWhite.CoolRatedCurrent].Clear();
        FeatureData[FeatureSet.TunableWhite.WarmX].Clear();
        FeatureData[FeatureSet.TunableWhite.WarmY].Clear();
        FeatureData[FeatureSet.TunableWhite.TcPhysicalWarmest].Clear();
        FeatureData[FeatureSet.TunableWhite.WarmRatedLm].Clear();
        FeatureData[FeatureSet.TunableWhite.WarmRatedCurrent].Clear();
        FeatureData[FeatureSet.TunableWhite.LightOutputOverTc].Clear();
        FeatureData[FeatureSet.TunableWhite.PowerOnTc].Clear();
        FeatureData[FeatureSet.TunableWhite.CoolAOC].Clear();
        FeatureData[FeatureSet.TunableWhite.WarmAOC].Clear();
        FeatureData[FeatureSet.TunableWhite.DutyCycles].Clear();
        FeatureData[FeatureSet.TunableWhite.TcCoolest].Clear();
        FeatureData[FeatureSet.TunableWhite.TcWarmest].Clear();
        FeatureData[FeatureSet.TunableWhite.SystemFailureTc].Clear();
        // The tables are cleared now, but they are filled only when the queued read completes and
        // its reply is parsed, so they may be briefly empty.
        QueueAction(() => { ReadFlexTuneProperties(node); }, FeatureSet.TunableWhite.Values, (ReadWriteStatus)CalibrationConstants.qu(3), node);
    }

    /// <summary>
    /// Clears the FlexTune properties and queues a read of the system failure page.
    /// </summary>
    /// <param name="node">device node</param>
    override
    internal void ReadConfiguration(NetworkNode node)
    {
        // Cleared before the queued read so the single failure value added later is the only row
        // in this table.
        FeatureData[FeatureSet.TunableWhite.FlexTuneProperties].Clear();
        QueueAction(() => { ReadSystemFailurePageStart(node); }, FeatureSet.TunableWhite.FlexTuneProperties, (ReadWriteStatus)CalibrationConstants.qu(3), node);
    }

    /// <summary>
    /// Queues a read of the system failure value.
    /// </summary>
    /// <param name="node">device node</param>
    override
    internal void ClearConfiguration(NetworkNode node)
    {
        // This queues the same failure read that ProcessResponseMessage issues, but without first
        // checking the start of the page.
        QueueAction(() => { ReadSystemFailure(node); }, FeatureSet.TunableWhite.FlexTuneProperties, (ReadWriteStatus)CalibrationConstants.qu(3), node);
    }

    /// <summary>
    /// Reads the start of the system failure page.
    /// </summary>
    /// <param name="node">device node</param>
    override
    protected void ReadSystemFailurePageStart(NetworkNode node)
    {
        ReadMemoryBank((UInt16)CalibrationConstants.qu(112), (byte)CalibrationConstants.qu(0), (byte)CalibrationConstants.qu(4), ProcessResponseMessage, node);
    }

    /// <summary>
    /// Reads the system failure value.
    /// </summary>
    /// <param name="node">device node</param>
    override
    protected void ReadSystemFailure(NetworkNode node)
    {
        ReadMemoryBank((UInt16)CalibrationConstants.qu(112), (byte)CalibrationConstants.qu(17), (byte)CalibrationConstants.qu(4), ProcessErrorMessage, node);
    }

    /// <summary>
    /// Acquire FlexTune parameters
    /// </summary>
    /// <param name="node">device node</param>
    override
    protected void ReadFlexTuneProperties(NetworkNode node)
    {
        ReadMemoryBank((UInt16)CalibrationConstants.qu(110), (byte)CalibrationConstants.qu(12), (byte)CalibrationConstants.qu(10), ProcessMessage, node);
    }

    /// <summary>
    /// Acquire the Tc offset
    /// </summary>
    /// <param name="node">device node</param>
    override
    protected void ReadTcOffset(NetworkNode node)
    {
        ReadMemoryBank((UInt16)CalibrationConstants.qu(111), (byte)CalibrationConstants.qu(12), (byte)CalibrationConstants.qu(3), ProcessStatusMessage, node);
    }

    /// <summary>
    /// Writes FlexTune parameters to Memory Banks
    /// </summary>
    /// <param name="values">Values to write</param>
    /// <param name="node">device node</param>
    override
    protected void WriteValues(byte[] values, NetworkNode node)
    {
        // Unlock, write and lock are issued in this order for the same bank. Writing without
        // unlocking first, or leaving out the lock, changes how the device bank is left.
        UnlockMemoryBank((UInt16)CalibrationConstants.qu(110), node);
        WriteMemoryBank((UInt16)CalibrationConstants.qu(110), (byte)CalibrationConstants.qu(12), values, node);
        LockMemoryBank((UInt16)CalibrationConstants.qu(110), node);
    }

    /// <summary>
    /// Writes the Tc offset to Memory Banks
    /// </summary>
    /// <param name="values">Values to write</param>
    /// <param name="node">device node</param>
    override
    protected void WriteTcOffset(byte[] values, NetworkNode node)
    {
        // The same unlock, write, lock order as the tuning bank, here applied to the Tc offset
        // bank.
        UnlockMemoryBank((UInt16)CalibrationConstants.qu(111), node);
        WriteMemoryBank((UInt16)CalibrationConstants.qu(111), (byte)CalibrationConstants.qu(12), values, node);
        LockMemoryBank((UInt16)CalibrationConstants.qu(111), node);
    }

    /// <summary>
    /// Processes FlexTune configuration page
    /// </summary>
    /// <param name="message">Input message</param>
    override
    protected void ProcessMessage(CommunicationMessage message)
    {
        byte configurationMethod = message.Data[CalibrationConstants.qu(0)];
        AddRow(FeatureData[FeatureSet.TunableWhite.ConfigurationMethod].Rows, configurationMethod);

        // Each two-byte field is assembled by GetUShort from the two given positions. The first
        // position is passed first, so swapping the arguments changes which byte GetBytes places
        // where.
        UInt16 _CoolX = GetUShort(message, 4, 3);
        AddRow(FeatureData[FeatureSet.TunableWhite.CoolX].Rows, _CoolX);
        UInt16 _CoolY = GetUShort(message, 11, 12);
        AddRow(FeatureData[FeatureSet.TunableWhite.CoolY].Rows, _CoolY);
        UInt16 _TcPhyCoolest = GetUShort(message, 13, 14);
        AddRow(FeatureData[FeatureSet.TunableWhite.TcPhysicalCoolest].Rows, _TcPhyCoolest);
        UInt16 _CoolLm = GetUShort(message, 15, 16);
        AddRow(FeatureData[FeatureSet.TunableWhite.CoolRatedLm].Rows, _CoolLm);
        UInt16 _RatedCurrentCool = GetUShort(message, 17, 18);
        AddRow(FeatureData[FeatureSet.TunableWhite.CoolRatedCurrent].Rows, _RatedCurrentCool);

        UInt16 _WarmX = GetUShort(message, 19, 20);
        AddRow(FeatureData[FeatureSet.TunableWhite.WarmX].Rows, _WarmX);
        UInt16 _WarmY = GetUShort(message, 21, 22);
        AddRow(FeatureData[FeatureSet.TunableWhite.WarmY].Rows, _WarmY);
        UInt16 _TcPhyWarmest = GetUShort(message, 23, 24);
        AddRow(FeatureData[FeatureSet.TunableWhite.TcPhysicalWarmest].Rows, _TcPhyWarmest);
        UInt16 _WarmLm = GetUShort(message, 25, 26);
        AddRow(FeatureData[FeatureSet.TunableWhite.WarmRatedLm].Rows, _WarmLm);
        UInt16 _RatedCurrentWarm = GetUShort(message, 27, 28);
        AddRow(FeatureData[FeatureSet.TunableWhite.WarmRatedCurrent].Rows, _RatedCurrentWarm);

        // A single byte field, stored without conversion.
        AddRow(FeatureData[FeatureSet.TunableWhite.LightOutputOverTc].Rows, message.Data[CalibrationConstants.qu(29)]);
        UInt16 _FTCT = GetUShort(message, 30, 31);
        AddRow(FeatureData[FeatureSet.TunableWhite.PowerOnTc].Rows, _FTCT);

        UInt16 _AOCDutyCool = GetUShort(message, 38, 39);
        AddRow(FeatureData[FeatureSet.TunableWhite.CoolAOC].Rows, _AOCDutyCool);
        UInt16 _AOCDutyWarm = GetUShort(message, 40, 41);
        AddRow(FeatureData[FeatureSet.TunableWhite.WarmAOC].Rows, _AOCDutyWarm);

        // Duty cycle entries are three bytes each: one byte value followed by a two-byte value.
        // Positions 42, 45, ..., 102 give (102 - 42) / 3 + 1 = 21 rows, and the last entry also
        // reads positions 103 and 104.
        for (int position = 42; position <= 102; position += 3)
        {
            // Each entry becomes one two-column row, so DutyCycles must have at least two columns.
            AddRow(FeatureData[FeatureSet.TunableWhite.DutyCycles].Rows,
                   message.Data[CalibrationConstants.qu(position)],
                   GetUShort(message, position + 1, position + 2));
        }

        // These fields sit before the duty cycles in the message but are parsed afterwards. Each
        // value goes to its own table, so this order has no effect on the result.
        UInt16 _TcCoolest = GetUShort(message, 32, 33);
        AddRow(FeatureData[FeatureSet.TunableWhite.TcCoolest].Rows, _TcCoolest);
        UInt16 _TcWarmest = GetUShort(message, 34, 35);
        AddRow(FeatureData[FeatureSet.TunableWhite.TcWarmest].Rows, _TcWarmest);
        UInt16 _SystemFailureTc = GetUShort(message, 36, 37);
        AddRow(FeatureData[FeatureSet.TunableWhite.SystemFailureTc].Rows, _SystemFailureTc);
    }

    /// <summary>
    /// Processes the Tc offset
    /// </summary>
    /// <param name="message">Input message</param>
    override
    protected void ProcessStatusMessage(CommunicationMessage message)
    {
        // The offset is decoded as a signed value, unlike the unsigned fields on the tuning page,
        // so it can be negative.
        Int16 tcOffset = Utility.Conversion.ToShort(GetBytes(message, 0, 4));
        AddRow(FeatureData[FeatureSet.TunableWhite.TcOffset].Rows, tcOffset);
    }

    /// <summary>
    /// Processes the system failure page start; reads the failure value when the page reports it.
    /// </summary>
    /// <param name="message">Input message</param>
    override
    protected void ProcessResponseMessage(CommunicationMessage message)
    {
        byte a0 = message.Data[CalibrationConstants.qu(0)];

        // Either branch produces exactly one FlexTuneProperties row: this branch adds it later, in
        // ProcessErrorMessage, and the other adds it now. The follow-up read uses message.Node so
        // that it goes to the node that sent this reply.
        if (a0 == CalibrationConstants.qu(17))
            ReadMemoryBank((UInt16)CalibrationConstants.qu(112), (byte)CalibrationConstants.qu(17), (byte)CalibrationConstants.qu(4), ProcessErrorMessage, message.Node);
        else
            AddRow(FeatureData[FeatureSet.TunableWhite.FlexTuneProperties].Rows, CalibrationConstants.qu(0));
    }

    /// <summary>
    /// Stores the returned system failure value.
    /// </summary>
    /// <param name="message">Input message</param>
    override
    protected void ProcessErrorMessage(CommunicationMessage message)
    {
        // Only the first byte of the reply is stored, although more bytes are requested.
        AddRow(FeatureData[FeatureSet.TunableWhite.FlexTuneProperties].Rows, message.Data[CalibrationConstants.qu(0)]);
    }

    /// <summary>
    /// Collects the bytes at the given positions of a message
    /// </summary>
    private static byte[] GetBytes(CommunicationMessage message, int first, int second)
    {
        // The slots used below are fixed by CalibrationConstants, so the array length and the two
        // slot indices have to stay consistent with each other and with what Utility.Conversion
        // expects.
        byte[] bytes = new byte[CalibrationConstants.qu(3)];
        bytes[CalibrationConstants.qu(0)] = message.Data[CalibrationConstants.qu(first)];
        bytes[CalibrationConstants.qu(4)] = message.Data[CalibrationConstants.qu(second)];
        return bytes;
    }

    /// <summary>
    /// Converts the bytes at the given positions of a message
    /// </summary>
    private static UInt16 GetUShort(CommunicationMessage message, int first, int second)
    {
        return Utility.Conversion.ToUShort(GetBytes(message, first, second));
    }

    /// <summary>
    /// Adds a single-value row
    /// </summary>
    private static void AddRow(DataRowCollection rows, object value)
    {
        // Only the first slot is filled. The remaining slots stay null and become empty cells in
        // the row.
        object[] row = new object[CalibrationConstants.qu(4)];
        row[CalibrationConstants.qu(0)] = value;
        rows.Add(row);
    }

    /// <summary>
    /// Adds a two-value row
    /// </summary>
    private static void AddRow(DataRowCollection rows, object first, object second)
    {
        // The two slots used here must match those used in GetBytes' ordering convention only by
        // coincidence of constants; both values are placed at fixed CalibrationConstants indices.
        object[] row = new object[CalibrationConstants.qu(3)];
        row[CalibrationConstants.qu(0)] = first;
        row[CalibrationConstants.qu(4)] = second;
        rows.Add(row);
    }
}
