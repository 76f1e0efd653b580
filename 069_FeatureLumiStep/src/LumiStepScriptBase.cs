/*
 * Base class for LumiStep scripts that keeps two tables, Enabled and Scenes, in FeatureData and
 * converts between a LumiStep dim period and clock-hour dim scenes. The constructor registers both
 * tables. Each Apply method empties the matching table, then either queues or directly calls the
 * abstract node-specific step. Subclasses fill the tables back through AddEnabledRow and
 * AddSceneRows, and BuildDimScenes turns a dim period and level into a two-scene schedule.
 */
using CommLayer;
using CommLayerInterface;
using FeatureDynadimmer;
using FeatureGenerics.Scripts;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility;
using Action = System.Action;

internal abstract class LumiStepScriptBase : FeatureScript
{
    #region Protected Constants

    protected const int DEFAULT_HOUR_AFTER_MIDPOINT = 6;
    protected const int HOURS_IN_A_DAY = 24;
    protected const int DEFAULT_DIM_LEVEL = 100;

    #endregion

    #region Protected Constructors

    protected LumiStepScriptBase(ICommunicationManager commManager) : base(commManager)
    {
        #region Enabled

        DataTable enabledTable = new DataTable(FeatureSet.LumiStep.Enabled);
        enabledTable.Columns.Add(FeatureSet.LumiStep.Enabled, typeof(bool));

        FeatureData.Add(FeatureSet.LumiStep.Enabled, enabledTable);

        #endregion

        #region Scenes

        DataTable table = new DataTable(FeatureSet.LumiStep.Scenes);
        table.Columns.Add(FeatureSet.LumiStep.DimPeriod, typeof(int));
        table.Columns.Add(FeatureSet.LumiStep.DimLevel, typeof(int));
        // The third column receives the configurationMatches flag computed in AddSceneRows.
        table.Columns.Add(StringTable.ok(20784), typeof(bool));

        FeatureData.Add(FeatureSet.LumiStep.Scenes, table);

        #endregion
    }

    #endregion

    #region Protected Abstract Methods

    protected abstract void WriteEnabledToNode(NetworkNode node);

    protected abstract void WriteScenesToNode(NetworkNode node);

    protected abstract void WriteEnabledStateToNode(bool enabled, NetworkNode node);

    protected abstract void ApplyDimSchedule(int dimPeriod, int dimLevel, NetworkNode node);

    #endregion

    #region Protected Methods

    /// <summary>
    /// Clearing first keeps rows from an earlier read from mixing with the rows the queued read
    /// adds.
    /// </summary>
    internal void ApplyEnabledSettings(NetworkNode node)
    {
        // Clear table before reading.
        FeatureData[FeatureSet.LumiStep.Enabled].Clear();

        QueueAction(() => WriteEnabledToNode(node), FeatureSet.LumiStep.Enabled, ReadWriteStatus.Read, node);
    }

    internal void ApplyScenesSettings(NetworkNode node)
    {
        // Clear table before reading.
        FeatureData[FeatureSet.LumiStep.Scenes].Clear();

        QueueAction(() => WriteScenesToNode(node), FeatureSet.LumiStep.Scenes, ReadWriteStatus.Read, node);
    }

    internal void ApplyEnabledStateSettings(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.LumiStep.Enabled].Rows.Clear();
        // Unlike the two read methods, this one queues with Write status.
        QueueAction(() => WriteEnabledStateToNode(enabled, node), FeatureSet.LumiStep.Enabled, ReadWriteStatus.Write, node);
    }

    internal void ApplyDimScenes(int dimPeriod, int dimLevel, NetworkNode node)
    {
        FeatureData[FeatureSet.LumiStep.Scenes].Rows.Clear();
        // This call is made directly instead of through QueueAction.
        ApplyDimSchedule(dimPeriod, dimLevel, node);
    }

    protected void AddEnabledRow(bool enabled)
    {
        FeatureData[FeatureSet.LumiStep.Enabled].Rows.Add(new object[] { enabled });
    }

    protected void AddSceneRows(List<DynadimScriptScene> lumistepScenes, bool configurationValid)
    {
        var scenes = lumistepScenes
            .OrderBy(x => x.Hour)
            .ThenBy(x => x.Minute)
            .ToList();
        // The flag starts from the caller's value and only ever turns false, so every row added
        // after a failing scene carries false, while earlier rows keep the value they had.
        bool configurationMatches = configurationValid;

        // First throws on an empty sequence, so callers must pass at least one scene.
        if(scenes.First().SceneIndex != 0)
        {
            configurationMatches = false;
        }

        foreach (var scene in scenes)
        {
            if (scene.Fade != 0 || scene.Minute != 0)
            {
                configurationMatches = false;
            }

            // The scene at the default hour and full level is not stored as a row, so only dim
            // scenes reach the table.
            if (scene.Hour == DEFAULT_HOUR_AFTER_MIDPOINT && scene.DimLevel == DEFAULT_DIM_LEVEL)
            {
                continue;
            }

            // This gives the hours before the default hour, wrapping past midnight: hour 2 gives
            // (6 - 2 + 24) % 24 = 4, and hour 22 gives (6 - 22 + 24) % 24 = 8.
            int hourDiff = (DEFAULT_HOUR_AFTER_MIDPOINT - scene.Hour + HOURS_IN_A_DAY) % HOURS_IN_A_DAY;
            FeatureData[FeatureSet.LumiStep.Scenes].Rows.Add(
                new object[] { hourDiff, scene.DimLevel, configurationMatches });
        }
    }

    protected List<DynadimScriptScene> BuildDimScenes(int dimPeriod, int dimLevel)
    {
        // For dimPeriod 8 this is 24 - (8 - 6) = 22, so dimming starts at 22. For dimPeriod 6 it
        // is 24, which the next line maps to 0.
        var startHourNormalizedToPeriods = HOURS_IN_A_DAY - (dimPeriod - DEFAULT_HOUR_AFTER_MIDPOINT);
        var startHour = startHourNormalizedToPeriods == HOURS_IN_A_DAY ? 0 : startHourNormalizedToPeriods;

        var scenes = new List<DynadimScriptScene>();

        scenes.Add(new DynadimScriptScene(0, dimLevel, startHour, 0));
        scenes.Add(new DynadimScriptScene(0, DEFAULT_DIM_LEVEL, DEFAULT_HOUR_AFTER_MIDPOINT, 0));

        return scenes;
    }
    #endregion
}
