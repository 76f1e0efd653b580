/*
 * Reads and writes a lighting node's dimming schedule, time-based flag, override flag, enabled
 * flag and midnight line as raw bytes in its memory banks. Changes are queued per feature: a scene
 * save sorts, pads and writes every slot, and each flag change first reads the shared features
 * byte so that the write keeps the other flag. Scene loading is chained: the stored count is read
 * first, and its callback queues a read of that many scene records, which are then decoded into
 * rows. Banks are unlocked before multi-step writes and locked again after them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using FeatureDynadimmer;
using NetworkLayout;
using Utility;

internal class DynadimSceneSync : FeatureBase
{
    internal DynadimSceneSync(CommLayer.ICommunicationManager commManager) : base(commManager) { }

    protected int SceneCount
    {
        get { return _sceneCount; }
        set { _sceneCount = value; }
    }

    public override void SaveSceneGroupToDevice(List<DynadimScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        // Writing is deferred to the queue, so the caller's list is changed by padding only when
        // the action runs.
        QueueAction(() => WriteSortedScenes(scenes, node, maxNumberOfScenes), FeatureSet.Dynadim.Scenes, ReadWriteStatus.NoWriteNeeded, node);
    }

    public override void ResetScenes(bool timeBased, NetworkNode node)
    {
        var actions = new List<Action>();

        // Old rows are dropped so the feature is rebuilt from what the device holds after the
        // write.
        FeatureData[FeatureSet.Dynadim.TimeBased].Clear();
        // The read runs first and fills the buffers, so the write can keep the override bit the
        // device already has.
        actions.Add(() => GetDevicesTimeBasedAndOverrideMode(node));
        // The field is read when this action runs, not when it is queued, so it picks up the value
        // from the read above.
        actions.Add(() => GetDevicesTimeBasedAndOverrideMode(node, timeBased, _overrideModeBuffer));

        QueueActions(actions, FeatureSet.Dynadim.TimeBased, ReadWriteStatus.NoWriteNeeded, node);
    }

    public override void WriteSceneCommand(DynadimScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes)
    {
        // Each scene takes SizeScene bytes from StartAddressScenes onward; the sum is cast to
        // byte, so a large slot index wraps.
        var memoryBankIndex = (byte)(StartAddressScenes + sceneNumber * SizeScene);
        var sceneAsBytes = new byte[SizeScene];

        sceneAsBytes[0] = (byte)(scene.Hour & OldDeviceConversionMask);
        sceneAsBytes[1] = (byte)(scene.Minute & OldDeviceConversionMask);
        sceneAsBytes[2] = (byte)(scene.DimLevel & OldDeviceConversionMask);
        sceneAsBytes[3] = (byte)(scene.Fade & OldDeviceConversionMask);
        // Fade is stored low byte first: 300 (0x012C) becomes 0x2C then 0x01, matching how
        // ParseSceneMessage rebuilds it.
        sceneAsBytes[4] = (byte)(scene.Fade >> 8 & OldDeviceConversionMask);

        WriteMemoryBank(MemoryBankScripts, memoryBankIndex, sceneAsBytes, node);
    }

    internal override void QueueOverrideWrite(bool overrideEnabled, NetworkNode node)
    {
        var actions = new List<Action>();

        // Same read-then-write pattern as ResetScenes, but it keeps the buffered time-based bit
        // and replaces the override bit.
        FeatureData[FeatureSet.Dynadim.Override].Clear();
        actions.Add(() => GetDevicesTimeBasedAndOverrideMode(node));
        actions.Add(() => GetDevicesTimeBasedAndOverrideMode(node, _timeBasedBuffer, overrideEnabled));

        QueueActions(actions, FeatureSet.Dynadim.Override, ReadWriteStatus.NoWriteNeeded, node);
    }

    protected override void WriteEnabledCommand(bool enabled, NetworkNode node)
    {
        UnlockMemoryBank(MemoryBankVersion2, node);
        WriteMemoryBank(MemoryBankVersion2, OverrideAddress, new[] { Conversion.ToByte(enabled) }, node);
        LockMemoryBank(MemoryBankVersion2, node);
    }

    protected override void ReadEnabledState(NetworkNode node)
    {
        ReadMemoryBank(MemoryBankVersion2, OverrideAddress, 0x01, ApplyEnabledState, node);
    }

    protected override void ReadMinDimCommand(NetworkNode node)
    {
        ReadMemoryBank(MemoryBankMinDim, OverrideAddress, 0x01, (message) => ApplyMinDimResponse(message, node), node);
    }

    protected override void InitializeScenes(NetworkNode node, int maxNumberOfScenes)
    {
        _scenes = new List<DynadimScriptScene>();
        // The list and count are reset before the chained read, so scenes from an earlier load are
        // not kept.
        SceneCount = 0;
        ReadSceneList(node, maxNumberOfScenes);
    }

    protected override void WriteMidnightLine(int midnightLine, NetworkNode node)
    {
        UnlockMemoryBank(MemoryBankVersion2, node);
        WriteMemoryBank(MemoryBankVersion2, MidnightLineAddress, ToBytes((short)midnightLine), node);
        LockMemoryBank(MemoryBankVersion2, node);
    }

    protected override void ReadSceneDetails(NetworkNode node, int maxNumberOfScenes)
    {
        // The length is derived from the count read earlier and is cast to byte, so a count whose
        // total bytes exceed 255 wraps.
        ReadMemoryBank(MemoryBankScripts, StartAddressScenes, (byte)(SizeScene * SceneCount), (message) =>
        {
            ParseSceneMessage(message, maxNumberOfScenes);
        }, node);
    }

    protected override void RequestOverrideRead(NetworkNode node)
    {
        ReadMemoryBank(MemoryBankVersion2, AddressFeaturesVariant1, 0x01, OnOverrideReadCompleted, node);
    }

    protected override void ReadTimeBasedFlag(NetworkNode node)
    {
        ReadMemoryBank(MemoryBankVersion2, AddressFeaturesVariant1, 0x01, ApplyTimeBasedFlag, node);
    }

    protected override void ApplyEnabledState(CommunicationMessage message)
    {
        // Any nonzero byte counts as enabled.
        AddEnabledRow(Convert.ToBoolean(message.Data[0]));
    }

    protected override void ReadMidnightLine(NetworkNode node)
    {
        ReadMemoryBank(MemoryBankVersion2, MidnightLineAddress, 0x02, ApplyMidnightLine, node);
    }

    protected override void ReadSceneList(NetworkNode node, int maxNumberOfScenes)
    {
        ReadMemoryBank(MemoryBankVersion2, SceneCountAddress, 0x01, (message) =>
        {
            HandleSceneCount(message, maxNumberOfScenes);
        }, node);
    }

    protected override void ApplyTimeBasedFlag(CommunicationMessage message)
    {
        // Only bit 0 of the features byte holds the time-based flag; the other bits are ignored.
        AddTimeBasedRow(Convert.ToBoolean(message.Data[0] & 0x01));
    }

    protected override void OnOverrideReadCompleted(CommunicationMessage message)
    {
        // Bit 1 is inverted: a clear bit means override is enabled, so 0x01 gives true and 0x03
        // gives false.
        AddOverrideRow(Convert.ToBoolean((message.Data[0] & 0x02) == 0x00));
    }

    protected void HandleSceneCount(CommunicationMessage message, int maxNumberOfScenes)
    {
        SceneCount = message.Data[0];
        AddSceneCountRow(SceneCount);

        var actions = new List<Action>();
        // The detail read needs SceneCount, so it is queued only after this callback has stored
        // the count.
        actions.Add(() => ReadSceneDetails(message.Node, maxNumberOfScenes));

        QueueActionsToExistingSubQueue(actions, FeatureSet.Dynadim.Scenes, ReadWriteStatus.ReadNeeded, message.Node);
    }

    protected override void ParseSceneMessage(CommunicationMessage message, int maxNumberOfScenes)
    {
        // A count over the maximum skips decoding, but rows are still added with the flag set to
        // false.
        var sceneCountIsValid = (SceneCount > maxNumberOfScenes) == false;

        if (sceneCountIsValid)
        {
            var offset = 0;

            for (int sceneNumber = 0; sceneNumber < SceneCount; ++sceneNumber)
            {
                int hour = message.Data[offset];
                int minute = message.Data[1 + offset];
                int dimLevel = message.Data[2 + offset];
                int fade = (message.Data[4 + offset] << 8) + message.Data[3 + offset];

                // Slots holding 255 as hour or minute are the padding that WriteSortedScenes adds,
                // so they are skipped. Kept scenes still carry their slot index, so numbering can
                // have gaps.
                if (hour != 255 && minute != 255)
                {
                    _scenes.Add(new DynadimScriptScene(fade, dimLevel, hour, minute, sceneNumber));
                }

                offset += SizeScene;
            }
        }

        AddSceneRows(_scenes, sceneCountIsValid);
    }

    /// <summary>
    /// Unlike fade, the midnight line is stored high byte first: 300 becomes 0x01, 0x2C.
    /// </summary>
    private static byte[] ToBytes(short value)
    {
        var bytes = new byte[2];
        bytes[0] = (byte)(value >> 8);
        bytes[1] = (byte)value;
        return bytes;
    }

    private void GetDevicesTimeBasedAndOverrideMode(NetworkNode node, bool timeReference = false, bool overrideEnabled = false)
    {
        // Builds the features byte: timeBased true with override disabled gives 0x01 | 0x02 =
        // 0x03.
        var address = timeReference ? (byte) 0x01 : (byte) 0x00;
        var mask = overrideEnabled ? (byte) 0x00 : (byte) 0x02;

        UnlockMemoryBank(MemoryBankFeatures, node);
        WriteMemoryBank(MemoryBankFeatures, AddressFeaturesVariant1, new[] { (byte)(address | mask) }, node);
        LockMemoryBank(MemoryBankFeatures, node);
    }

    private void GetDevicesTimeBasedAndOverrideMode(NetworkNode node)
    {
        // The method group resolves to the message overload below, which fills the buffers used by
        // the queued writes.
        ReadMemoryBank(MemoryBankFeatures, AddressFeaturesVariant1, AddressLengthFeaturesVariant1, GetDevicesTimeBasedAndOverrideMode, node);
    }

    private void GetDevicesTimeBasedAndOverrideMode(CommunicationMessage message)
    {
        // Responses for any other address leave the buffers unchanged.
        if (message.Addr == AddressFeaturesVariant1)
        {
            _timeBasedBuffer = (message.Data[0] & 0x01) == 0x01;
            _overrideModeBuffer = (message.Data[0] & 0x02) == 0x00;
        }
    }

    private void SaveSceneCountOnDevice(int scenesCount, NetworkNode node)
    {
        WriteMemoryBank(MemoryBankVersion2, SceneCountAddress, new[] { (byte)scenesCount }, node);
    }

    protected virtual void WriteSortedScenes(List<DynadimScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        foreach (var scene in scenes)
        {
            ValidateSceneRange(scene);
        }

        UnlockMemoryBank(MemoryBankScripts, node);

        var scenesCount = scenes.Count;
        // The real count is saved before padding, so the device reports only the scenes the caller
        // gave.
        SaveSceneCountOnDevice(scenesCount, node);

        // The caller's list is padded up to SceneLimit with 255:255 placeholders, so every slot is
        // overwritten.
        for (; scenesCount < SceneLimit; scenesCount++)
        {
            scenes.Add(new DynadimScriptScene(0, 0, 255, 255));
        }

        FeatureData[FeatureSet.Dynadim.Scenes].Rows.Clear();

        // Sorting by time puts the 255-hour placeholders last, so real scenes take the lowest
        // slots in time order.
        var scenesOrdered = scenes.OrderBy(x => x.Hour).ThenBy(x => x.Minute).ToList();

        for (int i = 0; i < scenesOrdered.Count; ++i)
        {
            var sceneNumber = i;
            SaveSceneOnDevice(scenesOrdered[sceneNumber], sceneNumber, node, maxNumberOfScenes);
        }

        LockMemoryBank(MemoryBankScripts, node);
    }

    /// <summary>
    /// Adds the same 255:255 placeholders as WriteSortedScenes and returns the padded count; a
    /// count already at or above SceneLimit leaves the list unchanged.
    /// </summary>
    protected virtual int PadScenes(int scenesCount, List<DynadimScriptScene> scenes)
    {
        while (scenesCount < SceneLimit)
        {
            scenes.Add(new DynadimScriptScene(0, 0, 255, 255));
            scenesCount++;
        }

        return scenesCount;
    }
}
