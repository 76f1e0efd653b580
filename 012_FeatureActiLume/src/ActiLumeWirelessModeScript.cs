/*
 * Reads and writes per-mode lighting control settings on a network node through memory banks and a
 * shared command-entry bank. Each Queue method clears its DataTable in FeatureData and hands
 * QueueActions an ordered list of actions. The first action writes a command entry that selects
 * the mode (and channel), and the second reads or writes that mode's bank. Reads use callbacks
 * that fill a read buffer field by field and add a table row when the last expected field arrives.
 * Writes unlock the bank, write the fields, send the command entry again with a trailing 1, then
 * lock the bank.
 */
using FeatureActiLume;
using FeatureActiLume.Scripts;
using System;
using System.Collections.Generic;
using System.Data;
using SA = System.Action;
using AMsg = CommLayerInterface.CommunicationMessage;
using AStatus = CommLayerInterface.ReadWriteStatus;
using Node = NetworkLayout.NetworkNode;

internal class ActiLumeWirelessModeScript : FeatureGenerics.Scripts.FeatureScript
{
    /// <summary>
    /// Bank holding the general mode settings. It is listed by UsedMemoryBanks alongside the
    /// channel bank.
    /// </summary>
    internal const ushort CONTROLS_APPLICATION_MODE_SETTINGS_MB = 0x6440;
    
    /// <summary>
    /// Collects the general fields from separate read responses until the TASK_LEVEL response
    /// completes a row. QueueModeSettingsWrite replaces it before each read.
    /// </summary>
    internal ActiLumeWirelessModeGeneralData GeneralDataReadBuffer;
    /// <summary>
    /// Collects the channel field from a read response. HandleGroupMessage replaces it after each
    /// row it adds.
    /// </summary>
    ActiLumeWirelessModeGroupData _groupDataReadBuffer;
    const ushort CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB = 0x6441;
    /// <summary>
    /// Byte offsets inside the settings bank. HandleGeneralMessage tells responses apart by these
    /// values, so they must stay distinct.
    /// </summary>
    const byte HOLD_TIME = 4;
    const byte PROLONG_TIME = 7;
    const byte POWER_UP = 9;
    const byte BACKGROUND_LEVEL = 10;
    /// <summary>
    /// Two-byte big-endian field, so it is read with length 2 and written as two bytes.
    /// </summary>
    const byte TASK_LEVEL = 14;
    /// <summary>
    /// With value 1, the loops that step by this constant run exactly once, with i = 0.
    /// </summary>
    const int NUMBER_OF_CHANNELS = 1;
    const int CHANNEL = 1;
    const byte BASIC_CONTROL_CONFIGURATION = 4;
    const ushort CONTROLS_COMMAND_ENTRY_MB = 0x643D;
    const byte APPLICATION_MODE_SETTINGS_CMD = 112;
    const byte APPLICATION_MODE_CHANNEL_SETTINGS_CMD = 113;

