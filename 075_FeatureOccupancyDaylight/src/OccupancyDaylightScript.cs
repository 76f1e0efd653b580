using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using FeatureOccupancyDaylight;
using NetworkLayout;
using Utility;

/// <summary>
/// Script Class that handles interactions between network layout and view model classes.
/// </summary>
internal abstract class OccupancyDaylightScript : FeatureScript
{
    /// <summary>
    /// Feature Occupancy script constructor
    /// </summary>
    /// <param name="commManager">Communication manager.</param>
    protected OccupancyDaylightScript(ICommunicationManager commManager) : base(commManager)
    {
        // The table name and the key under which it is stored in FeatureData are the same value,
        // so lookups elsewhere rely on both using FeatureSet.OccupancyDaylight.Values.
        DataTable threeBtnDimmingDataTable = new DataTable(FeatureSet.OccupancyDaylight.Values);
        // Column order must match the argument order in AddSettingsRow, because Rows.Add fills
        // columns by position; reordering either side shifts values into the wrong columns or
        // fails the type conversion.
        threeBtnDimmingDataTable.Columns.Add(FeatureSet.OccupancyDaylight.HoldTime, typeof(int));
        threeBtnDimmingDataTable.Columns.Add(FeatureSet.OccupancyDaylight.ProlongTime, typeof(int));
        threeBtnDimmingDataTable.Columns.Add(FeatureSet.OccupancyDaylight.GraceFading, typeof(int));
        threeBtnDimmingDataTable.Columns.Add(FeatureSet.OccupancyDaylight.BackgroundLightLevel, typeof(int));
        threeBtnDimmingDataTable.Columns.Add(FeatureSet.OccupancyDaylight.LedIndicator, typeof(bool));
        threeBtnDimmingDataTable.Columns.Add(FeatureSet.OccupancyDaylight.Occupancy, typeof(bool));
        threeBtnDimmingDataTable.Columns.Add(FeatureSet.OccupancyDaylight.DaylightBasedControl, typeof(bool));

        FeatureData.Add(FeatureSet.OccupancyDaylight.Values, threeBtnDimmingDataTable);
    }

