/*
 * Reads and writes ActiLume mode settings on a network node through four memory banks: general
 * timer values, per-channel group configuration, mode-based linking and group-based linking. The
 * Apply methods clear the matching DataTable in FeatureData and queue a command-entry write
 * carrying the mode number, followed by bank reads. Those reads' responses are decoded into shared
 * read buffers and added as table rows. The ValidateAndQueue methods check their input, clear the
 * same table and queue an entry write plus a bank write. Each bank write unlocks the bank, writes
 * packed bytes, writes a command entry naming the mode, and locks the bank again. The
 * fullFunctionality flag given at construction decides whether grace and retention bytes are
 * written, how many channels are written, and where the activate-daylight-regulation bit comes
 * from.
 */
using CommLayerInterface;
using FeatureActiLume;
using FeatureActiLume.Scripts;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

/// <summary>
/// Every device exchange here goes through inherited FeatureScript calls: QueueActions,
/// QueueAction, ReadMemoryBank, WriteMemoryBank, WriteCommandEntry, UnlockMemoryBank and
/// LockMemoryBank.
/// </summary>
internal class ActiLumeModeFeature : FeatureScript
{
    private const int NUMBER_OF_MODES=16, NUMBER_OF_CHANNELS=5;
    private const ushort APPLICATION_MODE_SETTINGS_MB=25612;
    private const byte DELAY_TIME=4, PROLONG_TIME=5, GRACE=6, DIM_LEVEL=7, MAN_OVERRIDE_BEHAVIOUR=8;
    private const ushort APPLICATION_MODE_CHANNEL_SETTINGS_MB=25613;
    private const byte BASIC_CONTROL_CONFIGURATION=4, EXTENDED_CONTROL_CONFIGURATION=5;
    private const ushort MODE_BASED_LINKING_MB=25614;
    private const byte MODE_BASED_LINKING_ADDR=4;
    private const ushort GROUP_BASED_LINKING_MB=25615;
    private const byte GROUP_BASED_LINKING_ADDR=4;
    private const ushort CONTROLS_COMMAND_ENTRY_MB=25602;
    private const byte APPLICATION_MODE_SETTINGS_CMD=112, APPLICATION_MODE_CHANNEL_SETTINGS_CMD=113, APPLICATION_MODE_MODEBASED_LINKING_CMD=114, APPLICATION_MODE_GROUPBASED_LINKING_CMD=115;
    /// <summary>
    /// Fixed at construction. It widens validation, adds the grace and retention writes, writes
    /// every channel rather than a subset, and takes the daylight-regulation activation bit from
    /// the caller instead of from the device.
    /// </summary>
    private readonly bool _fullFunctionality;
    /// <summary>
    /// Collects the fields of the general-settings responses as they arrive. ApplyModeSettings
    /// replaces it with a fresh instance, and ProcessGeneralDataResponse turns it into a row once
    /// the last field is in.
    /// </summary>
    private ActiLumeModeGeneralData _generalDataReadBuffer;
    /// <summary>
    /// Collects one channel's configuration between its two group-bank responses.
    /// ProcessGroupDataResponse replaces it after each row, so every channel starts from an empty
    /// instance.
    /// </summary>
    private ActiLumeModeGroupData _groupDataReadBuffer;
    /// <summary>
    /// Holds the activation bit last read by HandleDaylightRegulationMessage. WriteGroupDataBanks
    /// uses it when full functionality is off.
    /// </summary>
    private bool _activateDaylightRegulationBuffer;

    /// <summary>
    /// Column order in the general and group tables must match the positional object arrays built
    /// in AddGeneralDataRow and AddGroupDataRow, because DataRowCollection.Add(object[]) assigns
    /// values by position.
    /// </summary>
    internal ActiLumeModeFeature(CommLayer.ICommunicationManager commManager, bool fullFunctionality) : base(commManager)
    {
        _fullFunctionality=fullFunctionality;
        var generalTable=new DataTable(FeatureSet.ActiLumeMode.GeneralValues);
        var groupTable=new DataTable();
        var modeLinkingTable=new DataTable();
        var groupLinkingTable=new DataTable();
        generalTable.Columns.Add(FeatureSet.ActiLumeMode.HoldTimer, typeof(int));
        generalTable.Columns.Add(FeatureSet.ActiLumeMode.ProlongTimer, typeof(int));
        generalTable.Columns.Add(FeatureSet.ActiLumeMode.SmartTimer, typeof(int));
        generalTable.Columns.Add(FeatureSet.ActiLumeMode.GraceTimer, typeof(int));
        generalTable.Columns.Add(FeatureSet.ActiLumeMode.GraceFading, typeof(bool));
        generalTable.Columns.Add(FeatureSet.ActiLumeMode.ProlongTimeBackgroundLevel, typeof(int));
        generalTable.Columns.Add(FeatureSet.ActiLumeMode.LightStatusOnPowerUp, typeof(int));
        generalTable.Columns.Add(FeatureSet.ActiLumeMode.RetentionTime, typeof(int));
        groupTable.Columns.Add(FeatureSet.ActiLumeMode.GroupOccupancyMode, typeof(int));
        groupTable.Columns.Add(FeatureSet.ActiLumeMode.GroupDaylightOverride, typeof(bool));
        groupTable.Columns.Add(FeatureSet.ActiLumeMode.GroupDaylightSwitching, typeof(bool));
        groupTable.Columns.Add(FeatureSet.ActiLumeMode.GroupDaylightRegulation, typeof(bool));
        groupTable.Columns.Add(FeatureSet.ActiLumeMode.GroupDaylightOffset, typeof(int));
        groupTable.Columns.Add(FeatureSet.ActiLumeMode.GroupActivateDaylightRegulation, typeof(bool));
        // Each linking table has a single int column, and each decoded linking value becomes its
        // own row.
        modeLinkingTable.Columns.Add(StringTable.Get(7657), typeof(int));
        groupLinkingTable.Columns.Add(StringTable.Get(7657), typeof(int));
        base.FeatureData.Add(FeatureSet.ActiLumeMode.GeneralValues, generalTable);
        base.FeatureData.Add(FeatureSet.ActiLumeMode.GroupValues, groupTable);
        base.FeatureData.Add(FeatureSet.ActiLumeMode.ModeBasedLinking, modeLinkingTable);
        base.FeatureData.Add(FeatureSet.ActiLumeMode.GroupBasedLinking, groupLinkingTable);
    }

    /// <summary>
    /// These four bank numbers are the same ones the read and write methods below unlock, read and
    /// write. The first holds general data, the second group data, the third mode linking and the
    /// fourth group linking.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()=> new List<ushort> { (ushort)ConstantTable.arr(51), (ushort)ConstantTable.arr(52), (ushort)ConstantTable.arr(53), (ushort)ConstantTable.arr(54) };

