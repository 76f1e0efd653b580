/*
 * Reads and writes a node's dimming scenes in a memory bank and mirrors them in the Scenes feature
 * table. Reading clears the table and queues InitializeScenes, which resets the scene list and
 * hands over to ReadSceneList. The memory-bank read issued here is parsed record by record into
 * table rows. Writing queues WriteSortedScenes, which validates every scene, unlocks the bank,
 * writes the count, pads and time-sorts the list, writes each record and locks the bank again.
 * Each record holds hour, minute and dim level bytes, then big-endian fade and cct values.
 */
using CommLayerInterface;
using FeatureDynadimmer;
using FeatureGenerics;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;

internal class DynadimScenes : DynadimSceneSync
{
    internal DynadimScenes(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
        DataTable table = FeatureData[FeatureSet.Dynadim.Scenes];
        // The Cct column is appended after the table's existing columns, so it comes last;
        // AddSceneRows relies on that position.
        table.Columns.Add(DynadimmerStrings.Table_ColumnCct, typeof(int));
        FeatureData[FeatureSet.Dynadim.Scenes] = table;
    }

    public void ReadScenes(NetworkNode node, int maxNumberOfScenes)
    {
        // Old rows are dropped before the queued read runs, so the table never mixes the results
        // of two reads.
        FeatureData[FeatureSet.Dynadim.Scenes].Clear();
        QueueAction(() => { InitializeScenes(node, maxNumberOfScenes); }, FeatureSet.Dynadim.Scenes, ReadWriteStatus.BEING_READ, node);
    }

    protected override void InitializeScenes(NetworkNode node, int maxNumberOfScenes)
    {
        _scenes = new List<DynadimScriptScene>();
        ReadSceneList(node, maxNumberOfScenes);
    }

    protected override void ReadSceneDetails(NetworkNode node, int maxNumberOfScenes)
    {
        // Reads SceneCount consecutive records starting at offset vc(18). The length is the record
        // size times SceneCount, so the scene count must already be known when this runs.
        ReadMemoryBank((ushort)ConstantSource.vc(99), (byte)ConstantSource.vc(18), (byte)(ConstantSource.vc(15) * SceneCount), (message) => { ParseSceneMessage(message, maxNumberOfScenes); }, node);
    }

    protected override void ParseSceneMessage(CommunicationMessage message, int maxNumberOfScenes)
    {
        int scenesCounter;
        int posCounter;
        bool configurationValid;
        int hour, minute, dimLevel, fade, cct;

        // If the node reports more scenes than allowed, nothing is parsed, _scenes stays empty and
        // no row is added.
        configurationValid = SceneCount <= maxNumberOfScenes;
        scenesCounter = 0;
        posCounter = 0;
        if (configurationValid)
        {
            while (scenesCounter < SceneCount)
            {
                hour = message.Data[posCounter];
                minute = message.Data[1 + posCounter];
                dimLevel = message.Data[2 + posCounter];
                // Fade and cct are stored big-endian: bytes 0x01 and 0x2C give 256 + 44 = 300.
                fade = (message.Data[3 + posCounter] << 8) + message.Data[4 + posCounter];
                cct = (message.Data[5 + posCounter] << 8) + message.Data[6 + posCounter];

                // A slot whose hour or minute holds the empty marker is skipped but still counted,
                // so scenesCounter keeps tracking the slot index.
                if (hour != ConstantSource.vc(105) && minute != ConstantSource.vc(105))
                {
                    _scenes.Add(new DynadimScriptScene(fade, dimLevel, hour, minute, cct, scenesCounter));
                }
                posCounter += ConstantSource.vc(15);
                scenesCounter += 1;
            }
        }

        AddSceneRows(_scenes, configurationValid);
        return;
    }

    public void AddSceneRows(List<DynadimScriptScene> scenes, bool configurationValid)
    {
        foreach (var scene in scenes)
        {
            // Values are positional and must follow the table's column order, with cct last as
            // added in the constructor.
            FeatureData[FeatureSet.Dynadim.Scenes].Rows.Add(new object[]
            {
                scene.Fade,
                scene.DimLevel,
                scene.Hour,
                scene.Minute,
                configurationValid,
                scene.Cct
            });
        }
    }

