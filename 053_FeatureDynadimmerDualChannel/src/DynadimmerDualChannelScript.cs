/*
 * Base class for a two-channel dimming feature script. It keeps its readings in named DataTables
 * under FeatureData and leaves device-specific reading, writing and message handling to derived
 * classes. The constructor builds tables for each channel's scene list, the minimum dim level, the
 * time-based flag and each channel's scene count. Each Refresh method empties a table, then wraps
 * the matching abstract Update method in a lambda and passes it to QueueAction with a Success
 * status. The Apply methods and SetLightLevel do the same with a Write status, and the Add helpers
 * append rows in the column order the constructor defines.
 */
using System;
using System.Collections.Generic;
using FeatureGenerics.Scripts;
using Utility;
using CommLayer;
using DeviceLayerInterface;
using System.Data;
using CommLayerInterface;
using NetworkLayout;
using FeatureGenerics;
using FeatureDynadimmerDualChannel;

abstract class DynadimmerDualChannelScript : FeatureScript
{
    /// <summary>
    /// Passed to WriteCommand as the command identifier for direct light-level writes;
    /// SetLightLevel is its only user here.
    /// </summary>
    private const int DIRECT_ARC_POWER_CONTROL = -1;

    protected List<DynadimmerDualChannelScriptScene> _scenes = new List<DynadimmerDualChannelScriptScene>();

    protected bool _timeBasedBuffer;

    protected bool _overrideModeBuffer;

    protected DynadimmerDualChannelScript(ICommunicationManager commManager) : base(commManager)
    {
        // Both scene tables use one column layout: hour, minute, dimLevel, fade,
        // configurationValid. AddChannelOneRows and AddChannelTwoRows pass values by position, so
        // reordering these columns would put values in the wrong fields.
        DataTable channelOneScenes = new DataTable(FeatureSet.DynadimmerDualChannel.ChannelOneScenes);
        channelOneScenes.Columns.Add("hour", typeof(int));
        channelOneScenes.Columns.Add("minute", typeof(int));
        channelOneScenes.Columns.Add("dimLevel", typeof(int));
        channelOneScenes.Columns.Add("fade", typeof(int));
        channelOneScenes.Columns.Add("configurationValid", typeof(bool));
        FeatureData.Add(FeatureSet.DynadimmerDualChannel.ChannelOneScenes, channelOneScenes);

        DataTable channelTwoScenes = new DataTable(FeatureSet.DynadimmerDualChannel.ChannelTwoScenes);
        channelTwoScenes.Columns.Add("hour", typeof(int));
        channelTwoScenes.Columns.Add("minute", typeof(int));
        channelTwoScenes.Columns.Add("dimLevel", typeof(int));
        channelTwoScenes.Columns.Add("fade", typeof(int));
        channelTwoScenes.Columns.Add("configurationValid", typeof(bool));
        FeatureData.Add(FeatureSet.DynadimmerDualChannel.ChannelTwoScenes, channelTwoScenes);


        DataTable minDimLevel = new DataTable(FeatureSet.DynadimmerDualChannel.MinDimLevel);
        minDimLevel.Columns.Add("minDimLevel", typeof(int));
        FeatureData.Add(FeatureSet.DynadimmerDualChannel.MinDimLevel, minDimLevel);

        DataTable timeBased = new DataTable(FeatureSet.DynadimmerDualChannel.TimeBased);
        // The table's single column uses the same key as the table name, so the flag is read back
        // under that key.
        timeBased.Columns.Add(FeatureSet.DynadimmerDualChannel.TimeBased, typeof(bool));
        FeatureData.Add(FeatureSet.DynadimmerDualChannel.TimeBased, timeBased);

        DataTable numberOfChannelOneScenes = new DataTable(FeatureSet.DynadimmerDualChannel.NumberOfChannelOneScenes);
        numberOfChannelOneScenes.Columns.Add("numberOfScenes", typeof(int));
        FeatureData.Add(FeatureSet.DynadimmerDualChannel.NumberOfChannelOneScenes, numberOfChannelOneScenes);

        DataTable numberOfChannelTwoScenes = new DataTable(FeatureSet.DynadimmerDualChannel.NumberOfChannelTwoScenes);
        numberOfChannelTwoScenes.Columns.Add("numberOfScenes", typeof(int));
        FeatureData.Add(FeatureSet.DynadimmerDualChannel.NumberOfChannelTwoScenes, numberOfChannelTwoScenes);

    }