    /// <summary>
    /// Queues the command entry for the mode, then the five general-bank reads. The resulting row
    /// appears in the GeneralValues table only after all responses have been processed.
    /// </summary>
    internal void ApplyModeSettings(int modeNumber, NetworkNode node)
    {
        var context=new ModeActionContext { Owner=this, node=node, modeNumber=modeNumber };
        var featureName=FeatureSet.ActiLumeMode.GeneralValues;
        // The table is cleared and the buffer replaced before queuing. This way the new row is
        // built only from this read's responses and no stale fields are left over.
        FeatureData[featureName].Clear();
        _generalDataReadBuffer=new ActiLumeModeGeneralData();
        var actions=new List<Action>(){ context.InvokeWriteModeEntry, context.InvokeReadGeneralDataBanks };
        QueueActions(actions, featureName, ReadWriteStatus.Read, context.node);
    }

    /// <summary>
    /// Reads every channel, whatever the fullFunctionality setting. For each channel it queues a
    /// channel-entry write and then a group-bank read, so each read follows its own entry write.
    /// Rows are added in loop order, one per channel.
    /// </summary>
    internal void ApplyChannelSettings(int modeNumber, NetworkNode node)
    {
        var context=new ModeSyncContext() { Owner=this, node=node, modeNumber=modeNumber };
        var featureName=FeatureSet.ActiLumeMode.GroupValues;
        FeatureData[featureName].Clear();
        _groupDataReadBuffer=new ActiLumeModeGroupData();
        var actions=new List<Action>();
        for (var index=ConstantTable.arr(0); index<ConstantTable.arr(7); index+=ConstantTable.arr(2))
        {
            // The channel number is the loop index shifted by the step constant, so channel
            // numbers and list positions differ by that offset.
            var channelContext=new ChannelActionContext() { SyncContext=context, channel=index+ConstantTable.arr(2) };
            actions.Add(channelContext.InvokeWriteChannelEntry);
            // The read delegate is created on the first pass and stored on the context, so every
            // channel queues the same Action instance.
            actions.Add(context.CachedSyncAction ?? (context.CachedSyncAction=context.InvokeReadGroupBanks));
        }
        QueueActions(actions, featureName, ReadWriteStatus.Read, context.node);
    }

    /// <summary>
    /// Queues the mode-link command entry and then one multi-byte read of the mode-linking bank.
    /// The response is decoded into one row per packed value.
    /// </summary>
    internal void ApplyModeLinking(int modeNumber, NetworkNode node)
    {
        var featureName=FeatureSet.ActiLumeMode.ModeBasedLinking;
        var context=new ModeLinkActionContext() { Owner=this, node=node, modeNumber=modeNumber };
        FeatureData[featureName].Clear();
        var actions=new List<Action>(){ context.InvokeWriteModeLinkEntry, context.InvokeReadModeLinkingBank };
        QueueActions(actions, featureName, ReadWriteStatus.Read, context.node);
    }

    /// <summary>
    /// Same pattern as ApplyModeLinking, but for the group-linking bank and its own command entry.
    /// </summary>
    internal void ApplyGroupLinking(int modeNumber, NetworkNode node)
    {
        var featureName=FeatureSet.ActiLumeMode.GroupBasedLinking;
        var context=new ModeCommandContext() { Owner=this, node=node, modeNumber=modeNumber };
        FeatureData[featureName].Clear();
        var actions=new List<Action>(){ context.InvokeWriteGroupLinkEntry, context.InvokeReadGroupLinkingBank };
        QueueActions(actions, featureName, ReadWriteStatus.Read, context.node);
    }