    /// <summary>
    /// Rows.Add(object[]) is positional, so the column order here must match the arrays built in
    /// AddGeneralValueRow and CreateDataSet.
    /// </summary>
    internal ActiLumeWirelessModeScript(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
        var groupGeneralValues = new DataTable(Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues);
        groupGeneralValues.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.HoldTimer, typeof(int));
        groupGeneralValues.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimer, typeof(int));
        groupGeneralValues.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.LightStatusOnPowerUp, typeof(int));
        groupGeneralValues.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.ProlongTimeBackgroundLevel, typeof(int));
        groupGeneralValues.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.CalibratedSetpoint, typeof(int));

        var groupGroupValues = new DataTable();
        groupGroupValues.Columns.Add(Utility.FeatureSet.ActiLumeWirelessMode.GroupOccupancyMode, typeof(int));

        FeatureData.Add(Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues, groupGeneralValues);
        FeatureData.Add(Utility.FeatureSet.ActiLumeWirelessMode.GroupValues, groupGroupValues);

        return;
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { CONTROLS_APPLICATION_MODE_SETTINGS_MB, CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB };
    }

    /// <summary>
    /// Despite the name, queues a read: the command entry selects the mode, then the bank fields
    /// are read under KITDATA status.
    /// </summary>
    internal void QueueModeSettingsWrite(int modeNumber, Node node)
    {
        var featureValuesKey = Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues;
        // Clearing first means the row added after this read is the only row in the table.
        FeatureData[featureValuesKey].Clear();
        // A fresh buffer keeps fields from an earlier read out of the new row.
        GeneralDataReadBuffer = new ActiLumeWirelessModeGeneralData();
        var operationsList = new List<SA> {
            () => WriteCommandEntry(modeNumber, node),
            () => ReadModeSettings(node)
        };
        QueueActions(operationsList, featureValuesKey, AStatus.KITDATA, node);
    }

    /// <summary>
    /// Channel counterpart of QueueModeSettingsWrite; selects channel CHANNEL for the given mode
    /// and reads its occupancy byte.
    /// </summary>
    internal void QueueModeChannelWrite(int modeNumber, Node node)
    {
        var featureValuesKey = Utility.FeatureSet.ActiLumeWirelessMode.GroupValues;
        FeatureData[featureValuesKey].Clear();
        _groupDataReadBuffer = new ActiLumeWirelessModeGroupData();
        var operationsList = new List<SA> {
            () => WriteCommandEntry(CHANNEL, modeNumber, node),
            () => ReadMemoryBankModesNt(node)
        };
        QueueActions(operationsList, featureValuesKey, AStatus.KITDATA, node);
    }

    /// <summary>
    /// All validation runs before the table is cleared or anything is queued, so invalid input
    /// leaves existing data untouched.
    /// </summary>
    internal void QueueGeneralSettingsWrite(ActiLumeWirelessModeGeneralData generalData, int modeNumber, Node node)
    {
        if (generalData == null)
        {
            throw new ArgumentNullException(StringTable.Get(7700));
        }
        
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7712), generalData.HoldTimer, 0, ConstantTable.arr(22));
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7738), generalData.LightStatus, 0, 1);
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(4545), generalData.BackgroundLevel, 0, ConstantTable.arr(21));
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(4586), generalData.CalibratedSetpoint, 0, ConstantTable.arr(19));

        // && binds tighter than ||, so the middle clause rejects only values strictly between
        // arr(23) and arr(20). When arr(23) is below arr(20), a value passes if it is 0 through
        // arr(23) or exactly arr(20).
        if (generalData.ProlongTimer < 0 ||
            generalData.ProlongTimer > ConstantTable.arr(23) && generalData.ProlongTimer < ConstantTable.arr(20) ||
            generalData.ProlongTimer > ConstantTable.arr(20))
        {
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(4607), StringTable.Get(4490)));
        }

        var featureValuesKey = Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues;
        FeatureData[featureValuesKey].Clear();

        var operationsList = new List<SA> {
            () => WriteCommandEntry(modeNumber, node),
            () => WriteGeneralSettings(generalData, modeNumber, node)
        };
        QueueActions(operationsList, featureValuesKey, AStatus.WRITEDATA, node);
    }

    internal void QueueGroupSettingsWrite(List<ActiLumeWirelessModeGroupData> groupData, int modeNumber, Node node)
    {
        if (groupData == null)
        {
            throw new ArgumentNullException(StringTable.Get(4487));
        }

        // Exactly one entry per channel is required; an empty or longer list is rejected.
        if (groupData.Count != NUMBER_OF_CHANNELS)
        {
            throw new ArgumentException(String.Format(Strings.LocalizedText023, NUMBER_OF_CHANNELS));
        }

        for (int i = 0; i < NUMBER_OF_CHANNELS; i += NUMBER_OF_CHANNELS)
        {
            // Occupancy mode must be 0, 1 or 2.
            if (groupData[i].OccupancyMode < 0 || groupData[i].OccupancyMode > 2)
            {
                throw new ArgumentException(String.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(4497), StringTable.Get(4527)));
            }
        }

        var featureValuesKey = Utility.FeatureSet.ActiLumeWirelessMode.GroupValues;
        var operationsList = new List<SA>();
        FeatureData[featureValuesKey].Clear();

        // Each iteration copies its values into locals, because the lambdas capture variables.
        // Capturing the shared loop variable i would see its final value by the time the action
        // runs. With i = 0, channel becomes 1.
        for (int i = 0; i < NUMBER_OF_CHANNELS; i += NUMBER_OF_CHANNELS)
        {
            var thisGroupData = groupData[i];
            var channel = i + NUMBER_OF_CHANNELS;
            operationsList.Add(() => WriteCommandEntry(channel, modeNumber, node));
            operationsList.Add(() => WriteGroupSettings(thisGroupData, channel, modeNumber, node));
        }
        QueueActions(operationsList, featureValuesKey, AStatus.WRITEDATA, node);
    }

    /// <summary>
    /// The payload is the mode number followed by a zero byte, whereas the committing write in
    /// WriteGeneralSettings sends 1 there. Convert.ToByte throws OverflowException for a modeNumber
    /// outside 0..255.
    /// </summary>
    private void WriteCommandEntry(int modeNumber, Node node)
    {
        var dataBuffer = new byte[2];
        dataBuffer[0] = Convert.ToByte(modeNumber);
        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_SETTINGS_CMD, dataBuffer, node, true);
    }

    /// <summary>
    /// The payload is channel, mode and a zero byte. The three-byte form, like the two-byte one,
    /// ends in 1 in WriteGroupSettings.
    /// </summary>
    private void WriteCommandEntry(int channel, int modeNumber, Node node)
    {
        var dataBuffer = new byte[3];
        dataBuffer[0] = Convert.ToByte(channel);
        dataBuffer[1] = Convert.ToByte(modeNumber);
        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_CHANNEL_SETTINGS_CMD, dataBuffer, node, true);
    }

    /// <summary>
    /// Issues five separate reads; only the TASK_LEVEL response adds the row. Fields from earlier
    /// responses appear in that row only if they were handled before it.
    /// </summary>
    internal virtual void ReadModeSettings(Node node)
    {
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, HOLD_TIME, 1, HandleGeneralMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, PROLONG_TIME, 1, HandleGeneralMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, POWER_UP, 1, HandleGeneralMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, BACKGROUND_LEVEL, 1, HandleGeneralMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, TASK_LEVEL, 2, HandleGeneralMessage, node);
    }

    /// <summary>
    /// Convert.ToUInt16 throws for negative or over-65535 values. Reversing on little-endian hosts
    /// yields big-endian order: 300 = 0x012C becomes {0x01, 0x2C}.
    /// </summary>
    internal virtual void WriteGeneralSettings(ActiLumeWirelessModeGeneralData generalData, Node node)
    {
        byte[] calibratedSetpointBytes = BitConverter.GetBytes(Convert.ToUInt16(generalData.CalibratedSetpoint));
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(calibratedSetpointBytes);
        }

        // The casts keep only the low byte, so these values rely on the range checks in
        // QueueGeneralSettingsWrite.
        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, HOLD_TIME, new byte[] { (byte)generalData.HoldTimer }, node);
        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, PROLONG_TIME, new byte[] { (byte)generalData.ProlongTimer }, node);
        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, POWER_UP, new byte[] { (byte)generalData.LightStatus }, node);
        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, BACKGROUND_LEVEL, new byte[] { (byte)generalData.BackgroundLevel }, node);
        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, TASK_LEVEL, calibratedSetpointBytes, node);
    }

    /// <summary>
    /// Dispatches on the response's bank address, because every read in ReadModeSettings shares
    /// this one callback.
    /// </summary>
    internal virtual void HandleGeneralMessage(AMsg message)
    {
        byte privateReadData = message.Addr;

        if (privateReadData == HOLD_TIME)
        {
            GeneralDataReadBuffer.HoldTimer = message.Data[0];
            return;
        }

        if (privateReadData == PROLONG_TIME)
        {
            GeneralDataReadBuffer.ProlongTimer = message.Data[0];
            return;
        }

        if (privateReadData == POWER_UP)
        {
            // Only bit 0 of the power-up byte is kept.
            GeneralDataReadBuffer.LightStatus = message.Data[0] & 1;
            return;
        }

        if (privateReadData == BACKGROUND_LEVEL)
        {
            GeneralDataReadBuffer.BackgroundLevel = message.Data[0];
            return;
        }

        if (privateReadData == TASK_LEVEL)
        {
            // Rebuilds the big-endian value: {0x01, 0x2C} gives 1 * 256 + 44 = 300, matching what
            // WriteGeneralSettings writes.
            GeneralDataReadBuffer.CalibratedSetpoint = (message.Data[0] << 8) + message.Data[1];
            AddGeneralValueRow(GeneralDataReadBuffer);
        }
    }

    internal virtual void AddGeneralValueRow(ActiLumeWirelessModeGeneralData actiLumeModeGeneralData)
    {
        var collection = FeatureData[Utility.FeatureSet.ActiLumeWirelessMode.GeneralValues].Rows;
        collection.Add(new object[]{actiLumeModeGeneralData.HoldTimer, actiLumeModeGeneralData.ProlongTimer,
            actiLumeModeGeneralData.LightStatus, actiLumeModeGeneralData.BackgroundLevel,
            actiLumeModeGeneralData.CalibratedSetpoint});
    }

    /// <summary>
    /// Adds one single-column row to the GroupValues table.
    /// </summary>
    void CreateDataSet(ActiLumeWirelessModeGroupData actiLumeModeGroupData)
    {
        var collection = FeatureData[Utility.FeatureSet.ActiLumeWirelessMode.GroupValues].Rows;
        collection.Add(new object[]{actiLumeModeGroupData.OccupancyMode});
    }

    /// <summary>
    /// Reads the single occupancy byte at offset 4 of the channel bank.
    /// </summary>
    void ReadMemoryBankModesNt(Node node)
    {
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB, BASIC_CONTROL_CONFIGURATION, 1, HandleGroupMessage, node);
    }

    /// <summary>
    /// The three-argument overload runs as the queued write action. The call inside binds to the
    /// two-argument virtual overload that writes the individual fields.
    /// </summary>
    void WriteGeneralSettings(ActiLumeWirelessModeGeneralData generalData, int modeNumber, Node node)
    {
        UnlockMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, node);
        WriteGeneralSettings(generalData, node);
        // Same command as the selection entry, but the second byte is 1 instead of 0.
        byte[] dataBuffer = new byte[] { (byte)modeNumber, 1 };
        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_SETTINGS_CMD, dataBuffer, node, true);
        LockMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, node);
    }

    void WriteGroupSettings(ActiLumeWirelessModeGroupData groupData, int group, int modeNumber, Node node)
    {
        // Only channel numbers up to NUMBER_OF_CHANNELS are accepted. The exception is thrown when
        // the queued action runs, not when it is queued.
        if (group > NUMBER_OF_CHANNELS)
        {
            throw new InvalidOperationException(Strings.LocalizedText088);
        }

        // Not masked here; range checking happens in QueueGroupSettingsWrite.
        byte occupancyMode = (byte)groupData.OccupancyMode;
        UnlockMemoryBank(CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB, node);
        WriteMemoryBank(CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB, BASIC_CONTROL_CONFIGURATION, new byte[] { occupancyMode }, node);
        byte[] dataBuffer = new byte[] { (byte)group, (byte)modeNumber, 1 };
        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_CHANNEL_SETTINGS_CMD, dataBuffer, node, true);
        LockMemoryBank(CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB, node);
    }

    void HandleGroupMessage(AMsg message)
    {
        // Responses for other offsets are ignored and do not add a row.
        if (message.Addr != BASIC_CONTROL_CONFIGURATION)
        {
            return;
        }

        // Only the low two bits are kept, giving 0..3, although writes accept only 0..2.
        _groupDataReadBuffer.OccupancyMode = message.Data[0] & 3;
        CreateDataSet(_groupDataReadBuffer);
        // Resetting after the row is added gives the next response an empty buffer.
        _groupDataReadBuffer = new ActiLumeWirelessModeGroupData();
    }
}