    public override void WriteSceneCommand(DynadimScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes)
    {
        byte[] sceneWriteData;
        // Each scene occupies one fixed-size record, so slot n starts n records past the base
        // offset used by ReadSceneDetails.
        byte writeAddress = (byte)(ConstantSource.vc(18) + sceneNumber * ConstantSource.vc(15));
        sceneWriteData = new byte[ConstantSource.vc(15)];
        // The byte layout mirrors ParseSceneMessage; any bytes after index 6 in the record stay
        // zero.
        sceneWriteData[0] = (byte)((scene.Hour) & 0xff);
        sceneWriteData[1] = (byte)((scene.Minute) & 0xff);
        sceneWriteData[2] = (byte)((scene.DimLevel) & 0xff);
        sceneWriteData[3] = (byte)(((scene.Fade) >> 8) & 0xff);
        sceneWriteData[4] = (byte)((scene.Fade) & 0xff);
        sceneWriteData[5] = (byte)(((scene.Cct) >> 8) & 0xff);
        sceneWriteData[6] = (byte)((scene.Cct) & 0xff);
        WriteMemoryBank((ushort)ConstantSource.vc(99), writeAddress, sceneWriteData, node);
        return;
    }

    public override void WriteAllDynadimScenes(List<DynadimScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {
        QueueAction(() => { WriteSortedScenes(scenes, node, maxNumberOfScenes); }, FeatureSet.Dynadim.Scenes, ReadWriteStatus.BEING_WRITTEN, node);
    }

    protected override void WriteSortedScenes(List<DynadimScriptScene> scenes, NetworkNode node, int maxNumberOfScenes)
    {

        // Every scene is validated before the bank is unlocked, so an out-of-range value throws
        // before anything is written.
        foreach (var scene in scenes)
        {
            ValidateScene(scene);
        }

        UnlockMemoryBank((ushort)ConstantSource.vc(99), node);
        int count;
        count = scenes.Count;
        // The count written is the number of scenes the caller passed in, taken before padding.
        WriteSceneCount(count, node);
        // Padding entries use the empty marker for hour and minute, so a later read skips them.
        // The caller's list is extended in place.
        for (int i = count; i < 5; i += 1)
        {
            scenes.Add(new DynadimScriptScene(0, ConstantSource.vc(86), ConstantSource.vc(105), ConstantSource.vc(105), ConstantSource.vc(5), 0));
        }

        FeatureData[FeatureSet.Dynadim.Scenes].Rows.Clear();
        // Slots are written in time order, so a scene's slot index is its rank by hour and then
        // minute, not its position in the input list.
        var orderedScenes = scenes.OrderBy(x => x.Hour).ThenBy(x => x.Minute).ToList();
        for (int i = 0; i < orderedScenes.Count(); i += 1)
        {
            int index = i;
            WriteSceneCommand(orderedScenes[index], index, node, maxNumberOfScenes);
        }
        // Relocks the bank that was unlocked before the count and the scenes were written.
        LockMemoryBank((ushort)ConstantSource.vc(99), node);
        return;
    }

    private void WriteSceneCount(int scenesCount, NetworkNode node)
    {
        int memoryBankId = ConstantSource.vc(99);
        // The scene count is kept at fixed address 8 of the same bank, apart from the scene
        // records.
        int address = 8;
        byte[] countValues = new byte[] { (byte)scenesCount };
        WriteMemoryBank((ushort)memoryBankId, (byte)address, countValues, node);
    }

    /// <summary>
    /// Throws ArgumentException on the first field outside its inclusive range, checking fade, dim
    /// level, hour and minute in that order; the message names the column at fault.
    /// </summary>
    protected void ValidateScene(DynadimScriptScene scene)
    {
        if ((scene.Fade > ConstantSource.vc(89)) || (scene.Fade < 0))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, DynadimmerStrings.Table_ColumnFade, DynadimmerStrings.DynadimmerFade));
        }

        if ((scene.DimLevel > ConstantSource.vc(86)) || (scene.DimLevel < 0))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, DynadimmerStrings.Table_ColumnDimLevel, DynadimmerStrings.DynadimmerDimLevel));
        }

        if ((scene.Hour > ConstantSource.vc(35)) || (scene.Hour < 0))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, DynadimmerStrings.Table_ColumnHour, DynadimmerStrings.DynadimmerHour));
        }

        if ((scene.Minute > ConstantSource.vc(78)) || (scene.Minute < 0))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, DynadimmerStrings.Table_ColumnMinute, DynadimmerStrings.DynadimmerMinute));
        }
    }
}
