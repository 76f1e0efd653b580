/*
 * Reads and writes a wired lighting node's general feature settings and its night-mode settings,
 * and caches each read result as a row in one of two DataTables held in FeatureData. The request
 * and write entry points first check their input and clear the matching table. They then queue a
 * worker method against the node. Read workers request each byte address of a memory bank and send
 * every reply to a receive callback that fills a shared buffer field. A row is added only when the
 * reply for the last requested address arrives. Write workers unlock a bank, write each field as a
 * single byte, write a command entry and lock the bank again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommLayerInterface;
using CommLayer;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;
using FeatureActiLume;
using FeatureActiLume.Scripts;

internal class ActiLumeWiredScript : FeatureScript
{
    /// <summary>
    /// Bank number used only for the command entry written after each batch of field writes.
    /// </summary>
    private const UInt16 CONTROLS_COMMAND_ENTRY_MB = 25661;
    private const Byte AREA_LIGHTING_CONTROL_SYSTEM_SETTINGS_CMD = 111;

    private const Byte CONTROLS_DYNAMIC_SETTINGS = 107;

    /// <summary>
    /// Bank holding the general settings. The constants that follow are byte addresses inside it,
    /// and ReceiveGeneralMessage switches on them.
    /// </summary>
    private const UInt16 FEATURE_MB = 25663;
    private const Byte REGION = 4;
    private const Byte APPLICATION_MODE = 5;
    private const Byte CALIBRATED_SETPOINT = 6;

    private const Byte IR_GROUP_ADDR = 9;
    private const Byte OCCUPANCY_SHARING = 10;
    private const Byte CONFIGURATION = 11;
    private const Byte PRESENCE_SENSOR_SENSITIVITY = 12;
    private const Byte LOCAL_DAYLIGHT_SENSING = 14;
    private const Byte LOCAL_PRESENCE_SENSING = 15;
    private const Byte OUTPUT_CONFIGURATION = 17;
    private const Byte DALI_OCCUPANCY_REPORTING = 18;

    /// <summary>
    /// Bank holding the night-mode settings. The three constants that follow are byte addresses
    /// inside it.
    /// </summary>
    private const UInt16 NIGHT_MODE_MB = 25607;
    private const Byte NIGHT_MODE_HOLD_TIME = 4;
    private const Byte NIGHT_MODE_PROLONG_TIME = 5;
    private const Byte NIGHT_MODE_BACKGROUND_LEVEL = 6;

    /// <summary>
    /// Buffers shared between a request method and its receive callback. Each read replaces one,
    /// and the callback writes into it without a null check, so no reply may be handled before the
    /// matching Request method has run.
    /// </summary>
    private ActiLumeWiredGeneralData _generalDataReadBuffer;
    private ActiLumeWiredNightModeData _nightModeDataReadBuffer;

    /// <summary>
    /// Registers two empty tables in FeatureData, keyed by the same names used later to clear and
    /// refill them.
    /// </summary>
    internal ActiLumeWiredScript(ICommunicationManager commManager) : base(commManager)
    {
        // Columns are filled by position in AddGeneralDataRow, so this column order must match the
        // argument order there. For example, Configuration lands in Configuration and ApplicationMode lands in
        // Mode.
        var generalValues = new DataTable(FeatureSet.ActiLumeWiredGeneral.Values);
        generalValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.Configuration, typeof(Int32));
        generalValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.Mode, typeof(Int32));
        generalValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.IrChannel, typeof(Int32));
        generalValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.Region, typeof(Int32));
        generalValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.OccupancySharing, typeof(Int32));
        generalValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.LocalDaylightSensing, typeof(Boolean));
        generalValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.LocalPresenceSensing, typeof(Boolean));
        generalValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.PresenceSensorSensitivity, typeof(Int32));
        generalValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.CalibratedSetpoint, typeof(Int32));
        generalValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.SendHvacMessages, typeof(Boolean));
        generalValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.DaliOccupancyReporting, typeof(Boolean));
        FeatureData.Add(FeatureSet.ActiLumeWiredGeneral.Values, generalValues);

        // Column order is hold time, background level, prolong time. AddNightModeDataRow passes
        // HoldTime, BackgroundLevel and ProlongTime in that same order.
        DataTable nightModeGeneralValues = new DataTable(FeatureSet.ActiLumeWiredGeneral.NightModeValues);
        nightModeGeneralValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.NightModeHoldTime, typeof(Int32));
        nightModeGeneralValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.NightModeBackgroundLevel, typeof(Int32));
        nightModeGeneralValues.Columns.Add(FeatureSet.ActiLumeWiredGeneral.NightModeProlongTime, typeof(Int32));
        FeatureData.Add(FeatureSet.ActiLumeWiredGeneral.NightModeValues, nightModeGeneralValues);
    }

    public override List<UInt16> UsedMemoryBanks()
    {
        // Lists the two banks this script reads, unlocks and writes.
        var usedMemoryBanks = new List<UInt16>
            {
                FEATURE_MB,
                NIGHT_MODE_MB
            };

        return usedMemoryBanks;
    }

    internal void RequestGeneralRead(NetworkNode node)
    {
        // Clear cached data in order to reflect future updates.
        FeatureData[FeatureSet.ActiLumeWiredGeneral.Values].Clear();

        // A fresh buffer per read keeps field values from an earlier read out of the new row.
        _generalDataReadBuffer = new ActiLumeWiredGeneralData();
        // The read runs as a queued action tagged with the general Values key and Read status, not
        // inline in this call.
        QueueAction(() => ReadGeneralMemoryBanks(node), FeatureSet.ActiLumeWiredGeneral.Values, ReadWriteStatus.Read, node);
    }

    internal void RequestNightModeRead(NetworkNode node)
    {
        // Clear cached data in order to reflect future updates.
        FeatureData[FeatureSet.ActiLumeWiredGeneral.NightModeValues].Clear();

        _nightModeDataReadBuffer = new ActiLumeWiredNightModeData();
        // Same pattern as RequestGeneralRead, using the night-mode table, buffer and worker.
        QueueAction(() => ReadNightModeMemoryBanks(node), FeatureSet.ActiLumeWiredGeneral.NightModeValues, ReadWriteStatus.Read, node);
    }

    internal void WriteGeneralData(ActiLumeWiredGeneralData actiLumeWiredGeneralData, NetworkNode node)
    {
        // Every check here runs before the cache is cleared, so bad input throws and leaves the
        // cached table and the queue untouched.
        if (actiLumeWiredGeneralData == null)
            throw new ArgumentNullException(StringTable.Get(7411));

        // Bounds passed to the range checks are 0..2 for Configuration, 0..7 for IrChannel, 0..1
        // for Region and 0..2 for OccupancySharing. ApplicationMode runs from 1 up to
        // ConstantTable.arr(33). CalibratedSetpoint and the Boolean fields are not checked.
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7322),
            actiLumeWiredGeneralData.Configuration, 0, 2);
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7242),
            actiLumeWiredGeneralData.ApplicationMode, 1, ConstantTable.arr(33));
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7336),
            actiLumeWiredGeneralData.IrChannel, 0, 7);
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7330),
            actiLumeWiredGeneralData.Region, 0, 1);
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7355),
            actiLumeWiredGeneralData.OccupancySharing, 0, 2);
        // PresenceSensorSensitivity accepts exactly 0 or 2. A value of 1 is rejected.
        if (actiLumeWiredGeneralData.PresenceSensorSensitivity != 0 &&
            actiLumeWiredGeneralData.PresenceSensorSensitivity != 2)
            throw new ArgumentException(String.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                StringTable.Get(7258), StringTable.Get(7268)));

        // Clear cached data in order to reflect future updates.
        FeatureData[FeatureSet.ActiLumeWiredGeneral.Values].Clear();

        // The queued action captures the caller's data object, and WriteGeneralMemoryBanks reads
        // its fields when the action runs.
        QueueAction(() => WriteGeneralMemoryBanks(actiLumeWiredGeneralData, node), FeatureSet.ActiLumeWiredGeneral.Values, ReadWriteStatus.Write, node);
    }

    internal void WriteNightModeData(ActiLumeWiredNightModeData nightModeData, NetworkNode node)
    {
        // As in WriteGeneralData, the null and range checks come before the cache is cleared.
        if (nightModeData == null)
            throw new ArgumentNullException(StringTable.Get(7293));

        // HoldTime is 1..8. Together with the checks below, every value fits the single-byte
        // casts in WriteNightModeMemoryBanks.
        if (nightModeData.HoldTime < 1 || nightModeData.HoldTime > 8)
        {
            throw new ArgumentException(
                String.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7179),
                    StringTable.Get(7170)));
        }
        // ProlongTime is 0..6, or the one extra value from ConstantTable.arr(20).
        if ((nightModeData.ProlongTime < 0 || nightModeData.ProlongTime > 6) && nightModeData.ProlongTime != ConstantTable.arr(20))
        {
            throw new ArgumentException(
               String.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                   StringTable.Get(7174), StringTable.Get(7186)));
        }
        // BackgroundLevel is 0..7, so 8 or -1 throws before anything is queued.
        if (nightModeData.BackgroundLevel < 0 || nightModeData.BackgroundLevel > 7)
        {
            throw new ArgumentException(
                String.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7215),
                    StringTable.Get(7231)));
        }

        // Clear cached data in order to reflect future updates.
        FeatureData[FeatureSet.ActiLumeWiredGeneral.NightModeValues].Clear();

        QueueAction(() => WriteNightModeMemoryBanks(nightModeData, node), FeatureSet.ActiLumeWiredGeneral.NightModeValues, ReadWriteStatus.Write, node);
    }

    protected void AddGeneralDataRow(ActiLumeWiredGeneralData actiLumeWiredGeneralData)
    {
        // Values are added by position, and each must match its column type: the four Booleans go
        // to Boolean columns and the rest to Int32 columns.
        FeatureData[FeatureSet.ActiLumeWiredGeneral.Values].Rows.Add(
            actiLumeWiredGeneralData.Configuration,
            actiLumeWiredGeneralData.ApplicationMode,
            actiLumeWiredGeneralData.IrChannel,
            actiLumeWiredGeneralData.Region,
            actiLumeWiredGeneralData.OccupancySharing,
            actiLumeWiredGeneralData.LocalDaylightSensing,
            actiLumeWiredGeneralData.LocalPresenceSensing,
            actiLumeWiredGeneralData.PresenceSensorSensitivity,
            actiLumeWiredGeneralData.CalibratedSetpoint,
            actiLumeWiredGeneralData.SendHvacMessages,
            actiLumeWiredGeneralData.DaliOccupancyReporting);
    }

    protected void AddNightModeDataRow(ActiLumeWiredNightModeData nightModeData)
    {
        // Positional add. The argument order here must follow the column order set in the
        // constructor.
        FeatureData[FeatureSet.ActiLumeWiredGeneral.NightModeValues].Rows.Add(
            nightModeData.HoldTime,
            nightModeData.BackgroundLevel,
            nightModeData.ProlongTime);
    }

    protected void ReadGeneralMemoryBanks(NetworkNode node)
    {
        // Each read names a bank, a start address, a byte count and the callback for the reply.
        // CALIBRATED_SETPOINT is the only two-byte read. DALI_OCCUPANCY_REPORTING is requested
        // last because its reply is the one that adds the row, so the other fields must already be
        // in the buffer when it arrives.
        ReadMemoryBank(FEATURE_MB, REGION, 1, ReceiveGeneralMessage, node);
        ReadMemoryBank(FEATURE_MB, APPLICATION_MODE, 1, ReceiveGeneralMessage, node);
        ReadMemoryBank(FEATURE_MB, CALIBRATED_SETPOINT, 2, ReceiveGeneralMessage, node);
        ReadMemoryBank(FEATURE_MB, IR_GROUP_ADDR, 1, ReceiveGeneralMessage, node);
        ReadMemoryBank(FEATURE_MB, OCCUPANCY_SHARING, 1, ReceiveGeneralMessage, node);
        ReadMemoryBank(FEATURE_MB, CONFIGURATION, 1, ReceiveGeneralMessage, node);
        ReadMemoryBank(FEATURE_MB, PRESENCE_SENSOR_SENSITIVITY, 1, ReceiveGeneralMessage, node);
        ReadMemoryBank(FEATURE_MB, LOCAL_DAYLIGHT_SENSING, 1, ReceiveGeneralMessage, node);
        ReadMemoryBank(FEATURE_MB, LOCAL_PRESENCE_SENSING, 1, ReceiveGeneralMessage, node);
        ReadMemoryBank(FEATURE_MB, OUTPUT_CONFIGURATION, 1, ReceiveGeneralMessage, node);
        ReadMemoryBank(FEATURE_MB, DALI_OCCUPANCY_REPORTING, 1, ReceiveGeneralMessage, node);
    }

    protected void ReadNightModeMemoryBanks(NetworkNode node)
    {
        // Background level is requested last because its reply completes the row in
        // ReceiveNightModeMessage.
        ReadMemoryBank(NIGHT_MODE_MB, NIGHT_MODE_HOLD_TIME, 1, ReceiveNightModeMessage, node);
        ReadMemoryBank(NIGHT_MODE_MB, NIGHT_MODE_PROLONG_TIME, 1, ReceiveNightModeMessage, node);
        ReadMemoryBank(NIGHT_MODE_MB, NIGHT_MODE_BACKGROUND_LEVEL, 1, ReceiveNightModeMessage, node);
    }

    protected void WriteGeneralMemoryBanks(ActiLumeWiredGeneralData actiLumeWiredGeneralData, NetworkNode node)
    {
        // Every field write sits between this unlock and the lock at the end, both on the same
        // bank.
        UnlockMemoryBank(FEATURE_MB, node);

        // Each field is sent as one byte. The range checks in WriteGeneralData keep Region,
        // IrChannel, OccupancySharing, Configuration and PresenceSensorSensitivity within 0..7, so
        // their casts keep the full value.
        WriteMemoryBank(FEATURE_MB, REGION, new[] { (Byte)actiLumeWiredGeneralData.Region }, node);
        WriteMemoryBank(FEATURE_MB, APPLICATION_MODE, new[] { (Byte)actiLumeWiredGeneralData.ApplicationMode }, node);
        WriteMemoryBank(FEATURE_MB, IR_GROUP_ADDR, new[] { (Byte)actiLumeWiredGeneralData.IrChannel }, node);
        WriteMemoryBank(FEATURE_MB, OCCUPANCY_SHARING, new[] { (Byte)actiLumeWiredGeneralData.OccupancySharing }, node);
        WriteMemoryBank(FEATURE_MB, CONFIGURATION, new[] { (Byte)actiLumeWiredGeneralData.Configuration }, node);
        WriteMemoryBank(FEATURE_MB, PRESENCE_SENSOR_SENSITIVITY, new[] { (Byte)actiLumeWiredGeneralData.PresenceSensorSensitivity }, node);
        // The Booleans are written as 1 for true and 0 for false, which matches the == 1 test used
        // when reading them back.
        WriteMemoryBank(FEATURE_MB, LOCAL_DAYLIGHT_SENSING, new[] { (Byte)(actiLumeWiredGeneralData.LocalDaylightSensing ? 1 : 0) }, node);
        WriteMemoryBank(FEATURE_MB, LOCAL_PRESENCE_SENSING, new[] { (Byte)(actiLumeWiredGeneralData.LocalPresenceSensing ? 1 : 0) }, node);
        WriteMemoryBank(FEATURE_MB, OUTPUT_CONFIGURATION, new[] { (Byte)(actiLumeWiredGeneralData.SendHvacMessages ? 1 : 0) }, node);
        WriteMemoryBank(FEATURE_MB, DALI_OCCUPANCY_REPORTING, new[] { (Byte)(actiLumeWiredGeneralData.DaliOccupancyReporting ? 1 : 0) }, node);

        // A single byte of 1 goes to the command entry bank after all field writes, at the address
        // given by ConstantTable.arr(50).
        Byte[] writeRequest = new Byte[] { 1 };
        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, (Byte)ConstantTable.arr(50), writeRequest, node, true);

        // The feature bank is locked again only after the command entry has been written.
        LockMemoryBank(FEATURE_MB, node);
    }

    protected void WriteNightModeMemoryBanks(ActiLumeWiredNightModeData nightModeData, NetworkNode node)
    {
        UnlockMemoryBank(NIGHT_MODE_MB, node);

        // Write order is hold, prolong, background, the same order ReadNightModeMemoryBanks uses.
        WriteMemoryBank(NIGHT_MODE_MB, NIGHT_MODE_HOLD_TIME, new[] { (Byte)nightModeData.HoldTime }, node);
        WriteMemoryBank(NIGHT_MODE_MB, NIGHT_MODE_PROLONG_TIME, new[] { (Byte)nightModeData.ProlongTime }, node);
        WriteMemoryBank(NIGHT_MODE_MB, NIGHT_MODE_BACKGROUND_LEVEL, new[] { (Byte)nightModeData.BackgroundLevel }, node);

        // Same command-entry step as the general write, at ConstantTable.arr(32) instead.
        Byte[] writeRequest = new Byte[] { 1 };
        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, (Byte)ConstantTable.arr(32), writeRequest, node, true);

        LockMemoryBank(NIGHT_MODE_MB, node);
    }

    protected void ReceiveGeneralMessage(CommunicationMessage message)
    {
        var address = message.Addr;
        // Dispatch is by the address in the reply. An address not listed here is ignored and
        // leaves the buffer unchanged.
        switch (address)
        {
            case REGION:
                _generalDataReadBuffer.Region = message.Data[0];
                break;
            case APPLICATION_MODE:
                _generalDataReadBuffer.ApplicationMode = message.Data[0];
                break;
            case CALIBRATED_SETPOINT:
                // The two bytes are combined with the first byte as the high byte. For example,
                // Data[0]=1 and Data[1]=44 give 1*256+44=300.
                _generalDataReadBuffer.CalibratedSetpoint = (message.Data[0] << 8) + message.Data[1];
                break;
            case IR_GROUP_ADDR:
                _generalDataReadBuffer.IrChannel = message.Data[0];
                break;
            case OCCUPANCY_SHARING:
                _generalDataReadBuffer.OccupancySharing = message.Data[0];
                break;
            case CONFIGURATION:
                _generalDataReadBuffer.Configuration = message.Data[0];
                break;
            case PRESENCE_SENSOR_SENSITIVITY:
                _generalDataReadBuffer.PresenceSensorSensitivity = message.Data[0];
                break;
            case LOCAL_DAYLIGHT_SENSING:
                // Only a stored 1 reads as true, so a 0 or a 2 both give false.
                _generalDataReadBuffer.LocalDaylightSensing = message.Data[0] == 1;
                break;
            case LOCAL_PRESENCE_SENSING:
                _generalDataReadBuffer.LocalPresenceSensing = message.Data[0] == 1;
                break;
            case OUTPUT_CONFIGURATION:
                _generalDataReadBuffer.SendHvacMessages = message.Data[0] == 1;
                break;
            case DALI_OCCUPANCY_REPORTING:
                _generalDataReadBuffer.DaliOccupancyReporting = message.Data[0] == 1;
                // The reply for the last requested address completes the buffer and copies it into
                // the table as one row.
                AddGeneralDataRow(_generalDataReadBuffer);
                break;
        }
    }

    /// <summary>
    /// HoldTime, ProlongTime and BackgroundLevel map to hold, prolong and background level, the same mapping
    /// WriteNightModeMemoryBanks uses.
    /// </summary>
    protected void ReceiveNightModeMessage(CommunicationMessage message)
    {
        var address = message.Addr;
        switch (address)
        {
            // Each case stores the first data byte, because every night-mode field is read with a
            // length of 1.
            case NIGHT_MODE_HOLD_TIME:
                _nightModeDataReadBuffer.HoldTime = message.Data[0];
                break;
            case NIGHT_MODE_PROLONG_TIME:
                _nightModeDataReadBuffer.ProlongTime = message.Data[0];
                break;
            case NIGHT_MODE_BACKGROUND_LEVEL:
                _nightModeDataReadBuffer.BackgroundLevel = message.Data[0];
                // The background level is requested last, so its reply adds the completed row.
                AddNightModeDataRow(_nightModeDataReadBuffer);
                break;
        }
    }
}
