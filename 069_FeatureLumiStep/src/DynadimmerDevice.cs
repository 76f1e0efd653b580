/*
 * Reads and writes a node's dim-scene schedule in a single memory bank, AddressConstants.oo(26),
 * using the base class's read, write, lock and queue helpers. To write, ApplyDimSchedule builds
 * the scenes, checks each one and queues WriteSortedScenes. That method unlocks the bank, writes
 * the settings, the count and the scenes sorted by time, then locks it again. To read,
 * WriteScenesToNode resets the shared SceneIndex, ExpectedSceneCount, ChecksPassed and Scenes,
 * then reads the count byte. ProcessSceneCount then queues a settings read and one read per scene,
 * and ProcessScene collects the replies until the expected count is reached.
 */
using CommLayerInterface;
using FeatureGenerics;
using FeatureDynadimmer;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;

internal class DynadimmerDevice : DynadimScenesFeature
{
    internal DynadimmerDevice(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
    }

    /// <summary>
    /// Reports the only bank that this class reads, writes, unlocks and locks.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        List<UInt16> memoryBanks = new List<UInt16>();
        memoryBanks.Add((UInt16)AddressConstants.oo(26));
        return memoryBanks;
    }

    /// <summary>
    /// Starts a read, not a write. The reset is needed because ProcessScene appends to Scenes and
    /// compares SceneIndex with ExpectedSceneCount; stale values would leave old scenes in the list
    /// or skip the completion check.
    /// </summary>
    protected override void WriteScenesToNode(NetworkNode node)
    {
        SceneIndex = 0;
        ExpectedSceneCount = 0;
        ChecksPassed = true;
        Scenes.Clear();
        ReadSceneCount(node);
    }

    protected override void ApplyDimSchedule(int dimPeriod, int dimLevel, NetworkNode node)
    {
        // Every scene is checked before anything is queued, so one bad scene throws and nothing is
        // written to the node.
        List<DynadimScriptScene> scenes = BuildDimScenes(dimPeriod, dimLevel);
        foreach (DynadimScriptScene scene in scenes)
        {
            if (scene.Fade != 0)
            {
                throw new ArgumentException(String.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.ok(20814), StringTable.ok(20827)));
            }
            // The dim level must lie between 0 and AddressConstants.oo(5) inclusive, and the hour
            // must equal one of three allowed values.
            if (scene.DimLevel > AddressConstants.oo(5) ||
                scene.DimLevel < 0)
            {
                throw new ArgumentException(String.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.ok(20641), StringTable.ok(20653)));
            }
            if (scene.Hour != AddressConstants.oo(11) &&
                scene.Hour != 0 &&
                scene.Hour != AddressConstants.oo(4))
            {
                throw new ArgumentException(String.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.ok(20659), StringTable.ok(20668)));
            }
            if (scene.Minute != 0)
            {
                throw new ArgumentException(String.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, StringTable.ok(20620), StringTable.ok(20827)));
            }
        }
        // The write is deferred to the feature queue; the closure keeps the already-checked scene
        // list.
        QueueAction(() =>
        {
            WriteSortedScenes(scenes, node);
        },
        Utility.FeatureSet.LumiStep.Scenes, ReadWriteStatus.NotCompleted, node);
    }

    protected void WriteSortedScenes(List<DynadimScriptScene> scenes, NetworkNode node)
    {
        //First unlock the scene section.
        UnlockMemoryBank((UInt16)AddressConstants.oo(26), node);

        // Settings are always written with a zero midnight line, time reference off and override
        // off, whatever the node held before.
        WriteSettings(0, false, false, node);
        int scenesCount = scenes.Count;
        WriteSceneCount(scenesCount, node);

        // The sort puts the earliest scene in slot 0; OrderBy is stable, so scenes with equal hour
        // and minute keep their input order.
        List<DynadimScriptScene> sortedScenes = scenes.OrderBy(x => x.Hour).ThenBy(x => x.Minute).ToList();
        for (int i = 0; i < sortedScenes.Count; i++)
        {
            WriteScene(sortedScenes[i], i, node);
        }

        LockMemoryBank((UInt16)AddressConstants.oo(26), node);
    }

    /*****************************     WRITE     *****************************/
    protected virtual void WriteSettings(int midnightLine, bool timeReference, bool overrideEnabled, NetworkNode node)
    {
        // The midnight line takes two big-endian bytes; each flag takes one byte, 1 for true and 0
        // for false.
        WriteMemoryBank((UInt16)AddressConstants.oo(26), (byte)AddressConstants.oo(3), Conversion.ToBigEndianByteArray((UInt16)midnightLine), node);
        WriteMemoryBank((UInt16)AddressConstants.oo(26), (byte)AddressConstants.oo(4), new byte[1] { Convert.ToByte(timeReference) }, node);
        WriteMemoryBank((UInt16)AddressConstants.oo(26), (byte)AddressConstants.oo(14), new byte[1] { Convert.ToByte(overrideEnabled) }, node);
    }

    protected virtual void WriteSceneCount(int scenesCount, NetworkNode node)
    {
        // The cast keeps only the low 8 bits of the count.
        WriteMemoryBank((UInt16)AddressConstants.oo(26), (byte)AddressConstants.oo(27), new byte[1] { (byte)scenesCount }, node);
    }

    protected virtual void WriteScene(DynadimScriptScene scene, int sceneNumber, NetworkNode node)
    {
        // Scenes are fixed-size records after a base offset; for example, scene 2 starts two
        // record lengths past AddressConstants.oo(28).
        int firstByteAddressForScene = AddressConstants.oo(28) + sceneNumber * AddressConstants.oo(17);
        WriteMemoryBank((UInt16)AddressConstants.oo(26), (byte)firstByteAddressForScene, new byte[1] { (byte)scene.Hour }, node);
        WriteMemoryBank((UInt16)AddressConstants.oo(26), (byte)(firstByteAddressForScene + 1), new byte[1] { (byte)scene.Minute }, node);
        WriteMemoryBank((UInt16)AddressConstants.oo(26), (byte)(firstByteAddressForScene + AddressConstants.oo(2)), new byte[1] { (byte)scene.DimLevel }, node);
        // Fade is stored as four big-endian bytes.
        WriteMemoryBank((UInt16)AddressConstants.oo(26), (byte)(firstByteAddressForScene + AddressConstants.oo(7)), Conversion.ToBigEndianByteArray((UInt32)scene.Fade), node);
    }

    /*****************************     READ     *****************************/

    protected virtual void ReadSceneCount(NetworkNode node)
    {
        // The lambda captures node because ProcessSceneCount needs it to queue the follow-up
        // reads.
        ReadMemoryBank((UInt16)AddressConstants.oo(26), (byte)AddressConstants.oo(27), 1, message =>
        {
            ProcessSceneCount(message, node);
        }, node);
    }

    protected virtual void ReadSettings(NetworkNode node)
    {
        ReadMemoryBank((UInt16)AddressConstants.oo(26), (byte)AddressConstants.oo(14), 1, ApplyEnabledResponse, node);
        ReadMemoryBank((UInt16)AddressConstants.oo(26), (byte)AddressConstants.oo(4), 1, ReadSunriseEnabled, node);
        ReadMemoryBank((UInt16)AddressConstants.oo(26), (byte)AddressConstants.oo(3), (byte)AddressConstants.oo(2), CheckSceneFlag, node);
    }

    protected virtual void ReadScene(int sceneIndex, NetworkNode node)
    {
        int sceneStartAddress = AddressConstants.oo(28) + sceneIndex * AddressConstants.oo(17);
        // The whole record is fetched in one request and decoded by ProcessScene.
        ReadMemoryBank((UInt16)AddressConstants.oo(26), (byte)sceneStartAddress, (byte)AddressConstants.oo(17), ProcessScene, node);
    }

    private void ProcessSceneCount(CommunicationMessage message, NetworkNode node)
    {
        // If the count is above AddressConstants.oo(2), no reads are queued, so AddSceneRows is
        // never reached for this read.
        ExpectedSceneCount = message.Data[0];
        if (ExpectedSceneCount > AddressConstants.oo(2))
        {
            return;
        }

        List<Action> readActions = new List<Action>();
        readActions.Add(() => { ReadSettings(node); });

        for (int i = 0; i < ExpectedSceneCount; i++)
        {
            // The copy gives each closure its own index; capturing the shared loop variable would
            // make every read use the final value.
            var ii = i;
            readActions.Add(() => { ReadScene(ii, node); });
        }
        QueueActionsToExistingSubQueue(readActions, Utility.FeatureSet.LumiStep.Scenes, ReadWriteStatus.Completed, node);
    }

    // scene
    private void ProcessScene(CommunicationMessage message)
    {
        // SceneIndex counts replies. The slot number is taken from the reply address instead: an
        // address of AddressConstants.oo(28) plus two record lengths gives block 2.
        int i = SceneIndex;
        SceneIndex = i + 1;

        int sceneBlock = (message.Addr - AddressConstants.oo(28)) / AddressConstants.oo(17);
        int fade = message.Data[0];
        int scene = message.Data[1];
        int minute = message.Data[AddressConstants.oo(2)];
        // The hour joins two bytes: the byte at offset AddressConstants.oo(7), shifted left, plus
        // the byte at AddressConstants.oo(3).
        int hour = (message.Data[AddressConstants.oo(7)] << AddressConstants.oo(14)) + message.Data[AddressConstants.oo(3)];
        Scenes.Add(new DynadimScriptScene(hour, minute, fade, scene, sceneBlock));

        //No more scenes to read
        if (SceneIndex == ExpectedSceneCount)
        {
            // This runs on the last expected reply. With an expected count of zero, ProcessScene
            // never runs, so rows are not added here.
            AddSceneRows(Scenes, ChecksPassed);
        }
    }
}
