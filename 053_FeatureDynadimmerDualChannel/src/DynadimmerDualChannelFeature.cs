using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using FeatureDynadimmerDualChannel;
using FeatureGenerics;
using NetworkLayout;
using Utility;

/// <summary>
/// Class that holds all of the information and methods for the Dynadimmer Dual Channel Feature.
/// </summary>
internal class DynadimmerDualChannelFeature : MemoryBankFeature
{
    /// <summary>
    /// Constructor for the <see cref="DynadimmerDualChannelFeature"/> class.
    /// </summary>
    /// <param name="commManager">A shared instance of the <see cref="ICommunicationManager"/>, used to send and receive communication messages.</param>
    internal DynadimmerDualChannelFeature(ICommunicationManager commManager)
        : base(commManager)
    {
        var enabled = new DataTable(FeatureSet.DynadimmerDualChannel.Enabled);
        enabled.Columns.Add(ResourceStrings.rk(30464), typeof(bool));

        var midnightLine = new DataTable(FeatureSet.DynadimmerDualChannel.MidnightLine);
        midnightLine.Columns.Add(ResourceStrings.rk(30472), typeof(int));

        FeatureData.Add(FeatureSet.DynadimmerDualChannel.Enabled, enabled);
        FeatureData.Add(FeatureSet.DynadimmerDualChannel.MidnightLine, midnightLine);
    }

    /// <summary>
    /// Gets or sets the scenes count for both channel type
    /// </summary>
    protected int SceneCount
    {
        // One count is shared by both channels. Reading one channel's count overwrites the
        // other's, so the count read and its entry read must stay paired in the queue.
        get { return sceneCount; }
        set { sceneCount = value; }
    }

    /// <summary>
    /// Queues writing the scenes of CHANNEL ONE to the light engine.
    /// </summary>
    /// <param name="scenes">Scene(s), being written to the light engine</param>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    /// <param name="maxNumberOfScenes">The maximum number of scripts, that are supported by the used Dynadimmer.</param>
    public override void QueueChannelOneScenes(List<DynadimmerDualChannelScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        QueueAction(() =>
        {
            WriteChannelOneScenes(scenes, node, maxNumberOfScenes);
        }, FeatureSet.DynadimmerDualChannel.ChannelOneScenes, ReadWriteStatus.WriteBack, node);
    }

    /// <summary>
    /// Queues writing the scenes of CHANNEL TWO to the light engine.
    /// </summary>
    /// <param name="scenes">Scene(s), being written to the light engine</param>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    /// <param name="maxNumberOfScenes">The maximum number of scripts, that are supported by the used Dynadimmer.</param>
    public override void QueueChannelTwoScenes(List<DynadimmerDualChannelScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        QueueAction(() =>
        {
            WriteChannelTwoScenes(scenes, node, maxNumberOfScenes);
        }, FeatureSet.DynadimmerDualChannel.ChannelTwoScenes, ReadWriteStatus.WriteBack, node);
    }

    /// <summary>
    /// Queues writing whether the scenes are time referenced, keeping the current override setting.
    /// </summary>
    /// <param name="timeBased">A boolean if the Dynadimmer should be time based or not.</param>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    public override void QueueTimeBasedActions(bool timeBased, NetworkNode node)
    {
        // Cleared before queueing so the table shows no stale value while the write is pending.
        FeatureData[FeatureSet.DynadimmerDualChannel.TimeBased].Clear();

        // The current flag byte is read into the buffers before writing, so that the override
        // setting already on the device is written back unchanged. These two actions must stay in
        // this order.
        var actions = new List<Action>
        {
            () => InitTimeBased(node),
            () => WriteTimeBasedSettings(node, timeBased, _overrideModeBuffer),
        };

        QueueActions(actions, FeatureSet.DynadimmerDualChannel.TimeBased, ReadWriteStatus.WriteBack, node);
    }

