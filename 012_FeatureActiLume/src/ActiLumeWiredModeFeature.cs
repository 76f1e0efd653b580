using FeatureGenerics;
using FeatureGenerics.Scripts;
using CommLayer;
using FeatureActiLume;
using FeatureActiLume.Scripts;
using System;
using System.Collections.Generic;
using System.Data;
using NetworkLayout;
using CommLayerInterface;
using System.Linq;
using Utility;

/// <summary>
/// Feature script for the per-mode settings of a wired node, read and written through memory banks
/// 0x6440 to 0x6443 and the command entry bank 0x643D.
/// </summary>
internal class ActiLumeWiredModeFeature : FeatureScript
{
    /// <summary>
    /// The addresses below are byte offsets inside this bank. Each one is read and written one byte
    /// at a time, except TASK_LEVEL, which holds two bytes.
    /// </summary>
    private const ushort CONTROLS_APPLICATION_MODE_SETTINGS_MB = 0x6440;

    private const byte HOLD_TIME = 4;
    private const byte SMART_TIME = 5;
    private const byte DWELL_TIME = 6;
    private const byte PROLONG_TIME = 7;
    private const byte POWER_UP = 9;
    private const byte BACKGROUND_LEVEL = 10;
    private const byte TASK_LEVEL = 14;
    private const byte GRACE = 8;
    private const byte MAN_OVERRIDE_BEHAVIOUR = 13;
    private const byte DAYLIGHT_REG_CUTOFF = 19;

    private const ushort CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB = 0x6441;

    private const byte BASIC_CONTROL_CONFIGURATION = 4;
    private const byte EXTENDED_CONTROL_CONFIGURATION = 5;
    private const byte LOCAL_OCCUPANCY_SWITCH_ON_LEVEL = 6;

    private const ushort GROUP_BASED_LINKING_MB = 0x6443;

    private const byte GROUP_BASED_LINKING_ADDR = 4;

    private const ushort MODE_BASED_LINKING_MB = 0x6442;

    private const byte MODE_BASED_LINKING_ADDR = 4;

    /// <summary>
    /// Every command entry names a mode, and for channel settings also a group. The node has to get
    /// it before the matching settings bank is read or written.
    /// </summary>
    private const ushort CONTROLS_COMMAND_ENTRY_MB = 0x643D;

    private const byte APPLICATION_MODE_SETTINGS_CMD = 0x70;
    private const byte APPLICATION_MODE_CHANNEL_SETTINGS_CMD = 0x71;
    private const byte APPLICATION_MODE_GROUPBASED_LINKING_CMD = 0x73;
    private const byte APPLICATION_MODE_MODEBASED_LINKING_CMD = 0x72;

    private readonly bool _fullFunctionality;
    private ActiLumeWiredModeGeneralData _generalDataReadBuffer;
    private ActiLumeWiredModeGroupData _groupDataReadBuffer;
    
