/*
 * Reads and writes a two-channel dimmer node's settings through its memory banks: an enabled flag,
 * a mode byte holding time-based and override bits, a midnight line, a minimum dim level, and a
 * list of timed scenes for each channel. Public and internal entry points clear the matching
 * FeatureData table and queue delegates. When the queue runs those delegates they do the
 * memory-bank reads and writes, and read replies come back to handlers that parse bytes into
 * FeatureData rows. Scene reads take two steps: a count byte is read first, its handler stores
 * LoadedSceneCount and queues a block read sized from it, and that reply is decoded as
 * fixed-stride records into _scenes. Mode-byte updates read the byte first, so the flag that is
 * not being changed is kept from the buffers the read fills. The multi-step writers unlock bank
 * GetValue(86) before writing and lock it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using FeatureDynadimmerDualChannel;
using FeatureGenerics;
using NetworkLayout;
using Utility;

/// <summary>
/// Working state lives in LoadedSceneCount plus the fields _scenes, _timeBasedBuffer and
/// _overrideModeBuffer. Both channels share LoadedSceneCount and _scenes, so a read sequence for
/// one channel interleaved with the other's would replace them.
/// </summary>
internal class DynadimmerDualChannelSceneFeature : DynadimmerDualChannelScript
{
    /// <summary>
    /// Registers the Enabled table with one bool column and the MidnightLine table with one int
    /// column in FeatureData, keyed by their feature names. StoreEnabledRow fills the first of
    /// these.
    /// </summary>
    internal DynadimmerDualChannelSceneFeature(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
        var enabled = new System.Data.DataTable(FeatureSet.DynadimmerDualChannel.Enabled);
        enabled.Columns.Add(StringResources.GetString(28630), typeof(bool));

        FeatureData.Add(FeatureSet.DynadimmerDualChannel.Enabled, enabled);

        var channelOneScenes = new System.Data.DataTable(FeatureSet.DynadimmerDualChannel.MidnightLine);
        channelOneScenes.Columns.Add(StringResources.GetString(28621), typeof(int));

        FeatureData.Add(FeatureSet.DynadimmerDualChannel.MidnightLine, channelOneScenes);
    }

    /// <summary>
    /// Scene count of the channel currently being read. It is reset before the count read, set from
    /// the count byte's reply, and then used both to size the block read and to bound the decode
    /// loop.
    /// </summary>
    protected int LoadedSceneCount { get; set; }

    #region RESPONSES
    /// <summary>
    /// Nothing is written here. SendChannelOneScenes is queued under the ChannelOneScenes key with
    /// Set status, so validation and writing happen when the queue reaches it. The scenes list is
    /// captured, and SendChannelOneScenes later adds padding entries to that same list.
    /// </summary>
    public override void ProcessChannelOneScenes(List<DynadimmerDualChannelScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        QueueAction(delegate { SendChannelOneScenes(scenes, node, maxNumberOfScenes); }, FeatureSet.DynadimmerDualChannel.ChannelOneScenes, ReadWriteStatus.Set, node);
    }

    public override void ProcessChannelTwoScenes(List<DynadimmerDualChannelScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        QueueAction(delegate { SendChannelTwoScenes(scenes, node, maxNumberOfScenes); }, FeatureSet.DynadimmerDualChannel.ChannelTwoScenes, ReadWriteStatus.Set, node);
    }

    /// <summary>
    /// Read-modify-write of the mode byte: the reply to ReadModeByte refreshes _overrideModeBuffer,
    /// then WriteModeByte writes the new time-based bit with that override state. The field is read
    /// when the write delegate runs, not when it is queued, so it sees whatever the read's handler
    /// has stored by then.
    /// </summary>
    public override void ApplyTimeBased(bool timeBased, NetworkNode node)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.TimeBased].Clear();

        List<Action> queueActions = new List<Action>();
        queueActions.Add(delegate { ReadModeByte(node); });
        queueActions.Add(delegate { WriteModeByte(node, timeBased, _overrideModeBuffer); });
        QueueActions(queueActions, FeatureSet.DynadimmerDualChannel.TimeBased, ReadWriteStatus.Set, node);
    }

    public override void ApplyChannelOneScene(DynadimmerDualChannelScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes)
    {
        // Scene slots are laid out back to back: slot n starts at base GetValue(12) plus n times
        // the record size GetValue(6). For example, with record size s, scene 2 starts at base +
        // 2s. The sum is cast to byte, so only its low eight bits are used as the offset.
        byte address = (byte)(ValueProvider.GetValue(12) + sceneNumber * ValueProvider.GetValue(6));

        byte[] data = new byte[ValueProvider.GetValue(6)];
        // Each field is masked with GetValue(85) before the byte cast. Fade is the only two-byte
        // field: it is split into a high byte, shifted down by GetValue(8), and a low byte.
        data[ValueProvider.GetValue(18)] = (byte)(scene.Hour & ValueProvider.GetValue(85));
        data[ValueProvider.GetValue(81)] = (byte)(scene.Minute & ValueProvider.GetValue(85));
        data[ValueProvider.GetValue(0)] = (byte)(scene.DimLevel & ValueProvider.GetValue(85));
        data[ValueProvider.GetValue(2)] = (byte)(scene.Fade >> ValueProvider.GetValue(8) & ValueProvider.GetValue(85));
        data[ValueProvider.GetValue(4)] = (byte)(scene.Fade & ValueProvider.GetValue(85));

        // Writes this one record only; SendChannelOneScenes does the unlock before and the lock
        // after its loop of these calls.
        WriteMemoryBank((ushort)ValueProvider.GetValue(86), address, data, node);
    }

    public override void ApplyChannelTwoScene(DynadimmerDualChannelScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes)
    {
        // Uses the same record layout as channel one, but slots start from base GetValue(47), the
        // offset ReadSceneTwoBank reads from.
        byte address = (byte)(ValueProvider.GetValue(47) + sceneNumber * ValueProvider.GetValue(6));

        byte[] data = new byte[ValueProvider.GetValue(6)];
        data[ValueProvider.GetValue(18)] = (byte)(scene.Hour & ValueProvider.GetValue(85));
        data[ValueProvider.GetValue(81)] = (byte)(scene.Minute & ValueProvider.GetValue(85));
        data[ValueProvider.GetValue(0)] = (byte)(scene.DimLevel & ValueProvider.GetValue(85));
        data[ValueProvider.GetValue(2)] = (byte)(scene.Fade >> ValueProvider.GetValue(8) & ValueProvider.GetValue(85));
        data[ValueProvider.GetValue(4)] = (byte)(scene.Fade & ValueProvider.GetValue(85));

        WriteMemoryBank((ushort)ValueProvider.GetValue(86), address, data, node);
    }

    /// <summary>
    /// Rows are cleared first so the table holds nothing stale while the write is pending; the
    /// write itself runs later from the queue.
    /// </summary>
    internal void QueueEnabledUpdate(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.Enabled].Rows.Clear();
        QueueAction(delegate { WriteEnabledFlag(enabled, node); }, FeatureSet.DynadimmerDualChannel.Enabled, ReadWriteStatus.Set, node);
    }

    /// <summary>
    /// Queues a read of the mode byte whose result is stored in the Override
    /// table. Nothing is written.
    /// </summary>
    internal void QueueOverrideRead(NetworkNode node)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.Override].Clear();
        QueueAction(delegate { ReadOverride(node); }, FeatureSet.DynadimmerDualChannel.Override, ReadWriteStatus.Get, node);
    }

    /// <summary>
    /// Mirror of ApplyTimeBased: the read refreshes _timeBasedBuffer, so the write keeps the
    /// current time-based bit while setting the override bit.
    /// </summary>
    internal void QueueOverrideUpdate(bool overrideEnabled, NetworkNode node)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.Override].Clear();

        List<Action> queueActions = new List<Action>();
        queueActions.Add(delegate { ReadModeByte(node); });
        queueActions.Add(delegate { WriteModeByte(node, _timeBasedBuffer, overrideEnabled); });
        QueueActions(queueActions, FeatureSet.DynadimmerDualChannel.Override, ReadWriteStatus.Set, node);
    }

    /// <summary>
    /// Unlocks the bank, writes a single byte at offset GetValue(4) of bank GetValue(86), then
    /// locks it. ReadEnabledBank reads back that same byte.
    /// </summary>
    protected void WriteEnabledFlag(bool enabled, NetworkNode node)
    {
        UnlockMemoryBank((ushort)ValueProvider.GetValue(86), node);

        var address = ValueProvider.GetValue(86);
        var offset = ValueProvider.GetValue(4);
        var data = new byte[ValueProvider.GetValue(81)];
        // Conversion.ToByte turns the flag into the stored byte. On the way back,
        // HandleEnabledMessage treats any nonzero byte as enabled.
        data[ValueProvider.GetValue(18)] = Conversion.ToByte(enabled);
        WriteMemoryBank((ushort)address, (byte)offset, data, node);

        LockMemoryBank((ushort)ValueProvider.GetValue(86), node);
    }

    internal void QueueEnabledRead(NetworkNode node)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.Enabled].Clear();
        QueueAction(delegate { ReadEnabledBank(node); }, FeatureSet.DynadimmerDualChannel.Enabled, ReadWriteStatus.Get, node);
    }

    /// <summary>
    /// The reply goes to HandleEnabledMessage, which adds one row to the Enabled table.
    /// </summary>
    protected void ReadEnabledBank(NetworkNode node)
    {
        ReadMemoryBank((ushort)ValueProvider.GetValue(86), (byte)ValueProvider.GetValue(4), (byte)ValueProvider.GetValue(81), HandleEnabledMessage, node);
    }

    /// <summary>
    /// The first attempt at the min dim level reads offset GetValue(4) of bank GetValue(87). Its
    /// reply, and the reply of any retry through ReadMinDimLevel, both arrive at HandleMessage.
    /// </summary>
    protected override void UpdateMinDimLevel(NetworkNode node)
    {
        ReadMemoryBank((ushort)ValueProvider.GetValue(87), (byte)ValueProvider.GetValue(4), (byte)ValueProvider.GetValue(81), delegate(CommunicationMessage message) { HandleMessage(message, node); }, node);
    }

    /// <summary>
    /// Starts the two-step channel-one read. It clears _scenes and resets LoadedSceneCount, then
    /// reads the count byte; HandleSceneMessage continues with the block read.
    /// </summary>
    protected override void UpdateChannelOneScenes(NetworkNode node, int maxNumberOfScenes)
    {
        _scenes = new List<DynadimmerDualChannelScriptScene>();
        LoadedSceneCount = ValueProvider.GetValue(18);
        ReadSceneSubBank(node, maxNumberOfScenes);
    }

    /// <summary>
    /// Channel-two counterpart, reading its count from offset GetValue(46) through
    /// ReadSceneCountBank. Because it shares _scenes and LoadedSceneCount with channel one,
    /// starting it replaces any partly loaded channel-one data.
    /// </summary>
    protected override void UpdateChannelTwoScenes(NetworkNode node, int maxNumberOfScenes)
    {
        _scenes = new List<DynadimmerDualChannelScriptScene>();
        LoadedSceneCount = ValueProvider.GetValue(18);
        ReadSceneCountBank(node, maxNumberOfScenes);
    }

    /// <summary>
    /// The two bytes from ConvertToBytes go to offset GetValue(6), the same offset and length that
    /// UpdateMidnightLine reads.
    /// </summary>
    protected override void SetMidnightLine(int midnightLine, NetworkNode node)
    {
        UnlockMemoryBank((ushort)ValueProvider.GetValue(86), node);
        WriteMemoryBank((ushort)ValueProvider.GetValue(86), (byte)ValueProvider.GetValue(6), ConvertToBytes((short)midnightLine), node);
        LockMemoryBank((ushort)ValueProvider.GetValue(86), node);
    }

    /// <summary>
    /// Sends the flag as a command entry through WriteCommandEntry, rather than writing the mode
    /// byte at offset GetValue(9) as ApplyTimeBased does. True puts GetValue(81) in the single data
    /// byte; false leaves the new array's default zero.
    /// </summary>
    protected override void SetTimeBased(bool timeBased, NetworkNode node)
    {
        byte[] data;
        if (timeBased)
        {
            data = new byte[ValueProvider.GetValue(81)];
            data[ValueProvider.GetValue(18)] = (byte)ValueProvider.GetValue(81);
        }
        else
        {
            data = new byte[ValueProvider.GetValue(81)];
        }

        WriteCommandEntry((ushort)ValueProvider.GetValue(88), (byte)ValueProvider.GetValue(89), data, node, ValueProvider.GetValue(81) != 0);
    }
    #endregion

    #region HARDWARE RESPONSES
    protected override void HandleMessage(CommunicationMessage message, NetworkNode node)
    {
        // On a failed response, the status is set and the min dim level is read again from a
        // different offset through ReadMinDimLevel. That read's reply also comes back here, and a
        // failure of that read is not requeued.
        if ((int)message.Result != ValueProvider.GetValue(81) && message.Type == MessageType.Response)
        {
            SetReadWriteStatus(ValueProvider.GetValue(81) != 0);
            if (message.Addr != ValueProvider.GetValue(90))
            {
                QueueActionsToExistingSubQueue(new List<Action> { delegate { ReadMinDimLevel(node); } }, FeatureSet.DynadimmerDualChannel.MinDimLevel, ReadWriteStatus.Get, node);
            }
            return;
        }

        // On success the first data byte is the level. It is converted with
        // Dali.ArcPowerToLightLevel only for Response messages; any other message type adds the
        // raw byte as the row.
        int level = message.Data[ValueProvider.GetValue(18)];
        if (message.Type == MessageType.Response)
        {
            level = Dali.ArcPowerToLightLevel(level);
        }
        AddMinDimLevelRow(level);
    }

    /// <summary>
    /// Retry read from offset GetValue(90). HandleMessage compares message.Addr with this offset to
    /// tell a failed retry apart from a failed first read.
    /// </summary>
    protected virtual void ReadMinDimLevel(NetworkNode node)
    {
        ReadMemoryBank((ushort)ValueProvider.GetValue(87), (byte)ValueProvider.GetValue(90), (byte)ValueProvider.GetValue(81), delegate(CommunicationMessage message) { HandleMessage(message, node); }, node);
    }

    /// <summary>
    /// The two bytes are swapped before BitConverter reads them, because the device stores the
    /// value high byte first while BitConverter uses the machine's byte order. This is the inverse
    /// of ConvertToBytes. This handler publishes the midnight-line row.
    /// </summary>
    protected override void HandleMidnightLineMessage(CommunicationMessage message)
    {
        byte[] newMessage = new byte[ValueProvider.GetValue(0)];
        newMessage[ValueProvider.GetValue(18)] = message.Data[ValueProvider.GetValue(81)];
        newMessage[ValueProvider.GetValue(81)] = message.Data[ValueProvider.GetValue(18)];
        AddMidnightLineRow(BitConverter.ToInt16(newMessage, ValueProvider.GetValue(18)));
    }

    /// <summary>
    /// Reads all stored channel-one records in one request, with length equal to the record size
    /// times LoadedSceneCount as set by HandleSceneMessage beforehand. The product is cast to byte,
    /// so only its low eight bits are sent as the length.
    /// </summary>
    protected void ReadSceneBank(NetworkNode node, int maxNumberOfScenes)
    {
        ReadMemoryBank((ushort)ValueProvider.GetValue(86), (byte)ValueProvider.GetValue(12), (byte)(ValueProvider.GetValue(6) * LoadedSceneCount), delegate(CommunicationMessage message) { HandleChannelOneMessage(message, maxNumberOfScenes); }, node);
    }

    /// <summary>
    /// Channel-two block read from base GetValue(47), sized the same way from the count that
    /// HandleSceneTwoCountMessage stored.
    /// </summary>
    protected void ReadSceneTwoBank(NetworkNode node, int maxNumberOfScenes)
    {
        ReadMemoryBank((ushort)ValueProvider.GetValue(86), (byte)ValueProvider.GetValue(47), (byte)(ValueProvider.GetValue(6) * LoadedSceneCount), delegate(CommunicationMessage message) { HandleChannelTwoMessage(message, maxNumberOfScenes); }, node);
    }

    /// <summary>
    /// Reads the mode byte at offset GetValue(9). UpdateTimeBased and ReadModeByte read the same
    /// byte, each with a different handler.
    /// </summary>
    protected void ReadOverride(NetworkNode node)
    {
        ReadMemoryBank((ushort)ValueProvider.GetValue(86), (byte)ValueProvider.GetValue(9), (byte)ValueProvider.GetValue(81), HandleOverrideMessage, node);
    }

    protected override void UpdateTimeBased(NetworkNode node)
    {
        ReadMemoryBank((ushort)ValueProvider.GetValue(86), (byte)ValueProvider.GetValue(9), (byte)ValueProvider.GetValue(81), HandleTimeBasedMessage, node);
    }

    /// <summary>
    /// Convert.ToBoolean on a byte returns true for any nonzero value.
    /// </summary>
    protected void HandleEnabledMessage(CommunicationMessage message)
    {
        StoreEnabledRow(Convert.ToBoolean(message.Data[ValueProvider.GetValue(18)]));
    }

    protected void StoreEnabledRow(bool enabled)
    {
        var rows = FeatureData[FeatureSet.DynadimmerDualChannel.Enabled].Rows;
        object[] row = new object[ValueProvider.GetValue(81)];
        row[ValueProvider.GetValue(18)] = enabled;
        rows.Add(row);
    }

    protected override void UpdateMidnightLine(NetworkNode node)
    {
        ReadMemoryBank((ushort)ValueProvider.GetValue(86), (byte)ValueProvider.GetValue(6), (byte)ValueProvider.GetValue(0), HandleMidnightLineMessage, node);
    }

    /// <summary>
    /// Reads the one-byte channel-one scene count at offset GetValue(8), where WriteSceneCount
    /// stores it.
    /// </summary>
    protected void ReadSceneSubBank(NetworkNode node, int maxNumberOfScenes)
    {
        ReadMemoryBank((ushort)ValueProvider.GetValue(86), (byte)ValueProvider.GetValue(8), (byte)ValueProvider.GetValue(81), delegate(CommunicationMessage message) { HandleSceneMessage(message, maxNumberOfScenes); }, node);
    }

    protected void ReadSceneCountBank(NetworkNode node, int maxNumberOfScenes)
    {
        ReadMemoryBank((ushort)ValueProvider.GetValue(86), (byte)ValueProvider.GetValue(46), (byte)ValueProvider.GetValue(81), delegate(CommunicationMessage message) { HandleSceneTwoCountMessage(message, maxNumberOfScenes); }, node);
    }

    /// <summary>
    /// This handler publishes the time-based flag, taken from one bit of the mode
    /// byte.
    /// </summary>
    protected override void HandleTimeBasedMessage(CommunicationMessage message)
    {
        AddTimeBasedRow(Convert.ToBoolean(message.Data[ValueProvider.GetValue(18)] & ValueProvider.GetValue(81)));
    }

    /// <summary>
    /// Override counts as on when the bits selected by mask GetValue(0) equal GetValue(18).
    /// ParseModeByte uses the same test for _overrideModeBuffer.
    /// </summary>
    protected void HandleOverrideMessage(CommunicationMessage message)
    {
        StoreOverrideRow(Convert.ToBoolean((message.Data[ValueProvider.GetValue(18)] & ValueProvider.GetValue(0)) == ValueProvider.GetValue(18)));
    }

    protected void StoreOverrideRow(bool overrideEnabled)
    {
        var rows = FeatureData[FeatureSet.DynadimmerDualChannel.Override].Rows;
        object[] row = new object[ValueProvider.GetValue(81)];
        row[ValueProvider.GetValue(18)] = overrideEnabled;
        rows.Add(row);
    }

    /// <summary>
    /// Second step of the channel-one read. It stores the count, publishes it, then appends the
    /// block read to the existing ChannelOneScenes sub-queue so the block read runs as part of the
    /// same request, using the count stored here.
    /// </summary>
    protected void HandleSceneMessage(CommunicationMessage message, int maxNumberOfScenes)
    {
        LoadedSceneCount = message.Data[ValueProvider.GetValue(18)];
        AddNumberOfChannelOneScenesRow(LoadedSceneCount);

        List<Action> queueActions = new List<Action> { delegate { ReadSceneBank(message.Node, maxNumberOfScenes); } };
        QueueActionsToExistingSubQueue(queueActions, FeatureSet.DynadimmerDualChannel.ChannelOneScenes, ReadWriteStatus.Get, message.Node);
    }

    /// <summary>
    /// Channel-two version of HandleSceneMessage. Unlike channel one, it queues the block read
    /// before adding the count row.
    /// </summary>
    protected void HandleSceneTwoCountMessage(CommunicationMessage message, int maxNumberOfScenes)
    {
        LoadedSceneCount = message.Data[ValueProvider.GetValue(18)];

        List<Action> queueActions = new List<Action> { delegate { ReadSceneTwoBank(message.Node, maxNumberOfScenes); } };
        QueueActionsToExistingSubQueue(queueActions, FeatureSet.DynadimmerDualChannel.ChannelTwoScenes, ReadWriteStatus.Get, message.Node);

        AddNumberOfChannelTwoScenesRow(LoadedSceneCount);
    }

    protected override void HandleChannelOneMessage(CommunicationMessage message, int maxNumberOfScenes)
    {
        // The over-limit flag is 1 when the device reports more scenes than maxNumberOfScenes and
        // 0 otherwise, and it is compared with GetValue(18). When the result is false no records
        // are decoded, but AddChannelOneRows is still called with false and whatever _scenes
        // holds.
        bool sceneCountValid = (LoadedSceneCount > maxNumberOfScenes ? 1 : 0) == ValueProvider.GetValue(18);
        int dataIndex = ValueProvider.GetValue(18);

        if (sceneCountValid)
        {
            // Walks LoadedSceneCount records; dataIndex points at the first byte of the current
            // record within message.Data.
            for (int sceneNumber = ValueProvider.GetValue(18); sceneNumber < LoadedSceneCount; sceneNumber += ValueProvider.GetValue(81))
            {
                int hour = message.Data[dataIndex];
                int minute = message.Data[ValueProvider.GetValue(81) + dataIndex];
                int dimLevel = message.Data[ValueProvider.GetValue(0) + dataIndex];
                // Fade spans two bytes, high byte first, matching the shift-and-mask split in
                // ApplyChannelOneScene. Reading and writing must keep the same byte order.
                int fade = (message.Data[ValueProvider.GetValue(2) + dataIndex] << ValueProvider.GetValue(8)) + message.Data[ValueProvider.GetValue(4) + dataIndex];

                // Records whose hour or minute equals GetValue(91) are skipped.
                // SendChannelOneScenes pads empty slots with exactly that hour and minute, so
                // padding never comes back as a scene. sceneNumber still counts the skipped slots.
                if (hour != ValueProvider.GetValue(91) && minute != ValueProvider.GetValue(91))
                {
                    _scenes.Add(new DynadimmerDualChannelScriptScene(fade, dimLevel, hour, minute, sceneNumber));
                }

                // Each record advances by the same stride that ApplyChannelOneScene uses to space
                // scenes. Changing one without the other misaligns every record after the first.
                dataIndex += ValueProvider.GetValue(6);
            }
        }

        AddChannelOneRows(_scenes, sceneCountValid);
    }

    protected override void HandleChannelTwoMessage(CommunicationMessage message, int maxNumberOfScenes)
    {
        bool sceneCountValid = (LoadedSceneCount > maxNumberOfScenes ? 1 : 0) == ValueProvider.GetValue(18);
        int dataIndex = ValueProvider.GetValue(18);

        // Same decode as HandleChannelOneMessage. The fade byte order and the record stride must
        // stay in step with ApplyChannelTwoScene.
        if (sceneCountValid)
        {
            for (int sceneNumber = ValueProvider.GetValue(18); sceneNumber < LoadedSceneCount; sceneNumber += ValueProvider.GetValue(81))
            {
                int hour = message.Data[dataIndex];
                int minute = message.Data[ValueProvider.GetValue(81) + dataIndex];
                int dimLevel = message.Data[ValueProvider.GetValue(0) + dataIndex];
                int fade = (message.Data[ValueProvider.GetValue(2) + dataIndex] << ValueProvider.GetValue(8)) + message.Data[ValueProvider.GetValue(4) + dataIndex];

                if (hour != ValueProvider.GetValue(91) && minute != ValueProvider.GetValue(91))
                {
                    _scenes.Add(new DynadimmerDualChannelScriptScene(fade, dimLevel, hour, minute, sceneNumber));
                }

                dataIndex += ValueProvider.GetValue(6);
            }
        }

        AddChannelTwoRows(_scenes, sceneCountValid);
    }
    #endregion

    #region COMMANDS
    /// <summary>
    /// The value is split high byte first to match the device layout that HandleMidnightLineMessage
    /// reads back. A midnightLine outside the short range is truncated by the cast in
    /// SetMidnightLine.
    /// </summary>
    private static byte[] ConvertToBytes(short value)
    {
        byte[] data = new byte[ValueProvider.GetValue(0)];
        data[ValueProvider.GetValue(18)] = (byte)(value >> ValueProvider.GetValue(8));
        data[ValueProvider.GetValue(81)] = (byte)value;
        return data;
    }

    /// <summary>
    /// Builds the whole mode byte from two parts. The time-based part is GetValue(81) when on and
    /// GetValue(18) when off; the override part is GetValue(18) when on and GetValue(0) when off.
    /// ParseModeByte and HandleOverrideMessage decode this same encoding.
    /// </summary>
    private void WriteModeByte(NetworkNode node, bool timeReference = false, bool overrideEnabled = false)
    {
        int value = timeReference ? ValueProvider.GetValue(81) : ValueProvider.GetValue(18);
        value += overrideEnabled ? ValueProvider.GetValue(18) : ValueProvider.GetValue(0);

        UnlockMemoryBank((ushort)ValueProvider.GetValue(86), node);

        var address = ValueProvider.GetValue(86);
        var offset = ValueProvider.GetValue(9);
        var data = new byte[ValueProvider.GetValue(81)];
        data[ValueProvider.GetValue(18)] = (byte)value;
        WriteMemoryBank((ushort)address, (byte)offset, data, node);

        LockMemoryBank((ushort)ValueProvider.GetValue(86), node);
    }

    /// <summary>
    /// The reply goes to ParseModeByte, which fills the buffers that the following WriteModeByte
    /// uses.
    /// </summary>
    private void ReadModeByte(NetworkNode node)
    {
        ReadMemoryBank((ushort)ValueProvider.GetValue(86), (byte)ValueProvider.GetValue(9), (byte)ValueProvider.GetValue(81), ParseModeByte, node);
    }

    private void ParseModeByte(CommunicationMessage message)
    {
        var messageAddress = message.Addr;
        int address = ValueProvider.GetValue(9);
        // Only a reply for the mode-byte offset updates the buffers; any other reply leaves the
        // previous values in place. Time-based counts as on when the GetValue(81) bit is set.
        if (messageAddress == address)
        {
            _timeBasedBuffer = (message.Data[ValueProvider.GetValue(18)] & ValueProvider.GetValue(81)) == ValueProvider.GetValue(81);
            _overrideModeBuffer = (message.Data[ValueProvider.GetValue(18)] & ValueProvider.GetValue(0)) == ValueProvider.GetValue(18);
        }
    }

    /// <summary>
    /// Writes without unlocking or locking; SendChannelOneScenes calls it after unlocking bank
    /// GetValue(86). The count is cast to byte, which keeps its low eight bits.
    /// </summary>
    private void WriteSceneCount(int scenesCount, NetworkNode node)
    {
        var address = ValueProvider.GetValue(86);
        var offset = ValueProvider.GetValue(8);
        var data = new byte[ValueProvider.GetValue(81)];
        data[ValueProvider.GetValue(18)] = (byte)scenesCount;

        WriteMemoryBank((ushort)address, (byte)offset, data, node);
    }

    private void WriteSceneTwoCount(int scenesCount, NetworkNode node)
    {
        var address = ValueProvider.GetValue(86);
        var offset = ValueProvider.GetValue(46);
        var data = new byte[ValueProvider.GetValue(81)];
        data[ValueProvider.GetValue(18)] = (byte)scenesCount;

        WriteMemoryBank((ushort)address, (byte)offset, data, node);
    }

    /// <summary>
    /// Every scene is validated before the bank is unlocked, so a bad scene throws an
    /// ArgumentException before any write.
    /// </summary>
    protected void SendChannelOneScenes(List<DynadimmerDualChannelScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        foreach (var scene in scenes)
        {
            ValidateScene(scene);
        }

        UnlockMemoryBank((ushort)ValueProvider.GetValue(86), node);

        // The count written is the caller's scene count before padding. Later reads use it to size
        // the block and to bound the decode loop.
        int sceneCount = scenes.Count;
        WriteSceneCount(sceneCount, node);

        // Pads the list with filler scenes until it holds GetValue(6) entries, so every slot is
        // overwritten. Filler hour and minute are GetValue(91), which the read handlers skip. If
        // the list already holds that many or more, nothing is added. The padding is added to the
        // caller's own list.
        for (; sceneCount < ValueProvider.GetValue(6); sceneCount += ValueProvider.GetValue(81))
        {
            scenes.Add(new DynadimmerDualChannelScriptScene(ValueProvider.GetValue(18), ValueProvider.GetValue(92), ValueProvider.GetValue(91), ValueProvider.GetValue(91)));
        }

        FeatureData[FeatureSet.DynadimmerDualChannel.ChannelOneScenes].Rows.Clear();

        // Slots are written in hour-then-minute order, so slot i gets the i-th earliest scene
        // regardless of input order, and padding sorts by its own hour value. OrderBy is stable,
        // so scenes with equal times keep their list order.
        List<DynadimmerDualChannelScriptScene> sortedScenes = scenes.OrderBy(s => s.Hour).ThenBy(s => s.Minute).ToList();
        for (int i = ValueProvider.GetValue(18); i < sortedScenes.Count; i += ValueProvider.GetValue(81))
        {
            ApplyChannelOneScene(sortedScenes[i], i, node, maxNumberOfScenes);
        }

        LockMemoryBank((ushort)ValueProvider.GetValue(86), node);
    }

    /// <summary>
    /// Channel-two counterpart of SendChannelOneScenes. It writes the count at offset GetValue(46)
    /// and the slots from base GetValue(47).
    /// </summary>
    protected void SendChannelTwoScenes(List<DynadimmerDualChannelScriptScene> scenesTwo, NetworkNode node, int maxNumberOfScenes)
    {
        foreach (var scene in scenesTwo)
        {
            ValidateScene(scene);
        }

        UnlockMemoryBank((ushort)ValueProvider.GetValue(86), node);

        int sceneCount = scenesTwo.Count;
        WriteSceneTwoCount(sceneCount, node);

        for (; sceneCount < ValueProvider.GetValue(6); sceneCount += ValueProvider.GetValue(81))
        {
            scenesTwo.Add(new DynadimmerDualChannelScriptScene(ValueProvider.GetValue(18), ValueProvider.GetValue(92), ValueProvider.GetValue(91), ValueProvider.GetValue(91)));
        }

        FeatureData[FeatureSet.DynadimmerDualChannel.ChannelTwoScenes].Rows.Clear();

        List<DynadimmerDualChannelScriptScene> sortedScenes = scenesTwo.OrderBy(s => s.Hour).ThenBy(s => s.Minute).ToList();
        for (int i = ValueProvider.GetValue(18); i < sortedScenes.Count; i += ValueProvider.GetValue(81))
        {
            ApplyChannelTwoScene(sortedScenes[i], i, node, maxNumberOfScenes);
        }

        LockMemoryBank((ushort)ValueProvider.GetValue(86), node);
    }

    /// <summary>
    /// Range-checks fade, dim level, hour and minute against inclusive bounds, in that order. The
    /// first field out of range throws an ArgumentException whose message is formatted from
    /// resource strings.
    /// </summary>
    protected void ValidateScene(DynadimmerDualChannelScriptScene scene)
    {
        if (scene.Fade > ValueProvider.GetValue(85) || scene.Fade < ValueProvider.GetValue(18))
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringResources.GetString(28638), StringResources.GetString(28651)));

        if (scene.DimLevel > ValueProvider.GetValue(92) || scene.DimLevel < ValueProvider.GetValue(18))
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringResources.GetString(28653), StringResources.GetString(28665)));

        if (scene.Hour > ValueProvider.GetValue(32) || scene.Hour < ValueProvider.GetValue(18))
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringResources.GetString(28547), StringResources.GetString(28552)));

        if (scene.Minute > ValueProvider.GetValue(75) || scene.Minute < ValueProvider.GetValue(18))
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringResources.GetString(28563), StringResources.GetString(28574)));
    }

    /// <summary>
    /// Every WriteMemoryBank call in this class targets bank GetValue(86). Bank GetValue(87) is
    /// only read, and SetTimeBased writes through WriteCommandEntry instead.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)ValueProvider.GetValue(86) };
    }
    #endregion
}