    /// <summary>
    /// Writes a single scene of CHANNEL ONE into its slot.
    /// </summary>
    /// <param name="scene">A&nbsp;<see cref="DynadimmerDualChannelScriptScene"/> instance, that's used to define the usage scene.</param>
    /// <param name="sceneNumber">Script number, which used to save a scene into a specific slot</param>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    /// <param name="maxNumberOfScenes">The maximum number of scripts, that are supported by the used Dynadimmer.</param>
    public override void WriteSceneEntry(DynadimmerDualChannelScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes)
    {
        // Each scene occupies a fixed-size slot, so the slot address is the channel-one base plus
        // sceneNumber times the entry size. The result is cast to byte, so a large sceneNumber
        // wraps around instead of failing.
        byte address = (byte)(NumberSource.rn(12) + (sceneNumber * NumberSource.rn(6)));
        byte[] bytes = new byte[NumberSource.rn(6)];

        // Each field is masked to one byte. Fade is split across two bytes, most significant
        // first, and ParseChannelOneScenes reassembles it in the same order.
        bytes[NumberSource.rn(18)] = (byte)(scene.Hour & NumberSource.rn(85));
        bytes[NumberSource.rn(81)] = (byte)(scene.Minute & NumberSource.rn(85));
        bytes[NumberSource.rn(0)] = (byte)(scene.DimLevel & NumberSource.rn(85));
        bytes[NumberSource.rn(2)] = (byte)(scene.Fade >> NumberSource.rn(8) & NumberSource.rn(85));
        bytes[NumberSource.rn(4)] = (byte)(scene.Fade & NumberSource.rn(85));

        // This only writes. The bank is not unlocked here, so callers must unlock before and lock
        // after, as WriteChannelOneScenes does.
        WriteMemoryBank((ushort)NumberSource.rn(86), address, bytes, node);
    }

    /// <summary>
    /// Writes a single scene of CHANNEL TWO into its slot.
    /// </summary>
    /// <param name="scene">A&nbsp;<see cref="DynadimmerDualChannelScriptScene"/> instance, that's used to define the second usage scene.</param>
    /// <param name="sceneNumber">Script number, which used to save a scene into a specific slot</param>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    /// <param name="maxNumberOfScenes">The maximum number of scripts, that are supported by the used Dynadimmer.</param>
    public override void WriteChannelTwoSceneEntry(DynadimmerDualChannelScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes)
    {
        // Same layout as channel one, but from the channel-two base address. The two slot ranges
        // must not overlap.
        byte address = (byte)(NumberSource.rn(47) + (sceneNumber * NumberSource.rn(6)));
        byte[] bytes = new byte[NumberSource.rn(6)];

        bytes[NumberSource.rn(18)] = (byte)(scene.Hour & NumberSource.rn(85));
        bytes[NumberSource.rn(81)] = (byte)(scene.Minute & NumberSource.rn(85));
        bytes[NumberSource.rn(0)] = (byte)(scene.DimLevel & NumberSource.rn(85));
        bytes[NumberSource.rn(2)] = (byte)(scene.Fade >> NumberSource.rn(8) & NumberSource.rn(85));
        bytes[NumberSource.rn(4)] = (byte)(scene.Fade & NumberSource.rn(85));

        WriteMemoryBank((ushort)NumberSource.rn(86), address, bytes, node);
    }

    /// <summary>
    /// Queues writing the enabled state of the Dynadimmer.
    /// </summary>
    /// <param name="enabled"><see langword="true"/> to enable, <see langword="false"/> to disable the Dynadimmer.</param>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    internal void QueueEnabledWrite(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.Enabled].Rows.Clear();