    /// <summary>
    /// Clears the feature data and queues reading of the Occupancy Daylight settings
    /// </summary>
    /// <param name="node">
    /// Node that contains feature data.
    /// </param>
    internal void QueueNodeUpdate(NetworkNode node)
    {
        // Old rows are dropped before the read is queued so stale values are not shown while the
        // read is pending.
        FeatureData[FeatureSet.OccupancyDaylight.Values].Clear();
        // The read runs later through the queue, not here; the lambda captures the node so the
        // queued action targets the node passed in.
        QueueAction(() => OnReadOccupancyDaylightSettings(node), FeatureSet.OccupancyDaylight.Values, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Clears the feature data, checks the values and queues writing of the Occupancy Daylight settings
    /// </summary>
    /// <param name="holdTime">
    /// Hold time value
    /// </param>
    /// <param name="prolongTime">
    /// Prolong time value
    /// </param>
    /// <param name="graceFading">
    /// Grace fading time value
    /// </param>
    /// <param name="backgroundLightLevel">
    /// Background light level value
    /// </param>
    /// <param name="ledIndicator">
    /// LED indicator state value
    /// </param>
    /// <param name="occupancy">
    /// Occupancy value
    /// </param>
    /// <param name="daylightBasedControl">
    /// Daylight based control state
    /// </param>
    /// <param name="node">
    /// Node that contains feature data.
    /// </param>
    internal void QueueSettingsUpdate(int holdTime, int prolongTime, int graceFading,
        int backgroundLightLevel, bool ledIndicator, bool occupancy, bool daylightBasedControl, NetworkNode node)
    {
        // The table is cleared before validation, so a call that throws still leaves the feature
        // data empty.
        FeatureData[FeatureSet.OccupancyDaylight.Values].Clear();

        // Bounds are inclusive: values equal to the minimum or maximum pass.
        if (holdTime < OccupancyDaylightLimits.MinHoldTime || holdTime > OccupancyDaylightLimits.MaxHoldTime)
        {
            throw new System.ArgumentException(string.Format(
                FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                ScriptDataValidation.HoldTimeName,
                ScriptDataValidation.FeatureDataName));
        }

        // Prolong time accepts the inclusive range plus one extra value above the maximum,
        // UndefinedProlongTime; any other value above the maximum is rejected.
        if (prolongTime < OccupancyDaylightLimits.MinProlongTime ||
            (prolongTime > OccupancyDaylightLimits.MaxProlongTime &&
            prolongTime != OccupancyDaylightLimits.UndefinedProlongTime))
        {
            throw new System.ArgumentException(string.Format(
                FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                ScriptDataValidation.ProlongTimeName,
                ScriptDataValidation.OccupancyDaylightLimitsProlongTime));
        }

        // Inclusive range check, same as hold time.
        if (graceFading < OccupancyDaylightLimits.MinGraceFadingTime ||
            graceFading > OccupancyDaylightLimits.MaxGraceFadingTime)
        {
            throw new System.ArgumentException(string.Format(
                FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                ScriptDataValidation.GraceFadingTimeName,
                ScriptDataValidation.OccupancyDaylightLimitsGraceFadingTime));
        }

        // Inclusive range check, same as hold time.
        if (backgroundLightLevel < OccupancyDaylightLimits.MinBackgroundLightLevel ||
            backgroundLightLevel > OccupancyDaylightLimits.MaxBackgroundLightLevel)
        {
            throw new System.ArgumentException(string.Format(
                FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                ScriptDataValidation.BackgroundLightLevelName,
                ScriptDataValidation.OccupancyDaylightLimitsBackgroundLightLevel));
        }

        // Writing is queued only after every check has passed, so an out of range argument never
        // reaches ApplySettings.
        QueueAction(() => ApplySettings(holdTime, prolongTime, graceFading, backgroundLightLevel,
            ledIndicator, occupancy, daylightBasedControl, node), FeatureSet.OccupancyDaylight.Values, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Populate feature data
    /// </summary>
    /// <param name="holdTime">
    /// Hold time value
    /// </param>
    /// <param name="prolongTime">
    /// Prolong time value
    /// </param>
    /// <param name="graceFading">
    /// Grace fading time value
    /// </param>
    /// <param name="backgroundLightLevel">
    /// Background light level value
    /// </param>
    /// <param name="ledIndicator">
    /// LED indicator state value
    /// </param>
    /// <param name="occupancy">
    /// Occupancy value
    /// </param>
    /// <param name="daylightBasedControl">
    /// Daylight based control state
    /// </param>
    protected void AddSettingsRow(int holdTime, int prolongTime, int graceFading,
        int backgroundLightLevel, bool ledIndicator, bool occupancy, bool daylightBasedControl)
    {
        DataRowCollection collection = FeatureData[FeatureSet.OccupancyDaylight.Values].Rows;
        // Rows.Add takes values in column order; with typed columns a value of the wrong type
        // raises an exception here.
        collection.Add(holdTime, prolongTime, graceFading, backgroundLightLevel, ledIndicator, occupancy, daylightBasedControl);
    }

    /// <summary>
    /// Abstract method to handle a message
    /// </summary>
    /// <param name="message">A message that is received from network</param>
    protected abstract void HandleMessage(CommunicationMessage message);

    /// <summary>
    /// Abstract method to read occupancy light settings
    /// </summary>
    /// <param name="node">
    /// Node that contains feature data.
    /// </param>
    protected abstract void OnReadOccupancyDaylightSettings(NetworkNode node);

    /// <summary>
    /// Abstract method to set occupancy light settings
    /// </summary>
    /// <param name="holdTime">
    /// Hold time value
    /// </param>
    /// <param name="prolongTime">
    /// Prolong time value
    /// </param>
    /// <param name="graceFading">
    /// Grace fading time value
    /// </param>
    /// <param name="backgroundLightLevel">
    /// Background light level value
    /// </param>
    /// <param name="ledIndicator">
    /// LED indicator state value
    /// </param>
    /// <param name="occupancy">
    /// Occupancy value
    /// </param>
    /// <param name="daylightBasedControl">
    /// Daylight based control state
    /// </param>
    /// <param name="node">
    /// Node that contains feature data.
    /// </param>
    protected abstract void ApplySettings(int holdTime, int prolongTime, int graceFading,
        int backgroundLightLevel, bool ledIndicator, bool occupancy, bool daylightBasedControl, NetworkNode node);
}