    public void RefreshChannelOneScenes(NetworkNode node, int maxNumberOfScenes)
    {
        // Old scene rows are dropped before the read is queued, so anyone reading the table sees
        // it empty, not stale, until rows are added again.
        FeatureData[FeatureSet.DynadimmerDualChannel.ChannelOneScenes].Clear();
        // The read is not performed here. It is wrapped in a lambda and handed to QueueAction with
        // this table's key, a Success status and the target node; maxNumberOfScenes is captured
        // for the later call.
        QueueAction(() => UpdateChannelOneScenes(node, maxNumberOfScenes), FeatureSet.DynadimmerDualChannel.ChannelOneScenes, ReadWriteStatus.Success, node);
    }

    public abstract void ProcessChannelOneScenes(List<DynadimmerDualChannelScriptScene> scenes, NetworkNode node, int maxNumberOfScenes);

    public abstract void ApplyChannelOneScene(DynadimmerDualChannelScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes);

    protected abstract void UpdateChannelOneScenes(NetworkNode node, int maxNumberOfScenes);

    /// <summary>
    /// Same clear-then-queue pattern as RefreshChannelOneScenes, applied to the second channel's
    /// table.
    /// </summary>
    public void RefreshChannelTwoScenes(NetworkNode node, int maxNumberOfScenes)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.ChannelTwoScenes].Clear();
        QueueAction(() => UpdateChannelTwoScenes(node, maxNumberOfScenes), FeatureSet.DynadimmerDualChannel.ChannelTwoScenes, ReadWriteStatus.Success, node);
    }

    public abstract void ProcessChannelTwoScenes(List<DynadimmerDualChannelScriptScene> scenes, NetworkNode node, int maxNumberOfScenes);

    public abstract void ApplyChannelTwoScene(DynadimmerDualChannelScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes);

    protected abstract void UpdateChannelTwoScenes(NetworkNode node, int maxNumberOfScenes);

    public void RefreshMinDimLevel(NetworkNode node)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.MinDimLevel].Clear();
        QueueAction(() => UpdateMinDimLevel(node), FeatureSet.DynadimmerDualChannel.MinDimLevel, ReadWriteStatus.Success, node);
    }

    protected abstract void UpdateMinDimLevel(NetworkNode node);

    public void RefreshMidnightLine(NetworkNode node)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.MidnightLine].Clear();
        QueueAction(() => UpdateMidnightLine(node), FeatureSet.DynadimmerDualChannel.MidnightLine, ReadWriteStatus.Success, node);
    }

    protected abstract void UpdateMidnightLine(NetworkNode node);

    public void RefreshTimeBased(NetworkNode node)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.TimeBased].Clear();
        QueueAction(() => UpdateTimeBased(node), FeatureSet.DynadimmerDualChannel.TimeBased, ReadWriteStatus.Success, node);
    }

    protected abstract void UpdateTimeBased(NetworkNode node);

    protected abstract void SetMidnightLine(int midnightLine, NetworkNode node);

    protected abstract void SetTimeBased(bool timeBased, NetworkNode node);

    protected abstract void HandleMessage(CommunicationMessage message, NetworkNode node);

    protected abstract void HandleTimeBasedMessage(CommunicationMessage message);

    protected abstract void HandleMidnightLineMessage(CommunicationMessage message);

    protected abstract void HandleChannelOneMessage(CommunicationMessage message, int maxNumberOfScenes);

    protected abstract void HandleChannelTwoMessage(CommunicationMessage message, int maxNumberOfScenes);

    /// <summary>
    /// The level is sent as a one-byte payload, so it is limited to 0–255; for example, 128 becomes
    /// the payload { 0x80 }. No table is cleared or filled here.
    /// </summary>
    public void SetLightLevel(byte lightLevel, NetworkNode node)
    {
        QueueAction(() => WriteCommand(DIRECT_ARC_POWER_CONTROL, new byte[] { lightLevel }, node),
            FeatureSet.DynadimmerDualChannel.LightLevel, ReadWriteStatus.Write, node);
    }

    public virtual void ApplyTimeBased(bool timeBased, NetworkNode node)
    {
        // Clearing the rows first means the table holds no flag until something adds a new row.
        // The method is virtual, so derived scripts can change this step.
        FeatureData[FeatureSet.DynadimmerDualChannel.TimeBased].Rows.Clear();
        QueueAction(() => SetTimeBased(timeBased, node), FeatureSet.DynadimmerDualChannel.TimeBased, ReadWriteStatus.Write, node);
    }

    public void ApplyMidnightLine(int midnightLine, NetworkNode node)
    {
        // Both bounds are inclusive: -120 and 120 are accepted, while -121 or 121 throws.
        int minRange = -120, maxRange = 120;
        // Rows are cleared before the range check. An out-of-range call therefore still empties
        // the midnight line table, even though it throws and queues nothing.
        FeatureData[FeatureSet.DynadimmerDualChannel.MidnightLine].Rows.Clear();
        if (midnightLine < minRange || midnightLine > maxRange)
        {
            throw new ArgumentException(
                 string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                     "midnightLine", "[-120 - 120]"));
        }

        QueueAction(() => SetMidnightLine(midnightLine, node), FeatureSet.DynadimmerDualChannel.MidnightLine, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Every row gets the same configurationValid flag. Nothing is cleared here, so rows add to
    /// whatever the table already holds; an empty list adds nothing.
    /// </summary>
    public void AddChannelOneRows(List<DynadimmerDualChannelScriptScene> scenes, bool configurationValid)
    {
        foreach (DynadimmerDualChannelScriptScene scene in scenes)
        {
            FeatureData[FeatureSet.DynadimmerDualChannel.ChannelOneScenes].Rows.Add(scene.Hour, scene.Minute,
                scene.DimLevel, scene.Fade, configurationValid);
        }
    }

    /// <summary>
    /// Mirrors AddChannelOneRows for the second channel's table, with the same positional column
    /// order.
    /// </summary>
    public void AddChannelTwoRows(List<DynadimmerDualChannelScriptScene> scenes, bool configurationValid)
    {
        foreach (DynadimmerDualChannelScriptScene scene in scenes)
        {
            FeatureData[FeatureSet.DynadimmerDualChannel.ChannelTwoScenes].Rows.Add(scene.Hour, scene.Minute,
                scene.DimLevel, scene.Fade, configurationValid);
        }
    }

    /// <summary>
    /// Each Add…Row helper appends a single row without clearing first, so calling one twice leaves
    /// two rows in its table.
    /// </summary>
    protected void AddMinDimLevelRow(int minDimLevel)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.MinDimLevel].Rows.Add(minDimLevel);
    }

    protected void AddMidnightLineRow(int midnightLine)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.MidnightLine].Rows.Add(midnightLine);
    }

    protected void AddTimeBasedRow(bool timeBased)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.TimeBased].Rows.Add(timeBased);
    }

    protected void AddNumberOfChannelOneScenesRow(int numberOfScenes)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.NumberOfChannelOneScenes].Rows.Add(numberOfScenes);
    }

    /// <summary>
    /// Fills the second channel's count table, which uses the same single numberOfScenes column as
    /// the first channel's.
    /// </summary>
    protected void AddNumberOfChannelTwoScenesRow(int numberofscenesTwo)
    {
        FeatureData[FeatureSet.DynadimmerDualChannel.NumberOfChannelTwoScenes].Rows.Add(numberofscenesTwo);
    }
}