    /// <summary>
    /// The column order of each table has to match the order of the values given to Rows.Add in the
    /// SetRead methods, because rows are added by position and not by column name.
    /// </summary>
    internal ActiLumeWiredModeFeature(ICommunicationManager commManager, bool fullFunctionality) : base(commManager)
    {
        _fullFunctionality = fullFunctionality;

        DataTable generalDataTable = new DataTable(FeatureSet.ActiLumeWiredMode.GeneralValues);
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWiredMode.HoldTimer, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWiredMode.ProlongTimer, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWiredMode.SmartTimer, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWiredMode.LightStatusOnPowerUp, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWiredMode.BackgroundLevel, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWiredMode.DwellTime, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWiredMode.CalibratedSetpoint, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWiredMode.DaylightRegulationCutoff, typeof(byte));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWiredMode.GraceTimer, typeof(int));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWiredMode.GraceFading, typeof(bool));
        generalDataTable.Columns.Add(FeatureSet.ActiLumeWiredMode.RetentionTime, typeof(int));
        
        DataTable groupModel = new DataTable();
        groupModel.Columns.Add(FeatureSet.ActiLumeWiredMode.GroupOccupancyMode, typeof(int));
        groupModel.Columns.Add(FeatureSet.ActiLumeWiredMode.GroupDaylightOverride, typeof(bool));
        groupModel.Columns.Add(FeatureSet.ActiLumeWiredMode.GroupDaylightSwitching, typeof(bool));
        groupModel.Columns.Add(FeatureSet.ActiLumeWiredMode.GroupDaylightRegulation, typeof(bool));
        groupModel.Columns.Add(FeatureSet.ActiLumeWiredMode.GroupDaylightOffset, typeof(int));
        groupModel.Columns.Add(FeatureSet.ActiLumeWiredMode.GroupLocalOccupancySwitchOnLevel, typeof(int));

        DataTable groupBasedLinkingTable = new DataTable();
        groupBasedLinkingTable.Columns.Add(StringTable.Get(7219), typeof(int));
        
        DataTable modeBasedLinkingTable = new DataTable();
        modeBasedLinkingTable.Columns.Add(StringTable.Get(7219), typeof(int));

        FeatureData.Add(FeatureSet.ActiLumeWiredMode.GeneralValues, generalDataTable);
        FeatureData.Add(FeatureSet.ActiLumeWiredMode.GroupValues, groupModel);
        FeatureData.Add(FeatureSet.ActiLumeWiredMode.GroupBasedLinking, groupBasedLinkingTable);
        FeatureData.Add(FeatureSet.ActiLumeWiredMode.ModeBasedLinking, modeBasedLinkingTable);
    }

    public override List<ushort> UsedMemoryBanks()
    {
        // These literals are the four settings banks declared above. The command entry bank 0x643D
        // is not in this list.
        return new List<ushort>{0x6440, 0x6441, 0x6442, 0x6443};
    }

    /// <summary>
    /// Used to read the general data for a specified mode
    /// </summary>
    /// <param name="modeNumber"></param>
    /// <param name="node">The node to read the general data from</param>
    internal void RefreshModeSettings(int modeNumber, NetworkNode node)
    {
        string feature;
        List<Action> actions;
        feature = FeatureSet.ActiLumeWiredMode.GeneralValues;
        // The table is emptied and a new read buffer is made before queuing, so values from an
        // earlier read cannot be mixed into the row built from these replies.
        FeatureData[feature].Clear();
        _generalDataReadBuffer = new ActiLumeWiredModeGeneralData();
        // The command entry selects the mode on the node and has to come before the bank reads.
        // Without it the reads would return whatever mode was selected last.
        actions = new List<Action> { () => WriteCommandEntryApplicationModeSettings(modeNumber, node), () => ReadMemoryBankGeneralDataWired(node) };
        QueueActions(actions, feature, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Used to read the channel specific data for a specified mode
    /// </summary>
    /// <param name="modeNumber"></param>
    /// <param name="numberOfChannels"></param>
    /// <param name="node">The node to read the group data from</param>
    internal void RefreshChannelSettings(int modeNumber, int numberOfChannels, NetworkNode node)
    {
        string feature;
        List<Action> actions;
        feature = FeatureSet.ActiLumeWiredMode.GroupValues;
        FeatureData[feature].Clear();
        _groupDataReadBuffer = new ActiLumeWiredModeGroupData();

        // Each channel gets a select command followed by its three reads. One row is built per
        // channel, in channel order.
        actions = new List<Action>();

        for (int channel = NumericConstants.ZERO; channel < numberOfChannels; channel++)
        {
            // Groups are numbered from 1 and channels from 0. The local is declared inside the
            // loop, so each lambda captures its own value rather than the last one.
            int group = channel + 1;

            actions.Add(() => WriteCommandEntryChannelApplicationModeSettings(group, modeNumber, node));
            actions.Add(() => ReadMemoryBankChannelData(node));
        }

        QueueActions(actions, feature, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Used to read the mode based linking data for the specified mode
    /// </summary>
    /// <param name="modeNumber"></param>
    /// <param name="node">The node to read the mode based linking data for</param>
    internal void RefreshModeLinking(int modeNumber, NetworkNode node)
    {
        string feature;
        List<Action> actions;
        feature = FeatureSet.ActiLumeWiredMode.ModeBasedLinking;
        // The list is built before the table is cleared. Nothing runs until the queue executes the
        // actions, so this order has no effect.
        actions = new List<Action> { () => WriteCommandEntryApplicationModeModebasedLinking(modeNumber, node), () => ReadMemoryBankModeBasedLinkingDataWired(node) };
        FeatureData[feature].Clear();
        QueueActions(actions, feature, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Used to read the group based linking data for the specified mode
    /// </summary>
    /// <param name="modeNumber"></param>
    /// <param name="node">The node to read the group based linking data for</param>
    internal void RefreshGroupLinking(int modeNumber, NetworkNode node)
    {
        string feature;
        List<Action> actions;
        feature = FeatureSet.ActiLumeWiredMode.GroupBasedLinking;
        actions = new List<Action> { () => WriteCommandEntryApplicationModeGroupbasedLinking(modeNumber, node), () => ReadMemoryBankGroupBasedLinkingDataWired(node) };
        FeatureData[feature].Clear();
        QueueActions(actions, feature, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Used to set general data on an actilume per mode basis using wired protocol.
    /// </summary>
    /// <param name="generalData">The data to write</param>
    /// <param name="modeNumber"></param>
    /// <param name="node">The node to write to</param>
    internal void SaveGeneralModeSettings(ActiLumeWiredModeGeneralData generalData, int modeNumber, NetworkNode node)
    {
        string feature;
        List<Action> actions;
        if (generalData == null)
        {
            throw new ArgumentNullException(StringTable.Get(8138));
        }
        // The properties checked here are the values stored at the bank addresses listed in
        // WriteMemoryBankGeneralDataWired. For example, HoldTimer goes to HOLD_TIME and CalibratedSetpoint goes
        // to TASK_LEVEL.
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(8134), generalData.HoldTimer, NumericConstants.ZERO, ConstantTable.arr(22));
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(8144), generalData.SmartTimer, NumericConstants.ZERO, ConstantTable.arr(22));
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(8173), generalData.BackgroundLevel, NumericConstants.ZERO, ConstantTable.arr(21));
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(8189), generalData.DwellTime, NumericConstants.ZERO, 15);
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(8101), generalData.CalibratedSetpoint, NumericConstants.ZERO, ConstantTable.arr(19));
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(8183), generalData.LightStatus, NumericConstants.ZERO, 1);
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(8090), generalData.DaylightRegulationCutoff, NumericConstants.ZERO, ConstantTable.arr(24));
        // Grace and manual override settings only exist with full functionality
        if (_fullFunctionality)
        {
            FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(8118), generalData.GraceTimer, NumericConstants.ZERO, 7);
            FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(8003), generalData.RetentionTime, NumericConstants.ZERO, 7);
        }
        // && binds tighter than ||. ProlongTimer is therefore accepted when it lies in 0..arr(23) or is
        // exactly arr(20). Any value strictly between those two, or above arr(20), is rejected.
        if (generalData.ProlongTimer < NumericConstants.ZERO || generalData.ProlongTimer > ConstantTable.arr(23)
                                                     && generalData.ProlongTimer < ConstantTable.arr(20)
                                                     || generalData.ProlongTimer > ConstantTable.arr(20))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(8017), StringTable.Get(8044)));
        }

        feature = FeatureSet.ActiLumeWiredMode.GeneralValues;
        // The cached general values are dropped because the node content no longer matches them. A
        // refresh fills the table again.
        FeatureData[feature].Clear();

        // The command entry selects the mode before the bank is unlocked and written.
        actions = new List<Action> { () => WriteCommandEntryApplicationModeSettings(modeNumber, node), () => WriteMemoryBankGeneralDataWired(generalData, modeNumber, node) };
        QueueActions(actions, feature, ReadWriteStatus.Write, node);
    }
    
    /// <summary>
    /// Used to set channel data on an actilume per mode basis using wired protocol.
    /// </summary>
    /// <param name="groupData">The data to write, one entry per channel</param>
    /// <param name="modeNumber"></param>
    /// <param name="numberOfChannels"></param>
    /// <param name="node">The node to write to</param>
    internal void SaveChannelModeSettings(List<ActiLumeWiredModeGroupData> groupData, int modeNumber, int numberOfChannels, NetworkNode node)
    {
        List<Action> actions;
        // Validation covers every channel up to numberOfChannels, including the channels skipped
        // below. groupData must hold at least numberOfChannels entries, or indexing throws
        // ArgumentOutOfRangeException.
        ValidateGroupData(groupData, numberOfChannels);

        FeatureData[FeatureSet.ActiLumeWiredMode.GroupValues].Clear();

        actions = new List<Action>();

        for (int channel = NumericConstants.ZERO; channel < numberOfChannels; channel++)
        {
            // Without full functionality only the first four channels are written
            if (channel > 3 && !_fullFunctionality)
            {
                continue;
            }

            int group = channel + 1;
            // The element is copied to a local so that each queued lambda writes its own channel.
            ActiLumeWiredModeGroupData thisGroupData = groupData[channel];

            actions.Add(() => WriteCommandEntryChannelApplicationModeSettings(group, modeNumber, node));
            actions.Add(() => WriteGroupDataTask(thisGroupData, group, modeNumber, node));
        }

        QueueActions(actions, FeatureSet.ActiLumeWiredMode.GroupValues, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Used to set the Group Based linking data for the specified modenumber
    /// </summary>
    /// <param name="groupBasedLinkingData">The data to write</param>
    /// <param name="modeNumber"></param>
    /// <param name="node">The node to write to</param>
    internal void SaveGroupLinking(List<int> groupBasedLinkingData, int modeNumber, NetworkNode node)
    {
        string feature;
        List<Action> actions;
        if (groupBasedLinkingData == null)
        {
            throw new ArgumentNullException(StringTable.Get(8057));
        }
        // The node stores exactly two group links in a single byte, so any other count is
        // rejected.
        if (groupBasedLinkingData.Count != NumericConstants.TWO)
        {
            throw new ArgumentException(FeatureActiLume.Strings.LocalizedText019);
        }
        // Each link takes two bits, and only 0..2 is accepted. For example, a value of 3 or -1
        // throws here.
        if (groupBasedLinkingData.Any(d => d < 0 || d > 2))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7951), StringTable.Get(7957)));
        }

        feature = FeatureSet.ActiLumeWiredMode.GroupBasedLinking;
        FeatureData[feature].Clear();

        actions = new List<Action> { () => WriteCommandEntryApplicationModeGroupbasedLinking(modeNumber, node), () => WriteMemoryBankGroupBasedLinkingDataWired(groupBasedLinkingData, modeNumber, node) };
        QueueActions(actions, feature, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Used to set the Mode Based linking data for the specified modenumber
    /// </summary>
    /// <param name="modeBasedLinkingData">The data to write</param>
    /// <param name="modeNumber"></param>
    /// <param name="node">The node to write to</param>
    internal void SaveModeLinking(List<int> modeBasedLinkingData, int modeNumber, NetworkNode node)
    {
        string feature;
        List<Action> actions;
        if (modeBasedLinkingData == null)
        {
            throw new ArgumentNullException(StringTable.Get(7977));
        }
        // The values are limited to 0..2 because each one is packed into two bits. The writer
        // indexes entries 0..15, so the list has to hold at least sixteen values.
        if (modeBasedLinkingData.Any(d => d < 0 || d > 2))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7996), StringTable.Get(7875)));
        }

        feature = FeatureSet.ActiLumeWiredMode.ModeBasedLinking;
        FeatureData[feature].Clear();

        actions = new List<Action> { () => WriteCommandEntryApplicationModeModebasedLinking(modeNumber, node), () => WriteMemoryBankModeBasedLinkingDataWired(modeBasedLinkingData, modeNumber, node) };
        QueueActions(actions, feature, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Queues the general mode settings command entry for the given mode
    /// </summary>
    /// <param name="modeNumber">The mode to select</param>
    /// <param name="node">The node to send the command to</param>
    internal void QueueGeneralModeCommand(int modeNumber, NetworkNode node)
    {
        // The second byte is 1 here, the same as the entry sent after a bank write. The selecting
        // entries used before reads and writes leave it at 0.
        byte[] parameters = new byte[NumericConstants.TWO];
        // Convert.ToByte throws OverflowException for a mode number outside 0..255.
        parameters[NumericConstants.ZERO] = Convert.ToByte(modeNumber);
        parameters[NumericConstants.ONE] = 1;

        string feature = FeatureSet.ActiLumeWiredMode.GeneralValues;

        QueueAction(() => WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_SETTINGS_CMD, parameters, node, true), feature, ReadWriteStatus.Command, node);
    }

    /// <summary>
    /// Queues the channel mode settings command entry for the given mode
    /// </summary>
    /// <param name="modeNumber">The mode to select</param>
    /// <param name="node">The node to send the command to</param>
    internal void QueueChannelModeCommand(int modeNumber, NetworkNode node)
    {
        byte[] parameters = new byte[NumericConstants.TWO];
        parameters[NumericConstants.ZERO] = Convert.ToByte(modeNumber);
        parameters[NumericConstants.ONE] = 1;

        string feature = FeatureSet.ActiLumeWiredMode.GroupValues;

        QueueAction(() => WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_CHANNEL_SETTINGS_CMD, parameters, node, true), feature, ReadWriteStatus.Command, node);
    }

    /// <summary>
    /// Queues the mode based linking command entry for the given mode
    /// </summary>
    /// <param name="modeNumber">The mode to select</param>
    /// <param name="node">The node to send the command to</param>
    internal void QueueModeLinkingCommand(int modeNumber, NetworkNode node)
    {
        byte[] parameters = new byte[NumericConstants.TWO];
        parameters[NumericConstants.ZERO] = Convert.ToByte(modeNumber);
        parameters[NumericConstants.ONE] = 1;

        string feature = FeatureSet.ActiLumeWiredMode.ModeBasedLinking;

        QueueAction(() => WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_MODEBASED_LINKING_CMD, parameters, node, true), feature, ReadWriteStatus.Command, node);
    }

    /// <summary>
    /// Queues the group based linking command entry for the given mode
    /// </summary>
    /// <param name="modeNumber">The mode to select</param>
    /// <param name="node">The node to send the command to</param>
    internal void QueueGroupLinkingCommand(int modeNumber, NetworkNode node)
    {
        byte[] parameters = new byte[NumericConstants.TWO];
        parameters[NumericConstants.ZERO] = Convert.ToByte(modeNumber);
        parameters[NumericConstants.ONE] = 1;

        string feature = FeatureSet.ActiLumeWiredMode.GroupBasedLinking;

        QueueAction(() => WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_GROUPBASED_LINKING_CMD, parameters, node, true), feature, ReadWriteStatus.Command, node);
    }

    private void SetReadGeneralDataTask(ActiLumeWiredModeGeneralData actiLumeWiredModeGeneralData)
    {
        var generalValues = FeatureData[FeatureSet.ActiLumeWiredMode.GeneralValues].Rows;

        // These values are placed in the column order set up in the constructor: HoldTimer,
        // ProlongTimer, SmartTimer, LightStatusOnPowerUp, BackgroundLevel, DwellTime,
        // CalibratedSetpoint, DaylightRegulationCutoff, GraceTimer, GraceFading, RetentionTime.
        generalValues.Add(actiLumeWiredModeGeneralData.HoldTimer, actiLumeWiredModeGeneralData.ProlongTimer, actiLumeWiredModeGeneralData.SmartTimer,
            actiLumeWiredModeGeneralData.LightStatus, actiLumeWiredModeGeneralData.BackgroundLevel, actiLumeWiredModeGeneralData.DwellTime,
            actiLumeWiredModeGeneralData.CalibratedSetpoint, actiLumeWiredModeGeneralData.DaylightRegulationCutoff, actiLumeWiredModeGeneralData.GraceTimer,
            actiLumeWiredModeGeneralData.GraceFading, actiLumeWiredModeGeneralData.RetentionTime);
    }

    private void SetReadGroupData(ActiLumeWiredModeGroupData actiLumeWiredModeGroupData)
    {
        var groupValues = FeatureData[FeatureSet.ActiLumeWiredMode.GroupValues].Rows;

        // The order is GroupOccupancyMode, GroupDaylightOverride, GroupDaylightSwitching,
        // GroupDaylightRegulation, GroupDaylightOffset, GroupLocalOccupancySwitchOnLevel.
        groupValues.Add(actiLumeWiredModeGroupData.OccupancyMode, actiLumeWiredModeGroupData.DaylightOverride,
            actiLumeWiredModeGroupData.DaylightSwitching, actiLumeWiredModeGroupData.DaylightRegulation,
            actiLumeWiredModeGroupData.DaylightOffset, actiLumeWiredModeGroupData.SwitchOnLevel);
    }

    private void SetReadGroupBasedLinkingData(IEnumerable<int> groupBasedLinkingData)
    {
        foreach (int t in groupBasedLinkingData)
        {
            // Each link becomes its own row in the single-column table, so the row index is the
            // link position.
            FeatureData[FeatureSet.ActiLumeWiredMode.GroupBasedLinking].Rows.Add(t);
        }
    }

    private void SetReadModeBasedLinkingData(IEnumerable<int> modeBasedLinkingData)
    {
        foreach (int t in modeBasedLinkingData)
        {
            FeatureData[FeatureSet.ActiLumeWiredMode.ModeBasedLinking].Rows.Add(t);
        }
    }

    /// <summary>
    /// Requests every general setting of the selected mode from the given node
    /// </summary>
    /// <param name="node">The node to retrieve the information from</param>
    private void ReadMemoryBankGeneralDataWired(NetworkNode node)
    {
        // DAYLIGHT_REG_CUTOFF must stay the last request. The row is added when that address is
        // processed, so any reply handled after it would be missing from the row.
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, HOLD_TIME, 1, ProcessGeneralDataMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, SMART_TIME, 1, ProcessGeneralDataMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, DWELL_TIME, 1, ProcessGeneralDataMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, PROLONG_TIME, 1, ProcessGeneralDataMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, GRACE, 1, ProcessGeneralDataMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, POWER_UP, 1, ProcessGeneralDataMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, BACKGROUND_LEVEL, 1, ProcessGeneralDataMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, MAN_OVERRIDE_BEHAVIOUR, 1, ProcessGeneralDataMessage, node);
        // TASK_LEVEL is the only two-byte field. ProcessGeneralDataMessage joins it as big endian.
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, TASK_LEVEL, 2, ProcessGeneralDataMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, DAYLIGHT_REG_CUTOFF, 1, ProcessGeneralDataMessage, node);
    }
    
    /// <summary>
    /// Requests the channel settings of the selected channel from the given node
    /// </summary>
    /// <param name="node">The node to retrieve the information from</param>
    private void ReadMemoryBankChannelData(NetworkNode node)
    {
        // LOCAL_OCCUPANCY_SWITCH_ON_LEVEL must stay last, because its reply closes the row for
        // this channel and starts a new buffer.
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB, BASIC_CONTROL_CONFIGURATION, 1, ProcessChannelDataMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB, EXTENDED_CONTROL_CONFIGURATION, 1, ProcessChannelDataMessage, node);
        ReadMemoryBank(CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB, LOCAL_OCCUPANCY_SWITCH_ON_LEVEL, 1, ProcessChannelDataMessage, node);
    }

    /// <summary>
    /// Retrieve the group based linking data from the given node
    /// </summary>
    /// <param name="node">The node to retrieve the information from</param>
    private void ReadMemoryBankGroupBasedLinkingDataWired(NetworkNode node)
    {
        ReadMemoryBank(GROUP_BASED_LINKING_MB, GROUP_BASED_LINKING_ADDR, 1, ProcessGroupBasedLinkingMessage, node);
    }

    /// <summary>
    /// Retrieve the mode based linking data from the given node
    /// </summary>
    /// <param name="node">The node to retrieve the information from</param>
    private void ReadMemoryBankModeBasedLinkingDataWired(NetworkNode node)
    {
        // Four bytes hold sixteen two-bit mode links.
        ReadMemoryBank(MODE_BASED_LINKING_MB, MODE_BASED_LINKING_ADDR, 4, ProcessModeBasedLinkingMessage, node);
    }

    /// <summary>
    /// Writes the given <paramref name="generalData"/> to the mode settings memory bank of the node.
    /// </summary>
    private void WriteMemoryBankGeneralDataWired(ActiLumeWiredModeGeneralData generalData, int modeNumber, NetworkNode node)
    {
        byte[] commandEntry;
        byte graceParameter = 0;

        if (_fullFunctionality)
        {
            byte graceFading = (byte)(generalData.GraceFading ? 1 : 0);
            // Bit 3 is the fade flag and bits 0..2 are the timer. For example, fade on with timer
            // 5 gives 0x08 | 0x05 = 0x0D. Without full functionality the byte stays 0 and is never
            // written.
            graceParameter = (byte)((byte)(graceFading << 3) | (byte)generalData.GraceTimer);
        }

        // The bank is unlocked before the writes and locked again after the closing command entry.
        // Every writer below uses the same bracket.
        UnlockMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, node);

        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, HOLD_TIME, new[] { (byte)generalData.HoldTimer }, node);

        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, SMART_TIME, new[] { (byte)generalData.SmartTimer }, node);

        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, DWELL_TIME, new[] { (byte)generalData.DwellTime }, node);

        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, PROLONG_TIME, new[] { (byte)generalData.ProlongTimer }, node);

        // Grace settings only exist with full functionality
        if (_fullFunctionality)
        {
            WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, GRACE, new[] { graceParameter }, node);
        }

        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, POWER_UP, new[] { (byte)generalData.LightStatus }, node);

        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, BACKGROUND_LEVEL, new[] { (byte)generalData.BackgroundLevel }, node);

        // Manual override behaviour only exists with full functionality
        if (_fullFunctionality)
        {
            WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, MAN_OVERRIDE_BEHAVIOUR, new[] { (byte)generalData.RetentionTime }, node);
        }

        // Written as two bytes, most significant first. For example, 300 gives 0x01 0x2C.
        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, TASK_LEVEL, Conversion.ToBigEndianByteArray((ushort)generalData.CalibratedSetpoint), node);

        WriteMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, DAYLIGHT_REG_CUTOFF, new[] { generalData.DaylightRegulationCutoff }, node);

        commandEntry = new byte[NumericConstants.TWO];
        commandEntry[NumericConstants.ZERO] = Convert.ToByte(modeNumber);
        commandEntry[NumericConstants.ONE] = 1;

        // This closing entry uses 1 as its second byte, while the selecting entry sent before the
        // writes uses 0.
        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_SETTINGS_CMD, commandEntry, node, true);

        LockMemoryBank(CONTROLS_APPLICATION_MODE_SETTINGS_MB, node);
    }
    
    private void WriteGroupDataTask(ActiLumeWiredModeGroupData groupData, int group, int modeNumber, NetworkNode node)
    {
        byte daylightOffsetParameter = 0;
        // The daylight offset is only written for groups above the first one
        if (group > 1)
        {
            daylightOffsetParameter = (byte)(groupData.DaylightOffset << 2);
        }

        // OccupancyMode takes bits 0..1 and the daylight offset takes bits 2..4. For example, OccupancyMode 2 with
        // daylight offset 5 gives 0x02 | 0x14 = 0x16. ProcessChannelDataMessage splits the byte with the
        // masks 0x03 and 0x1C.
        byte firstParameters = (byte)(groupData.OccupancyMode | daylightOffsetParameter);

        byte thirdParameters = (byte)(groupData.DaylightOverride ? 1 : 0);
        byte fourthParameters = (byte)((groupData.DaylightSwitching ? 1 : 0) << 1);
        byte fifthParameters = (byte)((groupData.DaylightRegulation ? 1 : 0) << 2);

        // Bit 0 is daylight override, bit 1 is daylight switching and bit 2 is daylight regulation. For example, override and regulation
        // gives 0x05.
        byte setParameters = (byte)(thirdParameters | fourthParameters | fifthParameters);

        UnlockMemoryBank(CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB, node);

        WriteMemoryBank(CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB, BASIC_CONTROL_CONFIGURATION, new[] { firstParameters }, node);

        WriteMemoryBank(CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB, EXTENDED_CONTROL_CONFIGURATION, new[] { setParameters }, node);

        WriteMemoryBank(CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB, LOCAL_OCCUPANCY_SWITCH_ON_LEVEL, new[] { (byte)groupData.SwitchOnLevel }, node);

        // The channel entry carries the group before the mode, so it is three bytes, not two.
        byte[] parameters = new byte[3];
        parameters[NumericConstants.ZERO] = Convert.ToByte(group);
        parameters[NumericConstants.ONE] = Convert.ToByte(modeNumber);
        parameters[NumericConstants.TWO] = 1;

        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_CHANNEL_SETTINGS_CMD, parameters, node, true);

        LockMemoryBank(CONTROLS_APPLICATION_MODE_CHANNEL_SETTINGS_MB, node);
    }

    /// <summary>
    /// Sets the <paramref name="groupBasedLinkingData"/> in the <see cref="NetworkNode"/>.
    /// </summary>
    /// <param name="groupBasedLinkingData">The two group based links to write.</param>
    /// <param name="modeNumber">The mode to write the links for.</param>
    /// <param name="node">The node to write to.</param>
    private void WriteMemoryBankGroupBasedLinkingDataWired(List<int> groupBasedLinkingData, int modeNumber, NetworkNode node)
    {
        // The first link takes bits 0..1 and the second takes bits 2..3. For example, [1, 2] gives
        // 0x01 | 0x08 = 0x09.
        byte firstExpectedParameters = (byte)(groupBasedLinkingData[NumericConstants.ZERO] |
                                              groupBasedLinkingData[NumericConstants.ONE] << 2);

        //Command Entry
        byte[] commandEntry;

        // Unlock the memory bank
        UnlockMemoryBank(GROUP_BASED_LINKING_MB, node);

        WriteMemoryBank(GROUP_BASED_LINKING_MB, GROUP_BASED_LINKING_ADDR, new[] { firstExpectedParameters }, node);

        commandEntry = new byte[NumericConstants.TWO];
        commandEntry[NumericConstants.ZERO] = Convert.ToByte(modeNumber);
        commandEntry[NumericConstants.ONE] = 1;

        //Write Command Entry
        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_GROUPBASED_LINKING_CMD, commandEntry, node, true);

        //Lock the memory bank
        LockMemoryBank(GROUP_BASED_LINKING_MB, node);
    }

    /// <summary>
    /// Sets the <paramref name="modeBasedLinkingData"/> in the <see cref="NetworkNode"/>.
    /// </summary>
    /// <param name="modeBasedLinkingData">The sixteen mode based links to write, four per byte.</param>
    /// <param name="modeNumber">The mode to write the links for.</param>
    /// <param name="node">The node to write to.</param>
    private void WriteMemoryBankModeBasedLinkingDataWired(List<int> modeBasedLinkingData, int modeNumber, NetworkNode node)
    {
        //Command Entry
        byte[] commandEntry;

        //Command parameters
        byte[] parameters = new byte[NumericConstants.FOUR];

        // The lowest list index takes the lowest bit pair. For example, 1, 2, 0, 1 gives 0x01 |
        // 0x08 | 0x00 | 0x40 = 0x49. ProcessModeBasedLinkingMessage unpacks the bytes in the same
        // order.
        parameters[0] = (byte)(modeBasedLinkingData[0] | modeBasedLinkingData[1] << 2 |
                               modeBasedLinkingData[2] << 4 | modeBasedLinkingData[3] << 6);

        parameters[1] = (byte)(modeBasedLinkingData[4] | modeBasedLinkingData[5] << 2 |
                               modeBasedLinkingData[6] << 4 | modeBasedLinkingData[7] << 6);

        parameters[2] = (byte)(modeBasedLinkingData[8] | modeBasedLinkingData[9] << 2 |
                               modeBasedLinkingData[10] << 4 | modeBasedLinkingData[11] << 6);

        parameters[3] = (byte)(modeBasedLinkingData[12] | modeBasedLinkingData[13] << 2 |
                               modeBasedLinkingData[14] << 4 | modeBasedLinkingData[15] << 6);

        // Unlock Memory Bank
        UnlockMemoryBank(MODE_BASED_LINKING_MB, node);

        WriteMemoryBank(MODE_BASED_LINKING_MB, MODE_BASED_LINKING_ADDR, parameters, node);

        commandEntry = new byte[NumericConstants.TWO];
        commandEntry[NumericConstants.ZERO] = Convert.ToByte(modeNumber);
        commandEntry[NumericConstants.ONE] = 1;

        // Write Command Entry
        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_MODEBASED_LINKING_CMD, commandEntry, node, true);

        // Lock memory bank
        LockMemoryBank(MODE_BASED_LINKING_MB, node);
    }

    /// <summary>
    /// Used to set the general mode settings for the Actilume node.
    /// Note: Must be done before writing any memory bank contents
    /// </summary>
    /// <param name="modeNumber">The mode to set</param>
    /// <param name="node">The node to write the general settings to</param>
    private void WriteCommandEntryApplicationModeSettings(int modeNumber, NetworkNode node)
    {
        // The second byte is left at its default of 0 in this selecting entry.
        byte[] parameters = new byte[NumericConstants.TWO];
        parameters[NumericConstants.ZERO] = Convert.ToByte(modeNumber);
        byte[] commandEntry = parameters;

        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_SETTINGS_CMD, commandEntry, node, true);
    }

    /// <summary>
    /// Used to set the general channel mode settings for the Actilume node.
    /// Note: Must be done before writing any memory bank contents
    /// </summary>
    /// <param name="channel">Note, this is not the channel, this is group that the actilume node is in</param>
    /// <param name="modeNumber">The mode number to set</param>
    /// <param name="node">The node to write the general settings to</param>
    private void WriteCommandEntryChannelApplicationModeSettings(int channel, int modeNumber, NetworkNode node)
    {
        // The third byte is left at 0. The entry sent after the channel writes sets it to 1.
        byte[] parameters = new byte[3];
        parameters[NumericConstants.ZERO] = Convert.ToByte(channel);
        parameters[NumericConstants.ONE] = Convert.ToByte(modeNumber);
        byte[] commandEntry = parameters;

        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_CHANNEL_SETTINGS_CMD, commandEntry, node, true);
    }

    /// <summary>
    /// Used to set the general group based linking data for the Actilume node.
    /// Note: Must be done before writing any memory bank contents
    /// </summary>
    /// <param name="modeNumber"></param>
    /// <param name="node"></param>
    private void WriteCommandEntryApplicationModeGroupbasedLinking(int modeNumber, NetworkNode node)
    {
        byte[] parameters = new byte[NumericConstants.TWO];
        parameters[NumericConstants.ZERO] = Convert.ToByte(modeNumber);

        byte[] commandEntry = parameters;

        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_GROUPBASED_LINKING_CMD, commandEntry, node, true);
    }

    /// <summary>
    /// Used to set the general mode based linking data for the Actilume node.
    /// Note: Must be done before writing any memory bank contents
    /// </summary>
    /// <param name="modeNumber"></param>
    /// <param name="node"></param>
    private void WriteCommandEntryApplicationModeModebasedLinking(int modeNumber, NetworkNode node)
    {
        byte[] parameters = new byte[NumericConstants.TWO];
        parameters[NumericConstants.ZERO] = Convert.ToByte(modeNumber);

        byte[] commandEntry = parameters;

        WriteCommandEntry(CONTROLS_COMMAND_ENTRY_MB, APPLICATION_MODE_MODEBASED_LINKING_CMD, commandEntry, node, true);
    }

    /// <summary>
    /// Checks the channel data before it is written
    /// </summary>
    /// <param name="groupData">The data to check, one entry per channel</param>
    /// <param name="numberOfChannels">The number of channels to check</param>
    private void ValidateGroupData(List<ActiLumeWiredModeGroupData> groupData, int numberOfChannels)
    {
        if (groupData == null)
        {
            throw new ArgumentNullException(StringTable.Get(7879));
        }

        for (int channel = NumericConstants.ZERO; channel < numberOfChannels; channel++)
        {
            if (groupData[channel].OccupancyMode < 0 || groupData[channel].OccupancyMode > 2)
            {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7889), StringTable.Get(7919)));
            }

            int group = channel + 1;
            // The daylight offset is checked only from group 2 on, because its bits are written only
            // for those groups.
            if (group > 1 && (groupData[channel].DaylightOffset < 0 || groupData[channel].DaylightOffset > 7))
            {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7907), StringTable.Get(7920)));
            }

            // The switch-on level is stored in a single byte on the node.
            if (groupData[channel].SwitchOnLevel < 0 || groupData[channel].SwitchOnLevel > ConstantTable.arr(21))
            {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7924), StringTable.Get(7824)));
            }
        }
    }

    /// <summary>
    /// Called when a general setting is received when using wired network layout.<para></para>
    /// The last setting completes the row of general values.
    /// </summary>
    /// <param name="message">The message received from initiating node</param>
    private void ProcessGeneralDataMessage(CommunicationMessage message)
    {
        // Replies are matched by address. An address not listed here is ignored and does not
        // change the buffer.
        switch (message.Addr)
        {
            case HOLD_TIME:
                _generalDataReadBuffer.HoldTimer = message.Data[NumericConstants.ZERO];
                return;
            case SMART_TIME:
                _generalDataReadBuffer.SmartTimer = message.Data[NumericConstants.ZERO];
                return;
            case DWELL_TIME:
                _generalDataReadBuffer.DwellTime = message.Data[NumericConstants.ZERO];
                return;
            case PROLONG_TIME:
                _generalDataReadBuffer.ProlongTimer = message.Data[NumericConstants.ZERO];
                return;
            case GRACE:
                byte graceParameter = message.Data[NumericConstants.ZERO];
                // Bits 0..2 hold the timer and bit 3 holds fade, mirroring the packing in
                // WriteMemoryBankGeneralDataWired. For example, 0x0D gives timer 5 with fade on.
                int graceTimer = graceParameter & 0x07;
                bool fade = ((graceParameter & 0x08) >> 3) == 1;
                _generalDataReadBuffer.GraceTimer = graceTimer;
                _generalDataReadBuffer.GraceFading = fade;
                return;
            case POWER_UP:
                _generalDataReadBuffer.LightStatus = message.Data[NumericConstants.ZERO];
                return;
            case BACKGROUND_LEVEL:
                _generalDataReadBuffer.BackgroundLevel = message.Data[NumericConstants.ZERO];
                return;
            case MAN_OVERRIDE_BEHAVIOUR:
                _generalDataReadBuffer.RetentionTime = message.Data[NumericConstants.ZERO];
                return;
            case TASK_LEVEL:
                // Big endian. For example, 0x01 then 0x2C gives 300.
                _generalDataReadBuffer.CalibratedSetpoint = message.Data[NumericConstants.ZERO] << 8 | message.Data[NumericConstants.ONE];
                return;
            case DAYLIGHT_REG_CUTOFF:
                _generalDataReadBuffer.DaylightRegulationCutoff = message.Data[NumericConstants.ZERO];

                // All messages have been received
                SetReadGeneralDataTask(_generalDataReadBuffer);
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Called when a channel setting is received when using wired network layout.<para></para>
    /// The last setting completes the row of the channel and starts a new buffer.
    /// </summary>
    /// <param name="message">The message received from initiating node</param>
    private void ProcessChannelDataMessage(CommunicationMessage message)
    {
        switch (message.Addr)
        {
            case BASIC_CONTROL_CONFIGURATION:
                byte parameter = message.Data[NumericConstants.ZERO];
                // Bits 0..1 hold the occupancy mode and bits 2..4 hold the daylight offset. For example, 0x16
                // gives occupancy mode 2 and daylight offset 5.
                int occupancyMode = parameter & 0x03;
                int daylightOffset = (parameter & 0x1C) >> 2;
                _groupDataReadBuffer.OccupancyMode = occupancyMode;
                _groupDataReadBuffer.DaylightOffset = daylightOffset;
                break;
            case EXTENDED_CONTROL_CONFIGURATION:
                byte secondParameter = message.Data[NumericConstants.ZERO];
                bool daylightOverride = (secondParameter & 0x01) == 0x01;
                bool daylightSwitching = ((secondParameter & 0x02) >> 1) == 1;
                bool daylightRegulation = ((secondParameter & 0x04) >> 2) == 1;
                _groupDataReadBuffer.DaylightOverride = daylightOverride;
                _groupDataReadBuffer.DaylightSwitching = daylightSwitching;
                _groupDataReadBuffer.DaylightRegulation = daylightRegulation;
                break;
            case LOCAL_OCCUPANCY_SWITCH_ON_LEVEL:
                _groupDataReadBuffer.SwitchOnLevel = message.Data[NumericConstants.ZERO];

                SetReadGroupData(_groupDataReadBuffer);
                // A new buffer is started so the next channel does not inherit values from this
                // one.
                _groupDataReadBuffer = new ActiLumeWiredModeGroupData();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Called when the group based linking data is retrieved when using wired network layout<para></para>
    /// The byte holds two links of two bits each.
    /// </summary>
    /// <param name="message">The message received from initiating node</param>
    private void ProcessGroupBasedLinkingMessage(CommunicationMessage message)
    {
        List<int> groupBasedLinkingData = new List<int>();
        byte messageParameter = message.Data[NumericConstants.ZERO];

        // Only the low four bits are read, giving two links in the order they were packed.
        groupBasedLinkingData.Add(messageParameter & 0x03);
        groupBasedLinkingData.Add((messageParameter & 0x0C) >> 2);

        SetReadGroupBasedLinkingData(groupBasedLinkingData);
    }

    /// <summary>
    /// Called when the mode based linking data is retrieved when using wired network layout<para></para>
    /// Every byte holds four links of two bits each.
    /// </summary>
    /// <param name="message">The message received from initiating node</param>
    private void ProcessModeBasedLinkingMessage(CommunicationMessage message)
    {
        byte[] data = message.Data;
        List<int> modeBasedLinkingData = new List<int>();

        // The number of links added follows the reply length: four per byte, so a four-byte reply
        // gives sixteen links.
        for (int index = NumericConstants.ZERO; index < data.Length; index++)
        {
            byte messageParameter = data[index];

            modeBasedLinkingData.Add(messageParameter & 0x03);
            modeBasedLinkingData.Add((messageParameter & 0x0C) >> 2);
            modeBasedLinkingData.Add((messageParameter & 0x30) >> 4);
            modeBasedLinkingData.Add((messageParameter & 0xC0) >> 6);
        }
        SetReadModeBasedLinkingData(modeBasedLinkingData);
    }
}