    /// <summary>
    /// Validates before touching the table or queue, then queues the mode-entry write followed by
    /// WriteGeneralDataBanks. The context captures generalData, so the values are read when the
    /// queued action runs, not at this call.
    /// </summary>
    internal void ValidateAndQueueGeneralData(ActiLumeModeGeneralData generalData, int modeNumber, NetworkNode node)
    {
        var context=new GeneralDataActionContext() { Owner=this, node=node, generalData=generalData, modeNumber=modeNumber };
        // The null check comes first because every later check dereferences generalData.
        if (context.generalData==null) { throw new ArgumentNullException(StringTable.Get(7648)); }
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7676), context.generalData.HoldTimer, ConstantTable.arr(0), ConstantTable.arr(9));
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7670), context.generalData.BackgroundLevel, ConstantTable.arr(0), ConstantTable.arr(9));
        FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7571), context.generalData.SmartTimer, ConstantTable.arr(0), ConstantTable.arr(5));
        // GraceTimer and RetentionTime are checked only with full functionality, because only then are they
        // written.
        if (_fullFunctionality)
        {
            FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7596), context.generalData.GraceTimer, ConstantTable.arr(0), ConstantTable.arr(9));
            FeatureActiLumeUtility.ValidateValueIsWithinRange(StringTable.Get(7609), context.generalData.RetentionTime, ConstantTable.arr(0), ConstantTable.arr(9));
        }
        // ProlongTimer is accepted in two places: the lower closed range, and the single exact value at
        // the upper bound. Anything between the two, below zero, or above the upper bound is
        // rejected.
        if (context.generalData.ProlongTimer<ConstantTable.arr(0) || (context.generalData.ProlongTimer>ConstantTable.arr(10) && context.generalData.ProlongTimer<ConstantTable.arr(20)) || context.generalData.ProlongTimer>ConstantTable.arr(20)) { throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7607), StringTable.Get(7490))); }
        // The table is cleared and the writes queued only after all checks above have passed. A
        // rejected call that throws above leaves both the table and the queue as they were.
        var featureName=FeatureSet.ActiLumeMode.GeneralValues;
        FeatureData[featureName].Clear();
        var actions=new List<Action>(){ context.InvokeWriteModeEntryAction, context.InvokeWriteGeneralDataBanks };
        QueueActions(actions, featureName, ReadWriteStatus.Write, context.node);
    }

    /// <summary>
    /// Writes channel configurations for one mode. With full functionality every channel gets an
    /// entry write and a data write. Otherwise only the channels up to the cut-off index are
    /// written, and each also gets a daylight-regulation read between those two steps.
    /// </summary>
    internal void ValidateAndQueueGroupData(List<ActiLumeModeGroupData> groupData, int modeNumber, NetworkNode node)
    {
        var context=new GroupReadContext() { Owner=this, node=node, modeNumber=modeNumber };
        // ValidateGroupData throws on a null list, a wrong count or an out-of-range value, before
        // anything is cleared or queued.
        ValidateGroupData(groupData);
        FeatureData[FeatureSet.ActiLumeMode.GroupValues].Clear();
        var actions=new List<Action>();
        for (var index=ConstantTable.arr(0); index<ConstantTable.arr(7); index+=ConstantTable.arr(2))
        {
            // Without full functionality, channels whose index lies above this constant are
            // skipped entirely. No entry, read or data write is queued for them.
            if (index>ConstantTable.arr(5) && !_fullFunctionality) { continue; }
            var channelContext=new GroupChannelContext() { GroupReadContext=context, channel=index+ConstantTable.arr(2) };
            actions.Add(channelContext.InvokeWriteChannelEntryAction);
            // Queued after the channel entry and before the data write. The flag read for this
            // channel lands in _activateDaylightRegulationBuffer before WriteGroupDataBanks packs
            // it, provided queued actions run in list order. One cached delegate serves all
            // channels.
            if (!_fullFunctionality) { actions.Add(context.CachedReadAction ?? (context.CachedReadAction=context.InvokeReadDaylightRegulationFlag)); }
            // The list entry is assigned after the entry delegate was added. This still works
            // because each delegate reads fields of its channel context when invoked, not when
            // created.
            channelContext.thisGroupData=groupData[index];
            actions.Add(channelContext.InvokeWriteGroupDataBanks);
        }
        QueueActions(actions, FeatureSet.ActiLumeMode.GroupValues, ReadWriteStatus.Write, context.node);
    }

    /// <summary>
    /// This overload takes the flat list of mode-based linking values. It requires an exact count,
    /// rejects any value the predicate flags, and queues the mode-link entry followed by
    /// WriteModeLinkingBanks.
    /// </summary>
    internal void ValidateAndQueueGroupData(List<int> modeBasedLinkingData, int modeNumber, NetworkNode node)
    {
        var context=new ModeBasedLinkingContext { Owner=this, node=node, modeNumber=modeNumber, modeBasedLinkingData=modeBasedLinkingData };
        if (context.modeBasedLinkingData==null) { throw new ArgumentNullException(StringTable.Get(7517)); }
        // The count must match exactly, because WriteModeLinkingBanks indexes fixed positions in
        // the list and packs them into the bank bytes.
        if (context.modeBasedLinkingData.Count!=ConstantTable.arr(18)) { throw new ArgumentException(string.Format(Strings.LocalizedText026, ConstantTable.arr(18))); }
        // Any() stops at the first flagged value and the whole list is rejected. The predicate
        // delegate is created once and cached in a static field for later calls.
        if (context.modeBasedLinkingData.Any(LinkingPredicates.CachedModeLinkFilter ?? (LinkingPredicates.CachedModeLinkFilter=LinkingPredicates.Instance.IsModeLinkedValue))) { throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7520), StringTable.Get(7543))); }
        var featureName=Utility.FeatureSet.ActiLumeMode.ModeBasedLinking;
        FeatureData[featureName].Clear();
        var actions=new List<Action>(){ context.InvokeWriteModeLinkEntryAction, context.InvokeWriteModeLinkingBanks };
        QueueActions(actions, featureName, ReadWriteStatus.Write, context.node);
    }

    /// <summary>
    /// Group-linking counterpart of the mode-linking overload. It needs a null check, an exact
    /// element count and a pass through the cached group-link predicate before the entry and bank
    /// writes are queued.
    /// </summary>
    internal void ValidateAndQueueGroupLinking(List<int> groupBasedLinkingData, int modeNumber, NetworkNode node)
    {
        List<Action> actions;
        var context=new GroupBasedLinkingContext() { Owner=this, node=node, modeNumber=modeNumber, groupBasedLinkingData=groupBasedLinkingData };
        if (context.groupBasedLinkingData==null) { throw new ArgumentNullException(StringTable.Get(7435)); }
        // WriteGroupLinkingBanks reads fixed positions from this list, so the exact count check
        // comes before any value check.
        if (context.groupBasedLinkingData.Count!=ConstantTable.arr(4)) { throw new ArgumentException(Strings.LocalizedText019); }
        if (context.groupBasedLinkingData.Any(LinkingPredicates.CachedGroupLinkFilter ?? (LinkingPredicates.CachedGroupLinkFilter=LinkingPredicates.Instance.IsGroupLinkedValue))) { throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7441), StringTable.Get(7463))); }
        var featureName=Utility.FeatureSet.ActiLumeMode.GroupBasedLinking;
        FeatureData[featureName].Clear();
        actions=new List<Action>(){ context.InvokeWriteGroupLinkEntry, context.InvokeWriteGroupLinkingBanks };
        QueueActions(actions, featureName, ReadWriteStatus.Write, context.node);
    }

    /// <summary>
    /// Queues a single command-entry write carrying the mode number and a marker byte. That marker
    /// differs from the one the bank-writing methods send, and no bank data is written. Unlike the
    /// other methods, this does not clear the table.
    /// </summary>
    internal void QueueGeneralParameters(int modeNumber, NetworkNode node)
    {
        var featureName=Utility.FeatureSet.ActiLumeMode.GeneralValues;
        var context=new ModeEntryWriteContext() { Owner=this, node=node };
        context.parameters=new byte[ConstantTable.arr(4)];
        // Convert.ToByte throws OverflowException when modeNumber is outside 0 to 255, so an
        // out-of-range mode fails at this line rather than being truncated.
        context.parameters[ConstantTable.arr(0)]=Convert.ToByte(modeNumber);
        context.parameters[ConstantTable.arr(2)]=(byte)ConstantTable.arr(4);
        QueueAction(context.InvokeWriteModeEntryCommand, featureName, ReadWriteStatus.Write, context.node);
    }

    /// <summary>
    /// Same single entry write as QueueGeneralParameters, but using the channel-entry command and
    /// the GroupValues feature name. No channel byte is set, so that slot stays zero.
    /// </summary>
    internal void QueueGroupParameters(int modeNumber, NetworkNode node)
    {
        var featureName=Utility.FeatureSet.ActiLumeMode.GroupValues;
        var context=new ChannelEntryWriteContext() { Owner=this, node=node };
        context.parameters=new byte[ConstantTable.arr(4)];
        context.parameters[ConstantTable.arr(0)]=Convert.ToByte(modeNumber);
        context.parameters[ConstantTable.arr(2)]=(byte)ConstantTable.arr(4);
        QueueAction(context.InvokeWriteChannelEntryCommand, featureName, ReadWriteStatus.Write, context.node);
    }

    /// <summary>
    /// Same single entry write, using the mode-link command under the ModeBasedLinking feature
    /// name.
    /// </summary>
    internal void QueueModeLinkParameters(int modeNumber, NetworkNode node)
    {
        var featureName=Utility.FeatureSet.ActiLumeMode.ModeBasedLinking;
        var context=new ModeLinkEntryWriteContext() { Owner=this, node=node };
        context.parameters=new byte[ConstantTable.arr(4)];
        context.parameters[ConstantTable.arr(0)]=Convert.ToByte(modeNumber);
        context.parameters[ConstantTable.arr(2)]=(byte)ConstantTable.arr(4);
        QueueAction(context.InvokeWriteModeLinkEntryCommand, featureName, ReadWriteStatus.Write, context.node);
    }

    /// <summary>
    /// Same single entry write, using the group-link command under the GroupBasedLinking feature
    /// name.
    /// </summary>
    internal void QueueGroupLinkParameters(int modeNumber, NetworkNode node)
    {
        var featureName=Utility.FeatureSet.ActiLumeMode.GroupBasedLinking;
        var context=new GroupLinkEntryWriteContext() { Owner=this, node=node };
        context.parameters=new byte[ConstantTable.arr(4)];
        context.parameters[ConstantTable.arr(0)]=Convert.ToByte(modeNumber);
        context.parameters[ConstantTable.arr(2)]=(byte)ConstantTable.arr(4);
        QueueAction(context.InvokeWriteGroupLinkEntryCommand, featureName, ReadWriteStatus.Write, context.node);
    }

    /// <summary>
    /// Response handler for ReadDaylightRegulationFlag. It reacts only to the
    /// extended-configuration address and ignores every other address.
    /// </summary>
    protected void HandleDaylightRegulationMessage(CommunicationMessage message)
    {
        // Extracts the activation bit with the same mask and shift that ProcessGroupDataResponse
        // uses for ActivateDaylightRegulation. It stores whether that bit is set.
        if (message.Addr==ConstantTable.arr(7)) { _activateDaylightRegulationBuffer=((message.Data[ConstantTable.arr(0)]&ConstantTable.arr(11))>>ConstantTable.arr(5))==ConstantTable.arr(2); }
    }

    private void ReadDaylightRegulationFlag(NetworkNode node)
    {
        // Reads the same group-bank address as the second read in ReadGroupBanks, that is, the
        // extended configuration byte for the currently selected channel.
        ReadMemoryBank((ushort)ConstantTable.arr(52), (byte)ConstantTable.arr(7), (byte)ConstantTable.arr(2), HandleDaylightRegulationMessage, node);
    }

    private void AddGeneralDataRow(ActiLumeModeGeneralData actiLumeModeGeneralData)
    {
        var rows=FeatureData[FeatureSet.ActiLumeMode.GeneralValues].Rows;
        // The value order matches the GeneralValues columns. BackgroundLevel fills the
        // ProlongTimeBackgroundLevel column and LightStatus fills LightStatusOnPowerUp.
        rows.Add(new object[] { actiLumeModeGeneralData.HoldTimer, actiLumeModeGeneralData.ProlongTimer, actiLumeModeGeneralData.SmartTimer, actiLumeModeGeneralData.GraceTimer, actiLumeModeGeneralData.GraceFading, actiLumeModeGeneralData.BackgroundLevel, actiLumeModeGeneralData.LightStatus, actiLumeModeGeneralData.RetentionTime});
    }

    private void AddGroupDataRow(ActiLumeModeGroupData actiLumeModeGroupData)
    {
        var rows=FeatureData[FeatureSet.ActiLumeMode.GroupValues].Rows;
        // The value order matches the GroupValues columns as they were added in the constructor.
        rows.Add(new object[] { actiLumeModeGroupData.OccupancyMode, actiLumeModeGroupData.DaylightOverride, actiLumeModeGroupData.DaylightSwitching, actiLumeModeGroupData.DaylightRegulation, actiLumeModeGroupData.DaylightOffset, actiLumeModeGroupData.ActivateDaylightRegulation});
    }

    private void AddModeBasedLinkingRows(IEnumerable<int> modeBasedLinkingData)
    {
        // Rows.Add with one value fills the single int column, producing one row per linking value
        // in list order.
        foreach (var value in modeBasedLinkingData) { FeatureData[FeatureSet.ActiLumeMode.ModeBasedLinking].Rows.Add(value); }
    }

    private void AddGroupBasedLinkingRows(IEnumerable<int> groupBasedLinkingData)
    {
        foreach (var value in groupBasedLinkingData) { FeatureData[FeatureSet.ActiLumeMode.GroupBasedLinking].Rows.Add(value); }
    }

    /// <summary>
    /// The five reads use the same addresses and order as WriteGeneralDataBanks. All responses go
    /// to ProcessGeneralDataResponse, which adds the row only on the last field.
    /// </summary>
    private void ReadGeneralDataBanks(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantTable.arr(51), (byte)ConstantTable.arr(8), (byte)ConstantTable.arr(2), ProcessGeneralDataResponse, node);
        ReadMemoryBank((ushort)ConstantTable.arr(51), (byte)ConstantTable.arr(7), (byte)ConstantTable.arr(2), ProcessGeneralDataResponse, node);
        ReadMemoryBank((ushort)ConstantTable.arr(51), (byte)ConstantTable.arr(10), (byte)ConstantTable.arr(2), ProcessGeneralDataResponse, node);
        ReadMemoryBank((ushort)ConstantTable.arr(51), (byte)ConstantTable.arr(9), (byte)ConstantTable.arr(2), ProcessGeneralDataResponse, node);
        ReadMemoryBank((ushort)ConstantTable.arr(51), (byte)ConstantTable.arr(11), (byte)ConstantTable.arr(2), ProcessGeneralDataResponse, node);
    }

    /// <summary>
    /// The basic configuration address is read before the extended one. ProcessGroupDataResponse
    /// depends on this order, because it closes the row on the extended response.
    /// </summary>
    private void ReadGroupBanks(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantTable.arr(52), (byte)ConstantTable.arr(8), (byte)ConstantTable.arr(2), ProcessGroupDataResponse, node);
        ReadMemoryBank((ushort)ConstantTable.arr(52), (byte)ConstantTable.arr(7), (byte)ConstantTable.arr(2), ProcessGroupDataResponse, node);
    }

    private void ReadModeLinkingBank(NetworkNode node)
    {
        // A single multi-byte read covers all packed mode-link values, and its whole payload is
        // decoded at once by ProcessModeLinkingResponse.
        ReadMemoryBank((ushort)ConstantTable.arr(53), (byte)ConstantTable.arr(8), (byte)ConstantTable.arr(8), ProcessModeLinkingResponse, node);
    }

    private void ReadGroupLinkingBank(NetworkNode node)
    {
        // Reads the one group-linking byte, which ProcessGroupLinkingResponse splits into two
        // values.
        ReadMemoryBank((ushort)ConstantTable.arr(54), (byte)ConstantTable.arr(8), (byte)ConstantTable.arr(2), ProcessGroupLinkingResponse, node);
    }

    /// <summary>
    /// Writes the packed general settings for one mode between an unlock and a lock of the general
    /// bank. It then commits with a command entry that carries the mode number and a marker byte,
    /// which the plain WriteModeEntry leaves at zero.
    /// </summary>
    private void WriteGeneralDataBanks(ActiLumeModeGeneralData generalData, int modeNumber, NetworkNode node)
    {
        // Smart timer and hold timer share one byte, with SmartTimer shifted above HoldTimer. Both were
        // range-checked before queuing, so neither field spills into the other.
        var smartAndHoldTimer=(byte)((byte)(generalData.SmartTimer<<ConstantTable.arr(5))|(byte)generalData.HoldTimer);
        // BackgroundLevel is shifted above LightStatus in one byte. ProcessGeneralDataResponse
        // case 3 undoes this with a mask and the same shift.
        var backgroundLevelAndLightStatus=(byte)(generalData.BackgroundLevel<<ConstantTable.arr(2) | (byte)generalData.LightStatus);
        var graceTimerAndFading=(byte)ConstantTable.arr(0);
        if (_fullFunctionality)
        {
            // GraceFading becomes a single bit placed above GraceTimer. Without full functionality
            // this byte stays zero, but it is not written in that case either.
            var graceFading=(byte)(generalData.GraceFading ? ConstantTable.arr(2) : ConstantTable.arr(0));
            graceTimerAndFading=(byte)((byte)(graceFading<<ConstantTable.arr(5))|(byte)generalData.GraceTimer);
        }
        // Unlocking comes before the first write and locking after the command entry, so every
        // write in between targets an unlocked bank.
        UnlockMemoryBank((ushort)ConstantTable.arr(51), node);
        // Each address gets a fresh buffer whose first byte holds the value. Any remaining bytes
        // stay zero, as with every new byte array.
        var buffer=new byte[ConstantTable.arr(2)];
        buffer[ConstantTable.arr(0)]=smartAndHoldTimer;
        WriteMemoryBank((ushort)ConstantTable.arr(51), (byte)ConstantTable.arr(8), buffer, node);
        buffer=new byte[ConstantTable.arr(2)];
        buffer[ConstantTable.arr(0)]=(byte)generalData.ProlongTimer;
        WriteMemoryBank((ushort)ConstantTable.arr(51), (byte)ConstantTable.arr(7), buffer, node);
        // The grace and retention time bytes are written only with full functionality. Otherwise
        // those device addresses keep their existing contents.
        if (_fullFunctionality)
        {
            buffer=new byte[ConstantTable.arr(2)];
            buffer[ConstantTable.arr(0)]=graceTimerAndFading;
            WriteMemoryBank((ushort)ConstantTable.arr(51), (byte)ConstantTable.arr(10), buffer, node);
        }
        buffer=new byte[ConstantTable.arr(2)];
        buffer[ConstantTable.arr(0)]=backgroundLevelAndLightStatus;
        WriteMemoryBank((ushort)ConstantTable.arr(51), (byte)ConstantTable.arr(9), buffer, node);
        if (_fullFunctionality)
        {
            buffer=new byte[ConstantTable.arr(2)];
            buffer[ConstantTable.arr(0)]=(byte)generalData.RetentionTime;
            WriteMemoryBank((ushort)ConstantTable.arr(51), (byte)ConstantTable.arr(11), buffer, node);
        }
        // Only the marker slot sets this commit apart from WriteModeEntry's parameters. Both use
        // the same command and the mode number in the first slot.
        var parameters=new byte[ConstantTable.arr(4)];
        parameters[ConstantTable.arr(0)]=Convert.ToByte(modeNumber);
        parameters[ConstantTable.arr(2)]=(byte)ConstantTable.arr(2);
        WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(55), parameters, node, ConstantTable.arr(2)!=0);
        LockMemoryBank((ushort)ConstantTable.arr(51), node);
    }

    /// <summary>
    /// Packs one channel's configuration into the basic and extended bytes of the group bank. It
    /// then commits with a channel command entry whose parameters hold the channel, the mode and a
    /// marker byte.
    /// </summary>
    private void WriteGroupDataBanks(ActiLumeModeGroupData groupData, int group, int modeNumber, NetworkNode node)
    {
        var offset=(byte)ConstantTable.arr(0);
        // The DaylightOffset field is packed into the upper bits only for channels past the first. For the
        // first channel the offset stays zero and only OccupancyMode is written, which matches
        // ValidateGroupData skipping the DaylightOffset check for that entry.
        if (group>ConstantTable.arr(2)) { offset=(byte)(groupData.DaylightOffset<<ConstantTable.arr(4)); }
        // OccupancyMode fills the low bits and the shifted offset sits above it. ValidateGroupData
        // bounds both, and the read side separates them with two masks.
        var basicConfiguration=(byte)(groupData.OccupancyMode|offset);
        // Each flag becomes a single bit at its own shift. Override stays unshifted, and
        // switching, regulation and activation move to successively higher positions that match
        // the masks in ProcessGroupDataResponse.
        var daylightOverride=(byte)(groupData.DaylightOverride ? ConstantTable.arr(2) : ConstantTable.arr(0));
        var daylightSwitching=(byte)((groupData.DaylightSwitching ? ConstantTable.arr(2) : ConstantTable.arr(0))<<ConstantTable.arr(2));
        var daylightRegulation=(byte)((groupData.DaylightRegulation ? ConstantTable.arr(2) : ConstantTable.arr(0))<<ConstantTable.arr(4));
        // With full functionality the top flag comes from the caller's ActivateDaylightRegulation. Otherwise it is
        // the value last read back from the device into _activateDaylightRegulationBuffer, so that
        // this bit is written back as the device reported it.
        byte activateDaylightRegulation=_fullFunctionality ? (byte)((groupData.ActivateDaylightRegulation ? ConstantTable.arr(2) : ConstantTable.arr(0))<<ConstantTable.arr(5)) : (byte)((_activateDaylightRegulationBuffer ? ConstantTable.arr(2) : ConstantTable.arr(0))<<ConstantTable.arr(5));
        var extendedConfiguration=(byte)(daylightOverride|daylightSwitching|daylightRegulation|activateDaylightRegulation);
        // The bank is unlocked before the two writes and locked after the command entry, the same
        // order WriteGeneralDataBanks uses for the general bank.
        UnlockMemoryBank((ushort)ConstantTable.arr(52), node);
        var buffer=new byte[ConstantTable.arr(2)];
        buffer[ConstantTable.arr(0)]=basicConfiguration;
        WriteMemoryBank((ushort)ConstantTable.arr(52), (byte)ConstantTable.arr(8), buffer, node);
        buffer=new byte[ConstantTable.arr(2)];
        buffer[ConstantTable.arr(0)]=extendedConfiguration;
        WriteMemoryBank((ushort)ConstantTable.arr(52), (byte)ConstantTable.arr(7), buffer, node);
        // The parameter array is one slot longer than the mode-only entries, because the channel
        // occupies the first slot and the mode moves to the next.
        var parameters=new byte[ConstantTable.arr(5)];
        parameters[ConstantTable.arr(0)]=Convert.ToByte(group);
        parameters[ConstantTable.arr(2)]=Convert.ToByte(modeNumber);
        parameters[ConstantTable.arr(4)]=(byte)ConstantTable.arr(2);
        WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(56), parameters, node, ConstantTable.arr(2)!=0);
        LockMemoryBank((ushort)ConstantTable.arr(52), node);
    }

    /// <summary>
    /// Packs the validated mode-link list into the bytes of the mode-linking bank, four values per
    /// byte, and writes them in one call. It then commits with the mode-link command entry.
    /// </summary>
    private void WriteModeLinkingBanks(List<int> modeBasedLinkingData, int modeNumber, NetworkNode node)
    {
        byte[] data=new byte[ConstantTable.arr(8)];
        // Shift binds tighter than |, so each list value is moved to its position before the OR.
        // The cast to byte then keeps only the low eight bits of the combined int.
        data[ConstantTable.arr(0)]=(byte)(modeBasedLinkingData[ConstantTable.arr(0)] | modeBasedLinkingData[ConstantTable.arr(2)]<<ConstantTable.arr(4) | modeBasedLinkingData[ConstantTable.arr(4)]<<ConstantTable.arr(8) | modeBasedLinkingData[ConstantTable.arr(5)]<<ConstantTable.arr(10));
        data[ConstantTable.arr(2)]=(byte)(modeBasedLinkingData[ConstantTable.arr(8)] | modeBasedLinkingData[ConstantTable.arr(7)]<<ConstantTable.arr(4) | modeBasedLinkingData[ConstantTable.arr(10)]<<ConstantTable.arr(8) | modeBasedLinkingData[ConstantTable.arr(9)]<<ConstantTable.arr(10));
        data[ConstantTable.arr(4)]=(byte)(modeBasedLinkingData[ConstantTable.arr(11)] | modeBasedLinkingData[ConstantTable.arr(12)]<<ConstantTable.arr(4) | modeBasedLinkingData[ConstantTable.arr(13)]<<ConstantTable.arr(8) | modeBasedLinkingData[ConstantTable.arr(14)]<<ConstantTable.arr(10));
        // NUMBER_OF_MODES is used here only as an index into ConstantTable, like the other
        // arguments of arr.
        data[ConstantTable.arr(5)]=(byte)(modeBasedLinkingData[ConstantTable.arr(15)] | modeBasedLinkingData[ConstantTable.arr(3)]<<ConstantTable.arr(4) | modeBasedLinkingData[ConstantTable.arr(NUMBER_OF_MODES)]<<ConstantTable.arr(8) | modeBasedLinkingData[ConstantTable.arr(17)]<<ConstantTable.arr(10));
        // Unlike the general and group writers, this sends the whole packed array in one write,
        // using the same start address that ReadModeLinkingBank reads from.
        UnlockMemoryBank((ushort)ConstantTable.arr(53), node);
        WriteMemoryBank((ushort)ConstantTable.arr(53), (byte)ConstantTable.arr(8), data, node);
        var parameters=new byte[ConstantTable.arr(4)];
        parameters[ConstantTable.arr(0)]=Convert.ToByte(modeNumber);
        parameters[ConstantTable.arr(2)]=(byte)ConstantTable.arr(2);
        WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(57), parameters, node, ConstantTable.arr(2)!=0);
        LockMemoryBank((ushort)ConstantTable.arr(53), node);
    }

    private void WriteGroupLinkingBanks(List<int> groupBasedLinkingData, int modeNumber, NetworkNode node)
    {
        // Two list values share one byte, the second shifted above the first.
        // ProcessGroupLinkingResponse reverses this with two masks.
        var data=(byte)(groupBasedLinkingData[ConstantTable.arr(0)] | groupBasedLinkingData[ConstantTable.arr(2)]<<ConstantTable.arr(4));
        UnlockMemoryBank((ushort)ConstantTable.arr(54), node);
        var buffer=new byte[ConstantTable.arr(2)];
        buffer[ConstantTable.arr(0)]=data;
        WriteMemoryBank((ushort)ConstantTable.arr(54), (byte)ConstantTable.arr(8), buffer, node);
        var parameters=new byte[ConstantTable.arr(4)];
        parameters[ConstantTable.arr(0)]=Convert.ToByte(modeNumber);
        parameters[ConstantTable.arr(2)]=(byte)ConstantTable.arr(2);
        WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(31), parameters, node, ConstantTable.arr(2)!=0);
        LockMemoryBank((ushort)ConstantTable.arr(54), node);
    }

    /// <summary>
    /// Fields come from different bit ranges of each byte: timers and levels from low bits, flags
    /// and second values from higher bits. Each mask and shift here mirrors one in
    /// WriteGeneralDataBanks.
    /// </summary>
    private void ProcessGeneralDataResponse(CommunicationMessage message)
    {
        byte address=message.Addr;
        byte value;
        // The responses are dispatched by how far their address lies from the first read address.
        // The row is added only when the last field, RetentionTime, arrives, so all five reads must
        // complete in the order they were issued.
        switch (address-ConstantTable.arr(8))
        {
            case 0:
                value=message.Data[ConstantTable.arr(0)];
                _generalDataReadBuffer.HoldTimer=value&ConstantTable.arr(9);
                // SmartTimer is masked from the upper part and shifted down, which reverses the
                // shift applied when smartAndHoldTimer was built.
                _generalDataReadBuffer.SmartTimer=(value&ConstantTable.arr(34))>>ConstantTable.arr(5);
                return;
            case 1:
                _generalDataReadBuffer.ProlongTimer=message.Data[ConstantTable.arr(0)];
                return;
            case 2:
                value=message.Data[ConstantTable.arr(0)];
                _generalDataReadBuffer.GraceTimer=value&ConstantTable.arr(9);
                // GraceFading is true only when the extracted bit equals the value that
                // WriteGeneralDataBanks uses for true.
                _generalDataReadBuffer.GraceFading=((value&ConstantTable.arr(11))>>ConstantTable.arr(5))==ConstantTable.arr(2);
                return;
            case 3:
                value=message.Data[ConstantTable.arr(0)];
                _generalDataReadBuffer.LightStatus=value&ConstantTable.arr(2);
                _generalDataReadBuffer.BackgroundLevel=(value&ConstantTable.arr(NUMBER_OF_MODES))>>ConstantTable.arr(2);
                return;
            case 4:
                _generalDataReadBuffer.RetentionTime=message.Data[ConstantTable.arr(0)];
                // The same buffer instance is passed to the row. It is not replaced here; the next
                // ApplyModeSettings call does that.
                AddGeneralDataRow(_generalDataReadBuffer);
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Handles both group-bank reads for one channel. The basic byte fills OccupancyMode and
    /// DaylightOffset, and the extended byte fills the four flags, then adds the row and starts a
    /// new buffer for the next channel.
    /// </summary>
    private void ProcessGroupDataResponse(CommunicationMessage message)
    {
        byte address=message.Addr;
        byte value;
        if (address==ConstantTable.arr(8))
        {
            value=message.Data[ConstantTable.arr(0)];
            _groupDataReadBuffer.OccupancyMode=value&ConstantTable.arr(5);
            // DaylightOffset is read back for every channel, including the first, where
            // WriteGroupDataBanks writes no offset bits.
            _groupDataReadBuffer.DaylightOffset=(value&ConstantTable.arr(58))>>ConstantTable.arr(4);
            return;
        }
        if (address==ConstantTable.arr(7))
        {
            value=message.Data[ConstantTable.arr(0)];
            _groupDataReadBuffer.DaylightOverride=(value&ConstantTable.arr(2))==ConstantTable.arr(2);
            _groupDataReadBuffer.DaylightSwitching=((value&ConstantTable.arr(4))>>ConstantTable.arr(2))==ConstantTable.arr(2);
            _groupDataReadBuffer.DaylightRegulation=((value&ConstantTable.arr(8))>>ConstantTable.arr(4))==ConstantTable.arr(2);
            _groupDataReadBuffer.ActivateDaylightRegulation=((value&ConstantTable.arr(11))>>ConstantTable.arr(5))==ConstantTable.arr(2);
            // Adding the row and then replacing the buffer means that, in ApplyChannelSettings,
            // each channel's pair of responses gives exactly one row.
            AddGroupDataRow(_groupDataReadBuffer);
            _groupDataReadBuffer=new ActiLumeModeGroupData();
        }
    }

    /// <summary>
    /// Decodes the mode-link read into a flat list, four values per stepped byte, in the shift
    /// order that WriteModeLinkingBanks uses when packing.
    /// </summary>
    private void ProcessModeLinkingResponse(CommunicationMessage message)
    {
        byte[] data=message.Data;
        var values=new List<int>();
        // The loop walks the payload by the step constant and unpacks four values from each
        // visited byte, so the row count scales with the payload length.
        for (int index=ConstantTable.arr(0); index<data.Length; index+=ConstantTable.arr(2))
        {
            byte value=data[index];
            values.Add(value&ConstantTable.arr(5));
            values.Add((value&ConstantTable.arr(15))>>ConstantTable.arr(4));
            values.Add((value&ConstantTable.arr(59))>>ConstantTable.arr(8));
            values.Add((value&ConstantTable.arr(60))>>ConstantTable.arr(10));
        }
        AddModeBasedLinkingRows(values);
    }

    /// <summary>
    /// Splits the single group-linking byte into its two packed values and adds them as two rows,
    /// low field first.
    /// </summary>
    private void ProcessGroupLinkingResponse(CommunicationMessage message)
    {
        var values=new List<int>();
        byte value=message.Data[ConstantTable.arr(0)];
        values.Add(value&ConstantTable.arr(5));
        values.Add((value&ConstantTable.arr(15))>>ConstantTable.arr(4));
        AddGroupBasedLinkingRows(values);
    }

    /// <summary>
    /// Writes the mode entry with only the mode number set. The Apply and ValidateAndQueue methods
    /// queue this before their reads or bank writes.
    /// </summary>
    private void WriteModeEntry(int modeNumber, NetworkNode node)
    {
        var parameters=new byte[ConstantTable.arr(4)];
        parameters[ConstantTable.arr(0)]=Convert.ToByte(modeNumber);
        WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(55), parameters, node, ConstantTable.arr(2)!=0);
    }

    /// <summary>
    /// Selects a channel within a mode. The channel goes in the first parameter slot and the mode
    /// in the next, the same layout WriteGroupDataBanks uses for its commit.
    /// </summary>
    private void WriteChannelEntry(int channel, int modeNumber, NetworkNode node)
    {
        var parameters=new byte[ConstantTable.arr(5)];
        parameters[ConstantTable.arr(0)]=Convert.ToByte(channel);
        parameters[ConstantTable.arr(2)]=Convert.ToByte(modeNumber);
        WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(56), parameters, node, ConstantTable.arr(2)!=0);
    }

    /// <summary>
    /// Mode-link command entry carrying only the mode number. It runs ahead of ReadModeLinkingBank
    /// or WriteModeLinkingBanks.
    /// </summary>
    private void WriteModeLinkEntry(int modeNumber, NetworkNode node)
    {
        var parameters=new byte[ConstantTable.arr(4)];
        parameters[ConstantTable.arr(0)]=Convert.ToByte(modeNumber);
        WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(57), parameters, node, ConstantTable.arr(2)!=0);
    }

    /// <summary>
    /// Group-link command entry carrying only the mode number. It runs ahead of
    /// ReadGroupLinkingBank or WriteGroupLinkingBanks.
    /// </summary>
    private void WriteGroupLinkEntry(int modeNumber, NetworkNode node)
    {
        var parameters=new byte[ConstantTable.arr(4)];
        parameters[ConstantTable.arr(0)]=Convert.ToByte(modeNumber);
        WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(31), parameters, node, ConstantTable.arr(2)!=0);
    }

    private void ValidateGroupData(List<ActiLumeModeGroupData> groupData)
    {
        if (groupData==null) { throw new ArgumentNullException(StringTable.Get(7483)); }
        // Exactly the fixed number of channel entries is required. A null element would throw a
        // NullReferenceException at the OccupancyMode check.
        if (groupData.Count!=ConstantTable.arr(7)) { throw new ArgumentException(string.Format(Strings.LocalizedText023, ConstantTable.arr(7))); }
        for (int index=ConstantTable.arr(0); index<ConstantTable.arr(7); index+=ConstantTable.arr(2))
        {
            // OccupancyMode is checked for every entry, because WriteGroupDataBanks ORs it into
            // the basic configuration byte for every channel.
            if (groupData[index].OccupancyMode<ConstantTable.arr(0) || groupData[index].OccupancyMode>ConstantTable.arr(4)) { throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7477), StringTable.Get(7363))); }
            // The first entry has no DaylightOffset range check. The write path ignores DaylightOffset for that
            // channel.
            if (index+ConstantTable.arr(2)<=ConstantTable.arr(2)) { continue; }
            if (groupData[index].DaylightOffset<ConstantTable.arr(0) || groupData[index].DaylightOffset>ConstantTable.arr(9)) { throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.Get(7367), StringTable.Get(7380))); }
        }
    }

    /// <summary>
    /// Each private context class below captures the owner, the node and the values that one queued
    /// Action needs, so parameterless delegates can call the private methods with those arguments
    /// later.
    /// </summary>
    private sealed class ModeActionContext { public ActiLumeModeFeature Owner; public int modeNumber; public NetworkNode node; internal void InvokeWriteModeEntry()=> Owner.WriteModeEntry(modeNumber, node); internal void InvokeReadGeneralDataBanks()=> Owner.ReadGeneralDataBanks(node); }
    /// <summary>
    /// CachedSyncAction lets every channel in ApplyChannelSettings share one group-bank read
    /// delegate.
    /// </summary>
    private sealed class ModeSyncContext { public ActiLumeModeFeature Owner; public int modeNumber; public NetworkNode node; public Action CachedSyncAction; internal void InvokeReadGroupBanks()=> Owner.ReadGroupBanks(node); }
    /// <summary>
    /// Each channel gets its own instance, so the channel number stays separate while the mode and
    /// node come from the shared sync context.
    /// </summary>
    private sealed class ChannelActionContext { public int channel; public ModeSyncContext SyncContext; internal void InvokeWriteChannelEntry()=> SyncContext.Owner.WriteChannelEntry(channel, SyncContext.modeNumber, SyncContext.node); }
    private sealed class ModeLinkActionContext { public ActiLumeModeFeature Owner; public int modeNumber; public NetworkNode node; internal void InvokeWriteModeLinkEntry()=> Owner.WriteModeLinkEntry(modeNumber, node); internal void InvokeReadModeLinkingBank()=> Owner.ReadModeLinkingBank(node); }
    private sealed class ModeCommandContext { public ActiLumeModeFeature Owner; public int modeNumber; public NetworkNode node; internal void InvokeWriteGroupLinkEntry()=> Owner.WriteGroupLinkEntry(modeNumber, node); internal void InvokeReadGroupLinkingBank()=> Owner.ReadGroupLinkingBank(node); }
    private sealed class GeneralDataActionContext { public ActiLumeModeFeature Owner; public int modeNumber; public NetworkNode node; public ActiLumeModeGeneralData generalData; internal void InvokeWriteModeEntryAction()=> Owner.WriteModeEntry(modeNumber, node); internal void InvokeWriteGeneralDataBanks()=> Owner.WriteGeneralDataBanks(generalData, modeNumber, node); }
    /// <summary>
    /// CachedReadAction holds the single daylight-regulation read delegate that is reused for every
    /// channel written with reduced functionality.
    /// </summary>
    private sealed class GroupReadContext { public ActiLumeModeFeature Owner; public int modeNumber; public NetworkNode node; public Action CachedReadAction; internal void InvokeReadDaylightRegulationFlag()=> Owner.ReadDaylightRegulationFlag(node); }
    /// <summary>
    /// thisGroupData and channel are per channel, while mode, node and owner come from the shared
    /// GroupReadContext.
    /// </summary>
    private sealed class GroupChannelContext { public int channel; public ActiLumeModeGroupData thisGroupData; public GroupReadContext GroupReadContext; internal void InvokeWriteChannelEntryAction()=> GroupReadContext.Owner.WriteChannelEntry(channel, GroupReadContext.modeNumber, GroupReadContext.node); internal void InvokeWriteGroupDataBanks()=> GroupReadContext.Owner.WriteGroupDataBanks(thisGroupData, channel, GroupReadContext.modeNumber, GroupReadContext.node); }
    private sealed class ModeBasedLinkingContext { public ActiLumeModeFeature Owner; public int modeNumber; public NetworkNode node; public List<int> modeBasedLinkingData; internal void InvokeWriteModeLinkEntryAction()=> Owner.WriteModeLinkEntry(modeNumber, node); internal void InvokeWriteModeLinkingBanks()=> Owner.WriteModeLinkingBanks(modeBasedLinkingData, modeNumber, node); }
    /// <summary>
    /// For values at or below the upper bound, both predicates flag a value only when it is below
    /// the lower bound. For values above the upper bound, they return the constant comparison. The
    /// two static fields cache delegates across every validation call.
    /// </summary>
    [Serializable] private sealed class LinkingPredicates { public static Func<int, bool> CachedModeLinkFilter; public static Func<int, bool> CachedGroupLinkFilter; public static readonly LinkingPredicates Instance=new LinkingPredicates(); internal bool IsModeLinkedValue(int value)=> value<=ConstantTable.arr(4) ? value<ConstantTable.arr(0) : ConstantTable.arr(2) != 0; internal bool IsGroupLinkedValue(int value)=> value<=ConstantTable.arr(4) ? value<ConstantTable.arr(0) : ConstantTable.arr(2) != 0; }
    private sealed class GroupBasedLinkingContext { public ActiLumeModeFeature Owner; public int modeNumber; public NetworkNode node; public List<int> groupBasedLinkingData; internal void InvokeWriteGroupLinkEntry()=> Owner.WriteGroupLinkEntry(modeNumber, node); internal void InvokeWriteGroupLinkingBanks()=> Owner.WriteGroupLinkingBanks(groupBasedLinkingData, modeNumber, node); }
    /// <summary>
    /// This and the next three contexts carry a prebuilt parameter array and send it with one
    /// command each, matching the commands used by the corresponding bank writers.
    /// </summary>
    private sealed class ModeEntryWriteContext { public ActiLumeModeFeature Owner; public byte[] parameters; public NetworkNode node; internal void InvokeWriteModeEntryCommand()=> Owner.WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(55), parameters, node, ConstantTable.arr(2) != 0); }
    private sealed class ChannelEntryWriteContext { public ActiLumeModeFeature Owner; public byte[] parameters; public NetworkNode node; internal void InvokeWriteChannelEntryCommand()=> Owner.WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(56), parameters, node, ConstantTable.arr(2) != 0); }
    private sealed class ModeLinkEntryWriteContext { public ActiLumeModeFeature Owner; public byte[] parameters; public NetworkNode node; internal void InvokeWriteModeLinkEntryCommand()=> Owner.WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(57), parameters, node, ConstantTable.arr(2) != 0); }
    private sealed class GroupLinkEntryWriteContext { public ActiLumeModeFeature Owner; public byte[] parameters; public NetworkNode node; internal void InvokeWriteGroupLinkEntryCommand()=> Owner.WriteCommandEntry((ushort)ConstantTable.arr(49), (byte)ConstantTable.arr(31), parameters, node, ConstantTable.arr(2) != 0); }
}