        QueueAction(() => WriteEnabledToMemory(enabled, node), FeatureSet.DynadimmerDualChannel.Enabled, ReadWriteStatus.WriteBack, node);
    }

    /// <summary>
    /// Queues reading the override state of the Dynadimmer.
    /// </summary>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    internal void QueueOverrideWrite(NetworkNode node)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.Override].Clear();

        QueueAction(() => ReadSceneState(node), FeatureSet.DynadimmerDualChannel.Override, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Allows overriding of the Dynadimmer, keeping the current time based setting.
    /// </summary>
    /// <param name="overrideEnabled"><see langword="true"/> to enable, <see langword="false"/> to disable the Dynadimmer override.</param>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    internal void SetOverride(bool overrideEnabled, NetworkNode node)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.Override].Clear();

        // Mirror of QueueTimeBasedActions: the read refreshes _timeBasedBuffer, so only the
        // override part of the shared byte changes.
        var actions = new List<Action>
        {
            () => InitTimeBased(node),
            () => WriteTimeBasedSettings(node, _timeBasedBuffer, overrideEnabled),
        };

        QueueActions(actions, FeatureSet.DynadimmerDualChannel.Override, ReadWriteStatus.WriteBack, node);
    }

    /// <summary>
    /// Writes the enabled state of the Dynadimmer to the memory bank.
    /// </summary>
    /// <param name="enabled"><see langword="true"/> to enable, <see langword="false"/> to disable the Dynadimmer.</param>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    protected void WriteEnabledToMemory(bool enabled, NetworkNode node)
    {
        // The enable flag is only written between an unlock and a lock of the same bank. A failed
        // write in between leaves the bank unlocked.
        UnlockMemoryBank((ushort)NumberSource.rn(86), node);

        byte[] data = new byte[NumberSource.rn(81)];
        data[NumberSource.rn(18)] = Conversion.ToByte(enabled);

        WriteMemoryBank((ushort)NumberSource.rn(86), (byte)NumberSource.rn(4), data, node);

        LockMemoryBank((ushort)NumberSource.rn(86), node);
    }

    /// <summary>
    /// Queues reading the enabled state of the Dynadimmer.
    /// </summary>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    internal void QueueEnabledRead(NetworkNode node)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.Enabled].Clear();

        QueueAction(() => ReadEnabledFlag(node), FeatureSet.DynadimmerDualChannel.Enabled, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Reads the enabled state of the Dynadimmer.
    /// </summary>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    protected void ReadEnabledFlag(NetworkNode node)
    {
        ReadMemoryBank((ushort)NumberSource.rn(86), (byte)NumberSource.rn(4), (byte)NumberSource.rn(81), HandleEnabledMessage, node);
    }

    /// <inheritdoc/>
    protected override void ReadOverrideStatus(NetworkNode node)
    {
        ReadMemoryBank((ushort)NumberSource.rn(87), (byte)NumberSource.rn(4), (byte)NumberSource.rn(81), message => HandleDimLevelMessage(message, node), node);
    }

    /// <inheritdoc/>
    protected override void ReloadChannelOneScenes(NetworkNode node, int maxNumberOfScenes)
    {
        // A fresh list is created, and the count is reset before the count read, so that scenes
        // from an earlier read are not appended again.
        _scenes = new List<DynadimmerDualChannelScriptScene>();

        SceneCount = NumberSource.rn(18);
        ReadChannelOneSceneEntries(node, maxNumberOfScenes);
    }

    /// <inheritdoc/>
    protected override void ReloadScenes(NetworkNode node, int maxNumberOfScenes)
    {
        // Same reset as for channel one. The shared list and count are reused for channel two.
        _scenes = new List<DynadimmerDualChannelScriptScene>();

        SceneCount = NumberSource.rn(18);
        ReadSceneCount(node, maxNumberOfScenes);
    }

    /// <inheritdoc/>
    protected override void WriteMidnightLine(int midnightLine, NetworkNode node)
    {
        UnlockMemoryBank((ushort)NumberSource.rn(86), node);

        // The midnight offset is stored as a 16-bit value, most significant byte first. Values
        // outside the short range are truncated by the cast.
        WriteMemoryBank((ushort)NumberSource.rn(86), (byte)NumberSource.rn(6), SetWrite((short)midnightLine), node);

        LockMemoryBank((ushort)NumberSource.rn(86), node);
    }

    /// <summary>
    /// Writes the time based setting as a command entry.
    /// </summary>
    /// <param name="timeBased"><see langword="true"/> to enable, <see langword="false"/> to disable the Dynadimmer time based on setting.</param>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    protected override void SetTimeBased(bool timeBased, NetworkNode node)
    {
        bool enabled = timeBased;
        byte[] data;

        // Disabling writes an all-zero payload. Enabling sets only the first byte.
        if (enabled)
        {
            data = new byte[NumberSource.rn(81)];
            data[NumberSource.rn(18)] = (byte)NumberSource.rn(81);
        }
        else
        {
            data = new byte[NumberSource.rn(81)];
        }

        WriteCommandEntry((ushort)NumberSource.rn(88), (byte)NumberSource.rn(89), data, node, NumberSource.rn(81) != 0);
    }

    /// <inheritdoc/>
    protected override void HandleDimLevelMessage(CommunicationMessage message, NetworkNode node)
    {
        // When a response reports a failure, the minimum level is read again from another address
        // in the same sub-queue. The return keeps the failed reply's data from being used.
        if ((int)message.Result != NumberSource.rn(81) && message.Type == MessageType.Response)
        {
            SetReadWriteStatus(NumberSource.rn(81) != 0);

            var actions = new List<Action>
            {
                () => ReadDimLevel(node),
            };

            if (message.Addr != NumberSource.rn(90))
            {
                QueueActionsToExistingSubQueue(actions, FeatureSet.DynadimmerDualChannel.MinDimLevel, ReadWriteStatus.Read, node);
            }

            return;
        }

        int value = message.Data[NumberSource.rn(18)];

        // Only response data is converted from arc power to light level. Other message types pass
        // the raw byte through.
        if (message.Type == MessageType.Response)
        {
            value = Dali.ArcPowerToLightLevel(value);
        }

        SetMinimumDimLevel(value);
    }

    /// <summary>
    /// Reads the minimum dim level of the Dynadimmer.
    /// </summary>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    protected virtual void ReadDimLevel(NetworkNode node)
    {
        ReadMemoryBank((ushort)NumberSource.rn(87), (byte)NumberSource.rn(90), (byte)NumberSource.rn(81), message => HandleDimLevelMessage(message, node), node);
    }

    /// <inheritdoc/>
    protected override void HandleMessageAsInt16(CommunicationMessage message)
    {
        // The device sends the most significant byte first, but BitConverter uses the host's byte
        // order. The swap makes the value come out right on a little-endian host.
        byte[] bytes = new byte[NumberSource.rn(0)];
        bytes[NumberSource.rn(18)] = message.Data[NumberSource.rn(81)];
        bytes[NumberSource.rn(81)] = message.Data[NumberSource.rn(18)];

        SetMidnightLine(BitConverter.ToInt16(bytes, NumberSource.rn(18)));
    }

    /// <summary>
    /// Reads the scene entries for CHANNEL ONE.
    /// </summary>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    /// <param name="maxNumberOfScenes">The maximum number of scripts, that are supported by the used Dynadimmer.</param>
    protected void ReadSceneEntries(NetworkNode node, int maxNumberOfScenes)
    {
        // The read length is the entry size times SceneCount. It is cast to byte, so a large count
        // wraps the length. SceneCount must already hold this channel's count.
        ReadMemoryBank((ushort)NumberSource.rn(86), (byte)NumberSource.rn(12), (byte)(NumberSource.rn(6) * SceneCount), message => ParseChannelOneScenes(message, maxNumberOfScenes), node);
    }

    /// <summary>
    /// Reads the scene entries for CHANNEL TWO.
    /// </summary>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    /// <param name="maxNumberOfScenes">The maximum number of scripts, that are supported by the used Dynadimmer.</param>
    protected void ReadChannelTwoSceneEntries(NetworkNode node, int maxNumberOfScenes)
    {
        ReadMemoryBank((ushort)NumberSource.rn(86), (byte)NumberSource.rn(47), (byte)(NumberSource.rn(6) * SceneCount), message => ParseChannelTwoScenes(message, maxNumberOfScenes), node);
    }

    /// <summary>
    /// Reads the override state of the Dynadimmer.
    /// </summary>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    protected void ReadSceneState(NetworkNode node)
    {
        ReadMemoryBank((ushort)NumberSource.rn(86), (byte)NumberSource.rn(9), (byte)NumberSource.rn(81), HandleOverrideMessage, node);
    }

    /// <inheritdoc/>
    protected override void ReadTimeBasedFlag(NetworkNode node)
    {
        ReadMemoryBank((ushort)NumberSource.rn(86), (byte)NumberSource.rn(9), (byte)NumberSource.rn(81), HandleFlagMessage, node);
    }

    /// <summary>
    /// Processes the received enabled state.
    /// </summary>
    /// <param name="message"><see cref="CommunicationMessage"/> instance that is received.</param>
    protected void HandleEnabledMessage(CommunicationMessage message)
    {
        AddEnabledRow(Convert.ToBoolean(message.Data[NumberSource.rn(18)]));
    }

    /// <summary>
    /// Adds the enabled state to the feature data.
    /// </summary>
    /// <param name="enabled">The enabled state.</param>
    protected void AddEnabledRow(bool enabled)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.Enabled].Rows.Add(new object[] { enabled });
    }

    /// <inheritdoc/>
    protected override void ReadStoredValue(NetworkNode node)
    {
        ReadMemoryBank((ushort)NumberSource.rn(86), (byte)NumberSource.rn(6), (byte)NumberSource.rn(0), HandleMessageAsInt16, node);
    }

    /// <summary>
    /// Reads the number of scenes for CHANNEL ONE.
    /// </summary>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    /// <param name="maxNumberOfScenes">The maximum number of scripts, that are supported by the used Dynadimmer.</param>
    protected void ReadChannelOneSceneEntries(NetworkNode node, int maxNumberOfScenes)
    {
        // This reads the count, not the entries. Its handler queues the entry read after storing
        // the count.
        ReadMemoryBank((ushort)NumberSource.rn(86), (byte)NumberSource.rn(8), (byte)NumberSource.rn(81), message => HandleChannelOneSceneMessage(message, maxNumberOfScenes), node);
    }

    /// <summary>
    /// Reads the number of scenes for CHANNEL TWO.
    /// </summary>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    /// <param name="maxNumberOfScenes">The maximum number of scripts, that are supported by the used Dynadimmer.</param>
    protected void ReadSceneCount(NetworkNode node, int maxNumberOfScenes)
    {
        ReadMemoryBank((ushort)NumberSource.rn(86), (byte)NumberSource.rn(46), (byte)NumberSource.rn(81), message => HandleChannelTwoSceneMessage(message, maxNumberOfScenes), node);
    }

    /// <inheritdoc/>
    protected override void HandleFlagMessage(CommunicationMessage message)
    {
        // Only the time-based bit of the shared flag byte is tested. The override bit is ignored
        // here.
        SetTimeBasedValue(Convert.ToBoolean(message.Data[NumberSource.rn(18)] & NumberSource.rn(81)));
    }

    /// <summary>
    /// Processes the received override state.
    /// </summary>
    /// <param name="message"><see cref="CommunicationMessage"/> instance that is received.</param>
    protected void HandleOverrideMessage(CommunicationMessage message)
    {
        // The override bit is stored inverted: override is reported as on when the masked bit is
        // clear. WriteTimeBasedSettings and SetTimeBasedOverrideModeBuffer keep the same
        // convention.
        AddOverrideRow((message.Data[NumberSource.rn(18)] & NumberSource.rn(0)) == NumberSource.rn(18));
    }

    /// <summary>
    /// Adds the override state to the feature data.
    /// </summary>
    /// <param name="overrideEnabled">The override state.</param>
    protected void AddOverrideRow(bool overrideEnabled)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.Override].Rows.Add(new object[] { overrideEnabled });
    }

    /// <summary>
    /// Processes the received number of scenes for CHANNEL ONE and queues reading its scenes.
    /// </summary>
    /// <param name="message"><see cref="CommunicationMessage"/> instance that is received.</param>
    /// <param name="maxNumberOfScenes">The maximum number of scripts, that are supported by the used Dynadimmer.</param>
    protected void HandleChannelOneSceneMessage(CommunicationMessage message, int maxNumberOfScenes)
    {
        // The count from the device is stored before the entry read is queued, because
        // ReadSceneEntries sizes its request from SceneCount.
        SceneCount = message.Data[NumberSource.rn(18)];
        SetChannelOneSceneCount(SceneCount);

        var actions = new List<Action>
        {
            () => ReadSceneEntries(message.Node, maxNumberOfScenes),
        };

        // The entry read is appended to the running sub-queue, so it completes within the same
        // read operation.
        QueueActionsToExistingSubQueue(actions, FeatureSet.DynadimmerDualChannel.ChannelOneScenes, ReadWriteStatus.Read, message.Node);
    }

    /// <summary>
    /// Processes the received number of scenes for CHANNEL TWO and queues reading its scenes.
    /// </summary>
    /// <param name="message"><see cref="CommunicationMessage"/> instance that is received.</param>
    /// <param name="maxNumberOfScenes">The maximum number of scripts, that are supported by the used Dynadimmer.</param>
    protected void HandleChannelTwoSceneMessage(CommunicationMessage message, int maxNumberOfScenes)
    {
        SceneCount = message.Data[NumberSource.rn(18)];
        base.SetChannelTwoSceneCount(SceneCount);

        var actions = new List<Action>
        {
            () => ReadChannelTwoSceneEntries(message.Node, maxNumberOfScenes),
        };

        QueueActionsToExistingSubQueue(actions, FeatureSet.DynadimmerDualChannel.ChannelTwoScenes, ReadWriteStatus.Read, message.Node);
    }

    /// <inheritdoc/>
    protected override void ParseChannelOneScenes(CommunicationMessage message, int maxNumberOfScenes)
    {
        // withinLimit is true when the device count does not exceed maxNumberOfScenes. Otherwise
        // no entries are parsed, and an empty list is reported with the flag false.
        bool withinLimit = (SceneCount > maxNumberOfScenes ? 1 : 0) == NumberSource.rn(18);

        if (withinLimit)
        {
            int offset = NumberSource.rn(18);

            for (int index = NumberSource.rn(18); index < SceneCount; index += NumberSource.rn(81))
            {
                int hour = message.Data[offset];
                int minute = message.Data[NumberSource.rn(81) + offset];
                int dimLevel = message.Data[NumberSource.rn(0) + offset];
                // The two fade bytes are recombined with the high byte first, matching
                // WriteSceneEntry.
                int fade = (message.Data[NumberSource.rn(2) + offset] << NumberSource.rn(8)) + message.Data[NumberSource.rn(4) + offset];

                // Slots holding the filler hour or minute value are padding and are skipped. index
                // keeps the slot number, so gaps between real scenes are preserved.
                if (hour != NumberSource.rn(91) && minute != NumberSource.rn(91))
                {
                    _scenes.Add(new DynadimmerDualChannelScriptScene(fade, dimLevel, hour, minute, index));
                }

                offset += NumberSource.rn(6);
            }
        }

        SetScriptScenes(_scenes, withinLimit);
    }

    /// <inheritdoc/>
    protected override void ParseChannelTwoScenes(CommunicationMessage message, int maxNumberOfScenes)
    {
        bool withinLimit = (SceneCount > maxNumberOfScenes ? 1 : 0) == NumberSource.rn(18);

        if (withinLimit)
        {
            int offset = NumberSource.rn(18);

            for (int index = NumberSource.rn(18); index < SceneCount; index += NumberSource.rn(81))
            {
                int hour = message.Data[offset];
                int minute = message.Data[NumberSource.rn(81) + offset];
                int dimLevel = message.Data[NumberSource.rn(0) + offset];
                int fade = (message.Data[NumberSource.rn(2) + offset] << NumberSource.rn(8)) + message.Data[NumberSource.rn(4) + offset];

                // Same filler check as channel one, with the operands swapped. The result is the
                // same.
                if (minute != NumberSource.rn(91) && hour != NumberSource.rn(91))
                {
                    _scenes.Add(new DynadimmerDualChannelScriptScene(fade, dimLevel, hour, minute, index));
                }

                offset += NumberSource.rn(6);
            }
        }

        SetScriptScenesTwo(_scenes, withinLimit);
    }

    /// <summary>
    /// Converts a value to its two bytes, most significant byte first.
    /// </summary>
    /// <param name="value">Value to be converted.</param>
    private static byte[] SetWrite(short value)
    {
        byte[] bytes = new byte[NumberSource.rn(0)];

        // Upper byte.
        bytes[NumberSource.rn(18)] = (byte)(value >> NumberSource.rn(8));

        // Lower byte.
        bytes[NumberSource.rn(81)] = (byte)value;

        return bytes;
    }

    /// <summary>
    /// Writes the time based and override settings to the memory bank.
    /// </summary>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    /// <param name="timeReference"><see langword="true"/> if the scenes are time referenced.</param>
    /// <param name="overrideEnabled"><see langword="true"/> if the override is enabled.</param>
    private void WriteTimeBasedSettings(NetworkNode node, bool timeReference = false, bool overrideEnabled = false)
    {
        // The time-reference bit and the inverted override bit are combined into one byte. For
        // example, time-referenced with override off sets both parts.
        int value = timeReference ? NumberSource.rn(81) : NumberSource.rn(18);
        value += overrideEnabled ? NumberSource.rn(18) : NumberSource.rn(0);

        UnlockMemoryBank((ushort)NumberSource.rn(86), node);

        byte[] data = new byte[NumberSource.rn(81)];
        data[NumberSource.rn(18)] = (byte)value;

        WriteMemoryBank((ushort)NumberSource.rn(86), (byte)NumberSource.rn(9), data, node);

        LockMemoryBank((ushort)NumberSource.rn(86), node);
    }

    private void InitTimeBased(NetworkNode node)
    {
        ReadMemoryBank((ushort)NumberSource.rn(86), (byte)NumberSource.rn(9), (byte)NumberSource.rn(81), SetTimeBasedOverrideModeBuffer, node);
    }

    private void SetTimeBasedOverrideModeBuffer(CommunicationMessage message)
    {
        byte address = message.Addr;

        // Only a reply from the flag-byte address updates the buffers. Any other reply leaves the
        // previous buffer values in place.
        if (address == NumberSource.rn(9))
        {
            _timeBasedBuffer = (message.Data[NumberSource.rn(18)] & NumberSource.rn(81)) == NumberSource.rn(81);

            _overrideModeBuffer = (message.Data[NumberSource.rn(18)] & NumberSource.rn(0)) == NumberSource.rn(18);
        }
    }

    private void SetNumberOfScenes(int scenesCount, NetworkNode node)
    {
        var address = (byte)NumberSource.rn(8);

        byte[] data = new byte[NumberSource.rn(81)];
        data[NumberSource.rn(18)] = (byte)scenesCount;

        WriteMemoryBank((ushort)NumberSource.rn(86), address, data, node);
    }

    private void SetNumberOfScenesTwo(int scenesCount, NetworkNode node)
    {
        var address = (byte)NumberSource.rn(46);

        byte[] data = new byte[NumberSource.rn(81)];
        data[NumberSource.rn(18)] = (byte)scenesCount;

        WriteMemoryBank((ushort)NumberSource.rn(86), address, data, node);
    }

    /// <summary>
    /// Validates and writes the scenes for CHANNEL ONE, sorted by time.
    /// </summary>
    /// <param name="scenes">Scene(s), being written to the light engine</param>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    /// <param name="maxNumberOfScenes">The maximum number of scripts, that are supported by the used Dynadimmer.</param>
    protected void WriteChannelOneScenes(List<DynadimmerDualChannelScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        // All scenes are validated before the bank is unlocked, so an out-of-range scene throws
        // before anything is written.
        foreach (var scene in scenes)
        {
            ValidateSceneRange(scene);
        }

        UnlockMemoryBank((ushort)NumberSource.rn(86), node);

        int count = scenes.Count;

        // The stored count is taken before padding, so it counts only the caller's real scenes.
        SetNumberOfScenes(count, node);

        // Remaining slots are filled with filler scenes, which the parser skips. This adds them to
        // the caller's list itself.
        for (; count < NumberSource.rn(6); count += NumberSource.rn(81))
        {
            scenes.Add(new DynadimmerDualChannelScriptScene(NumberSource.rn(18), NumberSource.rn(92), NumberSource.rn(91), NumberSource.rn(91)));
        }

        FeatureData[FeatureSet.DynadimmerDualChannel.ChannelOneScenes].Rows.Clear();

        // Slots are written in time order: the slot index follows the sorted position, not the
        // caller's order. Filler scenes sort by their own hour and minute values.
        var sceneList = scenes.OrderBy(x => x.Hour).ThenBy(x => x.Minute).ToList();

        for (int i = NumberSource.rn(18); i < sceneList.Count; i += NumberSource.rn(81))
        {
            int index = i;
            SetScriptScene(sceneList[index], index, node, maxNumberOfScenes);
        }

        LockMemoryBank((ushort)NumberSource.rn(86), node);
    }

    /// <summary>
    /// Validates and writes the scenes for CHANNEL TWO, sorted by time.
    /// </summary>
    /// <param name="scenesTwo">Scene(s), being written to the light engine</param>
    /// <param name="node">A <see cref="NetworkNode" /> instance, that describes the node, the action is taken on.</param>
    /// <param name="maxNumberOfScenes">The maximum number of scripts, that are supported by the used Dynadimmer.</param>
    protected void WriteChannelTwoScenes(List<DynadimmerDualChannelScriptScene> scenesTwo, NetworkNode node, int maxNumberOfScenes)
    {
        foreach (var scene in scenesTwo)
        {
            ValidateSceneRange(scene);
        }

        UnlockMemoryBank((ushort)NumberSource.rn(86), node);

        int count = scenesTwo.Count;

        SetNumberOfScenesTwo(count, node);

        // Same padding as channel one. It also mutates the caller's list.
        for (; count < NumberSource.rn(6); count += NumberSource.rn(81))
        {
            scenesTwo.Add(new DynadimmerDualChannelScriptScene(NumberSource.rn(18), NumberSource.rn(92), NumberSource.rn(91), NumberSource.rn(91)));
        }

        FeatureData[FeatureSet.DynadimmerDualChannel.ChannelTwoScenes].Rows.Clear();

        var sceneList = scenesTwo.OrderBy(x => x.Hour).ThenBy(x => x.Minute).ToList();

        for (int i = NumberSource.rn(18); i < sceneList.Count; i += NumberSource.rn(81))
        {
            int index = i;
            SetScriptSceneTwo(sceneList[index], index, node, maxNumberOfScenes);
        }

        LockMemoryBank((ushort)NumberSource.rn(86), node);
    }

    /// <summary>
    /// Checks that the values of a scene are within their allowed ranges.
    /// </summary>
    /// <param name="scene">The scene to be checked.</param>
    protected void ValidateSceneRange(DynadimmerDualChannelScriptScene scene)
    {
        // Fade must fit in the range that the two stored bytes can carry. The other checks bound
        // the dim level, hour and minute. Each throws ArgumentException naming the field and its
        // range.
        if (scene.Fade > NumberSource.rn(85) || scene.Fade < NumberSource.rn(18))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceStrings.rk(30515), ResourceStrings.rk(30502)));
        }

        if (scene.DimLevel > NumberSource.rn(92) || scene.DimLevel < NumberSource.rn(18))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceStrings.rk(30496), ResourceStrings.rk(30548)));
        }

        if (scene.Hour > NumberSource.rn(32) || scene.Hour < NumberSource.rn(18))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceStrings.rk(30558), ResourceStrings.rk(30533)));
        }

        if (scene.Minute > NumberSource.rn(75) || scene.Minute < NumberSource.rn(18))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceStrings.rk(30542), ResourceStrings.rk(30579)));
        }
    }

    /// <inheritdoc/>
    public override List<ushort> UsedMemoryBanks()
    {
        // Only this one bank is declared, although the minimum dim level and override status are
        // read from another bank.
        return new List<ushort>
        {
            (ushort)NumberSource.rn(86),
        };
    }
}
