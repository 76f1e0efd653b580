using System;
using System.Collections.Generic;
using System.Linq;

using CommLayer;
using CommLayerInterface;
using Utility;
using NetworkLayout;

using FeatureGenerics;
using FeatureDynadimmer;

/// <summary>
/// Reads and writes the Lumi-Step scene script in device memory.
/// </summary>
internal class DynadimScriptUploader : DynadimSceneScheduler
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DynadimScriptUploader"/> class.
    /// </summary>
    /// <param name="commManager">Used to communicate with devices.</param>
    internal DynadimScriptUploader(ICommunicationManager commManager) : base(commManager)
    {

    }

    #region IFeatureImplementationBase overrides

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { Constants.bank_LumiStep };
    }

    /// <summary>
    /// Read information from device.
    /// </summary>
    /// <param name="node">The node to communicate with.</param>
    protected override void ParseSceneSummary(NetworkNode node)
    {
        // The state is reset before the read is queued, so the scene list and counters from a
        // previous read cannot mix with this one.
        SceneIndex = 0;
        SceneCount = 0;
        AllEnabled = true;
        Scenes.Clear();

        // Read script length (number of scenes).
        ReadSceneCount(node);
    }

    #endregion IFeatureImplementationBase

    #region IScene methods/implementations

    /// <summary>
    /// Feature setter for scene script.
    /// </summary>
    /// <param name="dimPeriod">Dim period.</param>
    /// <param name="dimLevel">Dim level (%).</param>
    /// <param name="node">The node to communicate with.</param>
    protected override void FeatureSetter(int dimPeriod, int dimLevel, NetworkNode node)
    {
        // Every scene is checked before anything is queued. If any scene is invalid, the exception
        // leaves device memory unchanged.
        List<DynadimScriptScene> scenes = GetScenes(dimPeriod, dimLevel);

        // Check if any scene in the script has a parameter that is out of bounds.
        foreach (DynadimScriptScene scene in scenes)
        {
            if (scene.Fade != 0)
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Fade", "0"));

            // A level of 0 passes this check, even though the message shows a range of 1 to 100.
            if (scene.DimLevel > 100 || scene.DimLevel < 0)
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "DimLevel", "1 - 100"));

            // Only the hours -1, 0 and 7 pass this check, even though the message shows a range of
            // -1 to 6.
            if (scene.Hour != 7 && scene.Hour != 0 && scene.Hour != -1)
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Hour", "-1 - 6"));

            if (scene.Minute != 0)
                throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Minute", "0"));
        }

        // If no exceptions then write the script.
        QueueAction(() =>
        {
            // This runs later from the queue, not inside FeatureSetter. Errors during the write
            // therefore come up through the queue, not to the caller.
            WriteScenes(scenes, node);
        }, FeatureSet.LumiStep.Scenes, ReadWriteStatus.ParametersSet, node);
    }

    /// <summary>
    /// Write script to device.
    /// </summary>
    /// <param name="scenes">The scenes to write.</param>
    /// <param name="node">The node to communicate with.</param>
    /// <remarks>DANGER! This will delete all preceding scenes!</remarks>
    protected void WriteScenes(List<DynadimScriptScene> scenes, NetworkNode node)
    {
        // Unlock bank for writing.
        UnlockMemoryBank(Constants.bank_LumiStep, node);

        // Reset midnight line, time reference and override enabled.
        WriteScheduleSettings(0, false, false, node);

        // Write number of scenes to scheduler's day.
        WriteSceneCount(scenes.Count, node);

        // Foreach scene in the script, ordered by time, write scene to device.
        List<DynadimScriptScene> orderedScenes = scenes.OrderBy(x => x.Hour).ThenBy(x => x.Minute).ToList();
        // The slot number follows the order sorted by hour and then minute, not the order the
        // caller gave. Slot 0 holds the earliest scene.
        for (int i = 0; i < orderedScenes.Count; i++)
        {
            WriteSceneEntry(orderedScenes[i], i, node);
        }

        // Lock bank for reading.
        LockMemoryBank(Constants.bank_LumiStep, node);
    }

    /// <summary>
    /// Writes the midnight line, time reference and override enabled to the device
    /// </summary>
    /// <param name="midnightLine"></param>
    /// <param name="timeReference"></param>
    /// <param name="overrideEnabled"></param>
    /// <param name="node"></param>
    protected virtual void WriteScheduleSettings(int midnightLine, bool timeReference, bool overrideEnabled, NetworkNode node)
    {
        // The midnight line is written as a two-byte big-endian value. ReadScheduleSettings reads
        // these two bytes back.
        WriteMemoryBank(Constants.bank_LumiStep, (byte)Constants.addr_FirstAnsFeatures, ((ushort)midnightLine).ToBigEndianByteArray(), node);
        WriteMemoryBank(Constants.bank_LumiStep, (byte)Constants.addr_TimeReference, new byte[] { Convert.ToByte(timeReference) }, node);
        WriteMemoryBank(Constants.bank_LumiStep, (byte)Constants.addr_OverrideEnabled, new byte[] { Convert.ToByte(overrideEnabled) }, node);
    }

    #endregion IScene

    /// <summary>
    /// Write number of scenes to device
    /// </summary>
    /// <param name="scenesCount">Number of scenes on device.</param>
    /// <param name="node">The node to communicate with.</param>
    protected virtual void WriteSceneCount(int scenesCount, NetworkNode node)
    {
        WriteMemoryBank(Constants.bank_LumiStep, (byte)(Constants.addr_ScriptStart + Constants.length_Day), new byte[] { (byte)scenesCount }, node);
    }

    /// <summary>
    /// Write a scene to device.
    /// </summary>
    /// <param name="scene">The scene to write.</param>
    /// <param name="sceneNumber">The scene number in the order it should be written to the device.</param>
    /// <param name="node">The node to communicate with.</param>
    protected virtual void WriteSceneEntry(DynadimScriptScene scene, int sceneNumber, NetworkNode node)
    {
        // Each scene takes a fixed-size slot after addr_ScriptStart. The address is cast to a
        // byte, so slots that go past 255 wrap around.
        int addr = Constants.addr_ScriptStart + sceneNumber * Constants.length_MemBankPerScript;

        // Hour, minute and level are each narrowed to one byte. An hour of -1 is stored as 0xFF.
        WriteMemoryBank(Constants.bank_LumiStep, (byte)addr, new byte[] { (byte)scene.Hour }, node);
        WriteMemoryBank(Constants.bank_LumiStep, (byte)(addr + 1), new byte[] { (byte)scene.Minute }, node);
        WriteMemoryBank(Constants.bank_LumiStep, (byte)(addr + 2), new byte[] { (byte)scene.DimLevel }, node);
        // The fade is written as a big-endian uint at offset_Fade within the scene slot, not at a
        // fixed byte position.
        WriteMemoryBank(Constants.bank_LumiStep, (byte)(addr + Constants.offset_Fade), ((uint)scene.Fade).ToBigEndianByteArray(), node);
    }

    /// <summary>
    /// Read the number of scenes from device.
    /// </summary>
    /// <param name="node">The node to communicate with.</param>
    protected virtual void ReadSceneCount(NetworkNode node)
    {
        ReadMemoryBank(Constants.bank_LumiStep, (byte)(Constants.addr_ScriptStart + Constants.length_Day), 1, (message) => ReadHandler(message, node), node);
    }

    /// <summary>
    /// Read override enabled, time reference and midnight line from device.
    /// </summary>
    /// <param name="node">The node to communicate with.</param>
    protected virtual void ReadScheduleSettings(NetworkNode node)
    {
        ReadMemoryBank(Constants.bank_LumiStep, (byte)Constants.addr_OverrideEnabled, 1, (message) => ReceiveBoolFlag(message), node);
        ReadMemoryBank(Constants.bank_LumiStep, (byte)Constants.addr_TimeReference, 1, (message) => ReceiveTimeReference(message), node);
        ReadMemoryBank(Constants.bank_LumiStep, (byte)Constants.addr_FirstAnsFeatures, 2, (message) => ReceiveEnabledFlag(message), node);
    }

    #region Read method for Scenes

    private void ReadHandler(CommunicationMessage message, NetworkNode node)
    {
        // The scene count is one byte, stored just after the day block that starts at
        // addr_ScriptStart. WriteSceneCount writes to the same address.
        SceneCount = message.Data[0];

        // When the count read is above 2, the method returns at once. No settings or scenes are
        // queued, and ScenesRead is never raised for this read.
        if (SceneCount > 2)
            return;

        List<Action> actions = new List<Action>();

        // The schedule settings are queued ahead of the scenes, so they are requested before any
        // scene entry.
        actions.Add(() => ReadScheduleSettings(node));

        for (int i = 0; i < SceneCount; i++)
        {
            // The loop variable is copied first so that each queued closure reads its own scene
            // rather than the final value of i.
            int sceneIndex = i;
            actions.Add(() => ReadSceneEntry(sceneIndex, node));
        }

        // With no scenes to read, hand on the empty scene list once the settings are read.
        if (SceneCount == 0)
            actions.Add(() => ScenesRead(Scenes, AllEnabled));

        QueueActionsToExistingSubQueue(actions, FeatureSet.LumiStep.Scenes, ReadWriteStatus.ParametersRead, node);
    }

    /// <summary>
    /// Read a scene from device memory.
    /// </summary>
    /// <param name="sceneIndex">The scene index used to calculate the address for reading.</param>
    /// <param name="node">The node to communicate with.</param>
    protected virtual void ReadSceneEntry(int sceneIndex, NetworkNode node)
    {
        int addr = Constants.addr_ScriptStart + (sceneIndex * Constants.length_MemBankPerScript);

        base.ReadMemoryBank(Constants.bank_LumiStep, (byte)addr, (byte)Constants.length_MemBankPerScript, (message) => ReadHandler(message), node);
    }

    private void ReadHandler(CommunicationMessage message)
    {
        // This counts replies rather than indexes. The completion callback fires only when the
        // number of scene replies equals the count read earlier.
        SceneIndex++;

        // The scene index is worked out again from the address the reply came from. That way each
        // scene keeps its own index even if the replies arrive in a different order from the
        // requests.
        int sceneIndex = (message.Addr - Constants.addr_ScriptStart) / Constants.length_MemBankPerScript;

        // Scene fields come from fixed offsets in the block read for one scene: byte 0 is the
        // hour, byte 1 the minute, byte 2 the dim level, and bytes 3 and 7 are combined into the
        // fade. For example, Data[7] = 1 and Data[3] = 4 give a fade of 65540.
        Scenes.Add(new DynadimScriptScene((message.Data[7] << 16) + message.Data[3], message.Data[2], message.Data[0], message.Data[1], sceneIndex));

        if (SceneIndex == SceneCount)
            ScenesRead(Scenes, AllEnabled);
    }

    #endregion Read method for Scenes
}
