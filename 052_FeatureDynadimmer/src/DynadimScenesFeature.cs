/*
 * Reads and writes the daily scene script that a Dynadimmer device keeps in a memory bank, and
 * mirrors the scenes read back into the feature's Scenes data table. A read is queued by
 * RequestScenes: SendScenesUpdate resets the scene list and reads the scene count,
 * ReadSceneEntries fetches that many fixed-length entries, and HandleSceneStatusMessage decodes
 * them and fills the table. A write is queued by ApplyScenes: ApplyScenes2 validates every scene,
 * unlocks the bank, writes the count, pads the list to five entries, sorts it by time and writes
 * each entry with ApplyScene before locking the bank again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using FeatureGenerics;
using FeatureDynadimmer;

using Utility;

internal class DynadimScenesFeature : DynadimmerFeature
{
    #region Constructors & Destructors

    internal DynadimScenesFeature(ICommunicationManager commManager)
        : base(commManager)
    {
       // Takes the Scenes table, adds an integer configuration-valid column and stores the table
       // back under the same key.
       DataTable _dynadimScenesTable = FeatureData[FeatureSet.Dynadim.Scenes];
       _dynadimScenesTable.Columns.Add(AgentStrings.IsConfigurationValid, typeof(Int32));
       FeatureData[FeatureSet.Dynadim.Scenes] = _dynadimScenesTable;
    }

    #endregion

    #region Private Methods

    protected override void SendScenesUpdate(NetworkNode node, int maxNumberOfScenes)
    {
        // A new list is created before each read, so scenes decoded by an earlier read do not pile
        // up in the table.
        _scenes = new List<DynadimScriptScene>();
        ReadSceneCount(node, maxNumberOfScenes);
    }

    protected override void ReadSceneEntries(NetworkNode node, int maxNumberOfScenes)
    {
        // Reads SceneCount entries of DynadimSceneLength bytes from the ScriptScenes offset, and
        // hands maxNumberOfScenes on to the decoding callback.
        ReadMemoryBank((ushort)FeatureSet.Dynadim.DeviceMemoryBank, (byte)FeatureSet.Dynadim.ScriptScenes,
                       (byte)(FeatureSet.Dynadim.DynadimSceneLength * SceneCount),
                       message => HandleSceneStatusMessage(message, maxNumberOfScenes), node);
    }

    public void FillSceneTable(List<DynadimScriptScene> scenes, bool configurationValid)
    {

        foreach (DynadimScriptScene scene in scenes)
        {

            // Appends one row per scene in the order DimLevel, Hour, Minute, Fade, the validity
            // flag, Cct.
            FeatureData[FeatureSet.Dynadim.Scenes].Rows.Add(
                new Object[]
                {        
                     scene.DimLevel,
                     scene.Hour,
                     scene.Minute,
                     scene.Fade,
                     configurationValid,
                     scene.Cct
                }
                );
        }
    }

    protected void ValidateScene(DynadimScriptScene scene)
    {
        const int max1 = 0xFFFF;
        const int min1 = 0;

        // Checks run in the order Fade, DimLevel, Hour, Minute, and the first value out of range
        // throws; for example, Hour 40 with a valid fade and dim level throws the hours message.
        if ((scene.Fade <= max1) && (scene.Fade >= min1))
        {
            const int max = 0xFF;
            const int min = 0;

            if ((scene.DimLevel <= max) && (scene.DimLevel >= min))
            {
                const int max2 = 35;
                const int min2 = 0;

                if ((scene.Hour <= max2) && (scene.Hour >= min2))
                {
                    const int max3 = 78;
                    const int min3 = 0;

                    if ((scene.Minute <= max3) && (scene.Minute >= min3))
                    {
                        
                    }
                    else
                    {
                        throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, AgentStrings.Script_Minutes, "3-78"));
                    }
                }
                else
                {
                    throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, AgentStrings.Script_Hours, "1-35"));
                }
            }
            else
            {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, AgentStrings.Script_DimLevel, "1-86"));
            }
        }
        else
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, AgentStrings.Script_Fade, "1-89"));
        }
    }

    #endregion

    #region Public Methods 

    public void RequestScenes(NetworkNode node, int maxNumberOfScenes)
    {
        // Old rows are removed at once, before the queued read runs.
        FeatureData[FeatureSet.Dynadim.Scenes].Clear();

        QueueAction(() => SendScenesUpdate(node, maxNumberOfScenes), FeatureSet.Dynadim.Scenes,
                    ReadWriteStatus.Reading, node);
    }

    public override void ApplyScene(DynadimScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes)
    {
        // Each scene takes its own slot of DynadimSceneLength bytes, so scene 2 starts at
        // ScriptScenes + 2 * DynadimSceneLength.
        var        start = (byte)(FeatureSet.Dynadim.ScriptScenes + (sceneNumber * FeatureSet.Dynadim.DynadimSceneLength));
        byte[]     data;

        data = new byte[FeatureSet.Dynadim.DynadimSceneLength];
        data[0] = (byte)(scene.Hour & 0xFF);
        data[1] = (byte)(scene.Minute & 0xFF);
        data[2] = (byte)(scene.DimLevel & 0xFF);
        data[4] = (byte)(scene.Fade & 0xFF);
        data[6] = (byte) (scene.Cct & 0xFF);
        // Fade and Cct are stored high byte first (bytes 3–4 and 5–6), the same order in which
        // HandleSceneStatusMessage puts them back together.
        data[3] = (byte)(scene.Fade >> 8 & 0xFF);
        data[5] = (byte) (scene.Cct >> 8 & 0xFF);

        WriteMemoryBank((ushort)FeatureSet.Dynadim.DeviceMemoryBank, start, data, node);
    }

    public override void ApplyScenes(List<DynadimScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        QueueAction(() => ApplyScenes2(scenes, node, maxNumberOfScenes), FeatureSet.Dynadim.Scenes,
                    ReadWriteStatus.Writing, node);
    }

    protected override void ApplyScenes2(List<DynadimScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        int                    startingScenesCount;

        // Every scene is validated before the bank is unlocked, so a bad value throws before
        // anything is written.
        foreach (DynadimScriptScene scene in scenes)
            ValidateScene(scene);

        UnlockMemoryBank((ushort)FeatureSet.Dynadim.DeviceMemoryBank, node);

        startingScenesCount = scenes.Count;

        // The count is written before padding, so three real scenes record a count of 3 even
        // though five slots are written.
        WriteScenesCount(startingScenesCount, node);

        //we always want the count to be 5 here
        for (; startingScenesCount < 5; startingScenesCount += 1)
        {
            // Padding entries use 0xFF for hour and minute, which the read side skips.
            scenes.Add(
                new DynadimScriptScene
                (
                    00,  // fade
                    0xFF,  // DimLevel
                    0xFF,  // Hour
                    0xFF, // Minutes
                    0xFF, // cct
                    0 // isEnabled
          ));
        }

        FeatureData[FeatureSet.Dynadim.Scenes].Rows.Clear();

        // Sorting by hour and then minute puts padding after real scenes, since validated hours
        // are at most 35 and padding uses 255.
        var orderedScenes =
            scenes
            .OrderBy(x => x.Hour)
            .ThenBy(x => x.Minute).ToList();
        
        for (int sceneNumber = 0; sceneNumber < orderedScenes.Count; sceneNumber++)
            ApplyScene(orderedScenes[sceneNumber], sceneNumber, node, maxNumberOfScenes);

        LockMemoryBank((ushort)FeatureSet.Dynadim.DeviceMemoryBank, node);
    }

    private void WriteScenesCount(int scenesCount, NetworkNode node)
    {
        int              memoryBank = FeatureSet.Dynadim.DeviceMemoryBank;
        // The scene count is a single byte at offset 0x08 of the same bank.
        int              start      = 0x08;
        byte[]           data       = new byte[1];

        data[0] = (byte)scenesCount;

        WriteMemoryBank((ushort)memoryBank, (byte)start, data, node);
        
    }

    protected override void HandleSceneStatusMessage(CommunicationMessage message, int maxNumberOfScenes)
    {
        int                       hours,
                                  minutes,
                                  cct,
                                  fade,
                                  dim,
                                  sequence;
        // When the device reports more scenes than allowed, no entries are decoded and the table
        // gets only the flag, with no scene rows.
        bool                      configurationValid = SceneCount <= maxNumberOfScenes;
        bool scenesCountResponse = configurationValid;

        if (configurationValid)
        {
            // p is the byte offset of entry i; for example, i = 1 gives p = DynadimSceneLength.
            for (int i = 0, p = i * FeatureSet.Dynadim.DynadimSceneLength; i < SceneCount; i += 1, p = i * FeatureSet.Dynadim.DynadimSceneLength)
            {
                sequence = i;

                hours     = message.Data[(0*1) + p];
                minutes   = message.Data[(1*1) + p];
                dim       = message.Data[(2*1) + p];
                // Two bytes are joined high byte first; 0x01 and 0x2C give a fade of 300.
                fade      = (message.Data[(3*1) + p] << 8) + message.Data[(4*1) + p];
                cct       = (message.Data[(5*1) + p] << 8) + message.Data[(6*1) + p];

                // Slots holding 0xFF for hour or minute are unused and are skipped, but sequence
                // still keeps the slot index of each scene that is kept.
                if ((hours == 0xFF) || (minutes == 0xFF))
                    continue;

                _scenes.Add(
                    new DynadimScriptScene(
                        fade,
                        dim,
                        hours,
                        minutes,
                        cct,
                        sequence
                        )
                    );
            }
        }

        FillSceneTable(_scenes, scenesCountResponse);
    }

    #endregion
}
