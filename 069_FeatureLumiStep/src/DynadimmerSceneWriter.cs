/*
 * Reads and writes a LumiStep dimming script held in one device memory bank, using the memory-bank
 * calls inherited from DynadimScriptUploader. Writes go straight to fixed offsets: the enable
 * flag, the midnight line and its flag byte, the scene count, and the hour, minute, dim level and
 * fade of each scene. Reading is chained through callbacks. ReadAllScenes reads the scene count,
 * and OnSceneCountRead then queues an override-status read followed by one read per scene. Each
 * scene callback adds to Scenes, and once SceneIndex reaches SceneCount it passes the list and
 * AllEnabled to SetScriptScenes. The inherited SceneIndex, SceneCount, Scenes and AllEnabled are
 * shared across these callbacks.
 */
using System;
using System.Collections.Generic;

using CommLayer;
using CommLayerInterface;
using FeatureDynadimmer;
using Utility;


internal class DynadimmerSceneWriter : DynadimScriptUploader
{
    internal DynadimmerSceneWriter(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    protected override void SendEnabledState(bool enabled, NetworkLayout.NetworkNode node)
    {
        // The enable write is placed between an unlock and a lock of the same bank, so the bank is
        // relocked once the flag is stored.
        UnlockMemoryBank((ushort)ConstantTable.Get(26), node);

        var data = new byte[ConstantTable.Get(0)];
        // Convert.ToByte stores true as 1 and false as 0.
        data[ConstantTable.Get(1)] = Convert.ToByte(enabled);
        WriteMemoryBank((ushort)ConstantTable.Get(26)
                      , (byte)ConstantTable.Get(3)
                      , data
                      , node);

        LockMemoryBank((ushort)ConstantTable.Get(26), node);
    }

    protected override void RequestSceneState(NetworkLayout.NetworkNode node)
    {
        // Reads back the offset that SendEnabledState writes; OnEnabledStateRead turns that byte
        // into the override-enabled value.
        ReadMemoryBank((ushort)ConstantTable.Get(26)
                     , (byte)ConstantTable.Get(3)
                     , (byte)ConstantTable.Get(0)
                     , OnEnabledStateRead
                     , node);
    }

    protected override void WriteMidnightOffset(int midnightLine
                                              , bool timeReference
                                              , bool overrideEnabled
                                              , NetworkLayout.NetworkNode node)
    {
        // The midnight line is cast to uint and written big-endian, so a negative value is stored
        // as its two's-complement bit pattern.
        WriteMemoryBank((ushort)ConstantTable.Get(26)
                      , (byte)ConstantTable.Get(17)
                      , Conversion.ToBigEndianByteArray((uint)midnightLine)
                      , node);

        // Two table constants, one chosen by each flag, are added and stored in a single flag
        // byte; OnOverrideFlagsRead tests bits of that same byte.
        var lumiStepStatusTimeAndMidnightOverrideFlags = (timeReference ? ConstantTable.Get(0) : ConstantTable.Get(1))
                                                       + (overrideEnabled ? ConstantTable.Get(1) : ConstantTable.Get(2));
        var data = new byte[ConstantTable.Get(0)];
        data[ConstantTable.Get(1)] = (byte)lumiStepStatusTimeAndMidnightOverrideFlags;
        WriteMemoryBank((ushort)ConstantTable.Get(26)
                      , (byte)ConstantTable.Get(15)
                      , data
                      , node);
    }

    protected override void WriteSceneCount(int scenesCount, NetworkLayout.NetworkNode node)
    {
        var data = new byte[ConstantTable.Get(0)];
        data[ConstantTable.Get(1)] = (byte)scenesCount;
        WriteMemoryBank((ushort)ConstantTable.Get(26)
                      , (byte)ConstantTable.Get(14)
                      , data
                      , node);
    }

    protected override void WriteSceneEntry(DynadimScriptScene scene, int sceneNumber, NetworkLayout.NetworkNode node)
    {
        // Each scene has a fixed-size slot: a base offset plus sceneNumber times a stride.
        // ReadSceneEntry uses the same formula, and OnSceneRead inverts it from message.Addr. The
        // (byte) casts below wrap any address beyond the byte range.
        var baseSceneAddress = ConstantTable.Get(27)
                             + (sceneNumber * ConstantTable.Get(17));

        var hour = new byte[ConstantTable.Get(0)];
        hour[ConstantTable.Get(1)] = (byte)scene.Hour;
        WriteMemoryBank((ushort)ConstantTable.Get(26)
                      , (byte)baseSceneAddress
                      , hour
                      , node);

        var minute = new byte[ConstantTable.Get(0)];
        minute[ConstantTable.Get(1)] = (byte)scene.Minute;
        WriteMemoryBank((ushort)ConstantTable.Get(26)
                      , (byte)(baseSceneAddress + ConstantTable.Get(0))
                      , minute
                      , node);

        var dimLevel = new byte[ConstantTable.Get(0)];
        dimLevel[ConstantTable.Get(1)] = (byte)scene.DimLevel;
        WriteMemoryBank((ushort)ConstantTable.Get(26)
                      , (byte)(baseSceneAddress + ConstantTable.Get(2))
                      , dimLevel
                      , node);

        // The fade is written big-endian at its offset in the slot, and OnSceneRead rebuilds it
        // from two of the slot bytes.
        WriteMemoryBank((ushort)ConstantTable.Get(26)
                      , (byte)(baseSceneAddress + ConstantTable.Get(7))
                      , Conversion.ToBigEndianByteArray((uint)scene.Fade)
                      , node);
    }

    /// <summary>
    /// Only starts the chain; scene reads are queued later, by OnSceneCountRead.
    /// </summary>
    protected override void ReadAllScenes(NetworkLayout.NetworkNode node)
    {
        // 1. Update number of scenes.
        ReadMemoryBank((ushort)ConstantTable.Get(26)
                     , (byte)ConstantTable.Get(14)
                     , (byte)ConstantTable.Get(0)
                     , (message) => OnSceneCountRead(message, node)
                     , node);
    }

    protected override void ReadOverrideStatus(NetworkLayout.NetworkNode node)
    {
        // Issues two reads, the midnight-line area for ReceiveEnabledFlag and the flag byte for
        // OnOverrideFlagsRead, with no dependency between them.
        ReadMemoryBank((ushort)ConstantTable.Get(26)
                     , (byte)ConstantTable.Get(17)
                     , (byte)ConstantTable.Get(2)
                     , ReceiveEnabledFlag
                     , node);
        ReadMemoryBank((ushort)ConstantTable.Get(26)
                     , (byte)ConstantTable.Get(15)
                     , (byte)ConstantTable.Get(0)
                     , OnOverrideFlagsRead
                     , node);
    }

    protected override void ReadSceneEntry(int sceneIndex, NetworkLayout.NetworkNode node)
    {
        // Get scene start pos.
        var startPos = ConstantTable.Get(27)
                     + (sceneIndex * ConstantTable.Get(17));
        // Update single scene.
        ReadMemoryBank((ushort)ConstantTable.Get(26)
                     , (byte)startPos
                     , (byte)ConstantTable.Get(17)
                     , OnSceneRead
                     , node);
    }

    private void OnEnabledStateRead(CommunicationMessage message)
    {
        // The feature counts as enabled only when the stored byte is strictly greater than the
        // comparison constant.
        UpdateOverrideEnabled((message.Data[ConstantTable.Get(1)] > ConstantTable.Get(1)));
    }

    private void OnOverrideFlagsRead(CommunicationMessage message)
    {
        var prioOverride = Convert.ToBoolean(message.Data[ConstantTable.Get(1)] & ConstantTable.Get(0));
        var dimOverride = (Convert.ToBoolean(message.Data[ConstantTable.Get(1)] & ConstantTable.Get(2)) ? 1 : 0) == ConstantTable.Get(1);
        // A set priority bit picks one value outright; otherwise the dim bit decides between 1 and
        // 0.
        var overrideValue = prioOverride
                                ? ConstantTable.Get(1)
                                : ((dimOverride ? 1 : 0) == ConstantTable.Get(1) ? 1 : 0);
        // The result is ANDed with the current AllEnabled, so this callback can clear AllEnabled
        // but can never set it.
        AllEnabled = ((AllEnabled ? 1 : 0) & overrideValue) != 0;
    }

    private void OnSceneRead(CommunicationMessage message)
    {
        // SceneIndex counts completed scene reads, not slots; the scene's own number is taken from
        // message.Addr, so Scenes is built in the order the callbacks arrive.
        var sceneIndex = SceneIndex;
        SceneIndex = sceneIndex + ConstantTable.Get(0);

        // Create new scene.
        Scenes.Add(new DynadimScriptScene((message.Data[ConstantTable.Get(7)] << ConstantTable.Get(14))
                                        + message.Data[ConstantTable.Get(3)]
                                        , message.Data[ConstantTable.Get(2)]
                                        , message.Data[ConstantTable.Get(1)]
                                        , message.Data[ConstantTable.Get(0)]
                                        , (message.Addr - ConstantTable.Get(27)) / ConstantTable.Get(17)));
        // Last scene read?
        if (SceneIndex == SceneCount)
        {
            // Runs once the number of received scenes equals SceneCount, handing the collected
            // list on to the base class.
            SetScriptScenes(Scenes, AllEnabled);
        }
    }

    private void OnSceneCountRead(CommunicationMessage message, NetworkLayout.NetworkNode node)
    {
        // The first byte of the reply is the scene count. Above the limit checked below, the
        // method returns early, so neither the scenes nor SetScriptScenes are reached.
        SceneCount = (int)message.Data[ConstantTable.Get(1)];
        if (SceneCount > ConstantTable.Get(2))
        {
            return;
        }

        var actions = new List<Action>();
        // The override status is queued before the scene reads, so AllEnabled is updated ahead of
        // them in the queue.
        actions.Add(() => ReadOverrideStatus(node));

        // 2. Update all scenes.
        for (var index = ConstantTable.Get(1)
           ; index < SceneCount
           ; index += ConstantTable.Get(0))
        {
            // Copies the loop variable, because a C# for-loop variable is shared across iterations
            // and lambdas capturing it directly would all see its final value.
            var sceneIndex = index;
            actions.Add(() => ReadSceneEntry(sceneIndex, node));
        }

        // With no scenes to read, hand on the empty scene list once the override status is read.
        if (SceneCount == ConstantTable.Get(1))
        {
            actions.Add(() => SetScriptScenes(Scenes, AllEnabled));
        }

        // 3. Add actions to queue.
        QueueActionsToExistingSubQueue(actions
                                     , FeatureSet.LumiStep.Scenes
                                     , (ReadWriteStatus)ConstantTable.Get(2)
                                     , node);
    }
}
