/*
 * Moves dimmer configuration between a view model, saved feature files and a device.
 * GetFeatureData packs the live Model into four DataTables keyed by item name, and SetFeatureData
 * reads those same four tables back into a validated clone, so the column names on both sides must
 * match. ReadConfiguration and WriteConfiguration queue device operations through the script. Each
 * read result arrives in HandleFeatureDataReceived, which fills TempModel rather than Model. Demo
 * power level changes from the view model are sent straight to a Dali write node as a light level.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using Utility;
using FeatureGenerics.DataHandler;
using FeatureGenerics;
using FeatureDynadimmer;
using DeviceLayerInterface;

class DynadimmerDataHandler2 : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Model and TempModel cast the base class models to the dimmer type. TempModel collects values
    /// arriving from device reads, while Model supplies the values that are written and saved.
    /// </summary>
    DynadimmerViewModelData Model => ((DynadimmerViewModelData)base.Model);
    DynadimmerViewModelData TempModel => (DynadimmerViewModelData)base.TempModel;

    public DynadimmerDataHandler2(DynadimmerViewModel viewModel) : base(viewModel, FeatureSet.DynadimLed)
    {
        // Each demo power change triggers a direct light level write through
        // viewModel_DemoPowerLevelChanged.
        viewModel.DemoPowerLevelChanged += viewModel_DemoPowerLevelChanged;
    }

    public bool IsDataValidForSaving()
    {
        return base.Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        // The header is built first, so an invalid model still returns a FeatureData, just with no
        // items.
        FeatureData featureData = new FeatureData(base.FeatureId, base.Model.FeatureIdExtension, base.Model.FeatureVersion);

        if (!Model.IsValid)
        {
            base.InvokeErrorMessage(String.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, base.FeatureId));
            return featureData;
        }

        // With allowSaving false, the result carries only the id, extension and version. Otherwise
        // all four item tables are added, and SetFeatureData rejects data that lacks any of them.
        if (allowSaving)
        {
            DataTable scenesValues = ConvertToDataTable(Model.Schedule);
            FeatureItemData scenesFeatureData = new FeatureItemData();
            scenesFeatureData.ItemName = FeatureSet.DynadimLed.Scenes;
            scenesFeatureData.FeatureData = scenesValues;
            featureData.ItemData.Add(FeatureSet.DynadimLed.Scenes, scenesFeatureData);

            DataTable timeBasedValues = ConvertToDataTableWithTimeBased();
            FeatureItemData timeBasedFeatureData = new FeatureItemData();
            timeBasedFeatureData.ItemName = FeatureSet.DynadimLed.TimeBased;
            timeBasedFeatureData.FeatureData = timeBasedValues;
            featureData.ItemData.Add(FeatureSet.DynadimLed.TimeBased, timeBasedFeatureData);

            DataTable midnightLineValues = ConvertToDataTableWithMidnightOffset();
            FeatureItemData midnightLineFeatureData = new FeatureItemData();
            midnightLineFeatureData.ItemName = FeatureSet.DynadimLed.MidnightLine;
            midnightLineFeatureData.FeatureData = midnightLineValues;
            featureData.ItemData.Add(FeatureSet.DynadimLed.MidnightLine, midnightLineFeatureData);

            DataTable overrideValues = ConvertToDataTableWithOverrideData();
            FeatureItemData overrideFeatureData = new FeatureItemData();
            overrideFeatureData.ItemName = FeatureSet.DynadimLed.Override;
            overrideFeatureData.FeatureData = overrideValues;
            featureData.ItemData.Add(FeatureSet.DynadimLed.Override, overrideFeatureData);
        }

        return featureData;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // All four items must be present, or nothing is loaded and null is returned after the
        // error message.
        if (!data.ItemData.ContainsKey(FeatureSet.DynadimLed.Override)
            || !data.ItemData.ContainsKey(FeatureSet.DynadimLed.TimeBased)
            || !data.ItemData.ContainsKey(FeatureSet.DynadimLed.Scenes)
            || !data.ItemData.ContainsKey(FeatureSet.DynadimLed.MidnightLine))
        {
            base.InvokeErrorMessage(String.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId));
            return null;
        }

        // Works on a clone, so the live Model is untouched. With allowLoadingConfiguration false,
        // the clone is just validated and returned unchanged.
        DynadimmerViewModelData viewModel = (DynadimmerViewModelData)base.Model.Clone();
        if (allowLoadingConfiguration)
        {
            SetMidnightOffset(data.ItemData[FeatureSet.DynadimLed.MidnightLine].FeatureData, viewModel);
            SetScenes(data.ItemData[FeatureSet.DynadimLed.Scenes].FeatureData, viewModel);
            SetTimeBased(data.ItemData[FeatureSet.DynadimLed.TimeBased].FeatureData, viewModel);
            SetOverride(data.ItemData[FeatureSet.DynadimLed.Override].FeatureData, viewModel);
        }
        viewModel.Validate();
        return viewModel;
    }

    public override void ReadConfiguration()
    {
        // Min dim level, scenes and midnight line are read on every call, while TimeBased and
        // Override are read only when the model supports them. HandleFeatureDataReceived covers
        // the skipped TimeBased read when Scenes arrives.
        DynadimmerLedFeature dynadimScript = (DynadimmerLedFeature)base.Script;

        // Scenes = Scenes & Min Dim Level
        base.ExecuteReadWriteFunction(() => dynadimScript.QueueMinDimLevelRead(base.ReadNode), FeatureSet.DynadimLed.MinDimLevel);
        base.ExecuteReadWriteFunction(() => dynadimScript.QueueScenesUpdate(base.ReadNode, Model.MaxNumberOfScenes), FeatureSet.DynadimLed.Scenes);

        // MidnightLine = MidnightLine
        base.ExecuteReadWriteFunction(() => dynadimScript.QueueMidnightLineRead(base.ReadNode), FeatureSet.DynadimLed.MidnightLine);

        // TimeBased
        if (Model.TimeBasedType == DynadimTimeBased.DayLight)
        {
            base.ExecuteReadWriteFunction(() => dynadimScript.QueueTimeBasedRead(base.ReadNode), FeatureSet.DynadimLed.TimeBased);
        }

        // Override
        if (Model.HasOverride)
        {
            base.ExecuteReadWriteFunction(() => dynadimScript.QueueOverrideRead(base.ReadNode), FeatureSet.DynadimLed.Override);
        }
    }

    public override void WriteConfiguration()
    {
        DynadimmerLedFeature dynadimScript = (DynadimmerLedFeature)base.Script;

        // MidnightLine = MidnightLine
        base.ExecuteReadWriteFunction(() => dynadimScript.QueueMidnightLine(Model.MidnightOffset.Value, base.WriteNode), FeatureSet.DynadimLed.MidnightLine);

        // Scenes
        List<DynadimScriptScene> scenes = new List<DynadimScriptScene>();
        // Every scene is written as a Fixed scene carrying only dim level, hour and minute. The
        // date part the loader adds and the fade time are not sent.
        foreach (DynadimScene dynadimScene in Model.Schedule.Parameters)
        {
            int dimLevel = dynadimScene.DimLevel.Value;
            int hour = dynadimScene.Time.Value.Hour;
            int minute = dynadimScene.Time.Value.Minute;
            scenes.Add(new DynadimScriptScene((int)DynadimTwBased.Fixed, dimLevel, hour, minute));
        }
        base.ExecuteReadWriteFunction(() => dynadimScript.ApplyScenes(scenes, base.WriteNode, Model.MaxNumberOfScenes), FeatureSet.DynadimLed.Scenes);

        // TimeBased
        if (Model.TimeBasedType == DynadimTimeBased.DayLight)
        {
            // The value is read into a local now, so the lambda uses it as it was at queuing time
            // rather than re-reading Model.
            bool timeBased = Model.TimeBased.Value;
            base.ExecuteReadWriteFunction(() => dynadimScript.QueueTimeBased(timeBased, base.WriteNode), FeatureSet.DynadimLed.TimeBased);
        }

        // Override
        if (Model.HasOverride)
        {
            // Captured as a local for the same reason as timeBased above.
            bool overrideState = Model.OverrideEnabled.Value;
            base.ExecuteReadWriteFunction(() => dynadimScript.QueueOverrideEnable(overrideState, base.WriteNode), FeatureSet.DynadimLed.Override);
        }
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // Fetches the table the script holds for this item. Names not matched below are ignored.
        DataTable values = base.Script.GetData(featureName);

        if (featureName == FeatureSet.DynadimLed.MinDimLevel)
        {
            SetMinDimLevel(values, this.TempModel);
        }
        else if (featureName == FeatureSet.DynadimLed.MidnightLine)
        {
            SetMidnightOffset(values, this.TempModel);
        }
        else if (featureName == FeatureSet.DynadimLed.Scenes)
        {
            SetScenes(values, this.TempModel);
            // When the model is not DayLight, no TimeBased read is queued, so the time-based value
            // is initialised here once scenes arrive.
            if (Model.TimeBasedType != DynadimTimeBased.DayLight)
            {
                this.TempModel.InitTimeBasedValue();
            }
        }
        else if (featureName == FeatureSet.DynadimLed.TimeBased)
        {
            SetTimeBased(values, this.TempModel);
            // Called even when SetTimeBased skipped a malformed table, so the time-based value is
            // initialised either way.
            this.TempModel.InitTimeBasedValue();
        }
        else if (featureName == FeatureSet.DynadimLed.Override)
        {
            SetOverride(values, this.TempModel);
        }
    }

    private DataTable ConvertToDataTable(ContainerParameter<DynadimScene> schedule)
    {
        // Column names here must match those SetScenes reads back. For example, a scene at 22:30
        // with level 80 becomes the row (22, 30, 80).
        DataTable dataTable = new DataTable(FeatureSet.DynadimLed.Scenes);
        dataTable.Columns.Add(FeatureGenericStrings.General_AutoRelease_Description_ValueTime_Hours, typeof(int));
        dataTable.Columns.Add(FeatureGenericStrings.General_AutoRelease_Description_ValueTime_Minutes, typeof(int));
        dataTable.Columns.Add(FeatureGenericStrings.General_AutoRelease_Description_ValueTime_Value, typeof(int));

        foreach (DynadimScene dynadimScene in schedule.Parameters)
        {
            dataTable.Rows.Add(dynadimScene.Time.Value.Hour, dynadimScene.Time.Value.Minute, dynadimScene.DimLevel.Value);
        }
        return dataTable;
    }

    private DataTable ConvertToDataTableWithOverrideData()
    {
        // A one-row, one-column table, the only shape SetOverride accepts. The TimeBased and
        // MidnightLine tables below follow the same pattern.
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add(FeatureSet.DynadimLed.Override, typeof(bool));

        dataTable.Rows.Add(Model.OverrideEnabled.Value);
        return dataTable;
    }

    private DataTable ConvertToDataTableWithTimeBased()
    {
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add(FeatureSet.DynadimLed.TimeBased, typeof(bool));

        dataTable.Rows.Add(Model.TimeBased.Value);
        return dataTable;
    }

    private DataTable ConvertToDataTableWithMidnightOffset()
    {
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add(FeatureSet.DynadimLed.MidnightLine, typeof(int));

        dataTable.Rows.Add(Model.MidnightOffset.Value);
        return dataTable;
    }

    private void SetMidnightOffset(DataTable data, DynadimmerViewModelData model)
    {
        // Only a table with exactly one row and a MidnightLine column is applied. Anything else
        // leaves the model's value as it was.
        int expectedRows = 1;
        if (data.Rows.Count == expectedRows)
        {
            if (data.Columns.Contains(FeatureSet.DynadimLed.MidnightLine))
            {
                // DateTime.MinValue.Second is 0, so this reads the first and only row.
                model.MidnightOffset.Value = (int)data.Rows[DateTime.MinValue.Second][FeatureSet.DynadimLed.MidnightLine];
            }
        }
    }

    private void SetScenes(DataTable data, DynadimmerViewModelData model)
    {
        // The container starts as a clone of the live Model's schedule with its entries removed.
        // The rebuilt list then replaces the target model's schedule through Copy.
        ContainerParameter<DynadimScene> scenes = (ContainerParameter<DynadimScene>)Model.Schedule.Clone();
        scenes.Parameters.Clear();
        foreach (DataRow dr in data.Rows)
        {
            DynadimScene scene = new DynadimScene(DynadimTwBased.Fixed, DynadimExtendedFadeTime.Off);
            try
            {
                // Time is placed on 1 January of year 1 at the row's hour and minute, with seconds
                // set to 0.
                scene.Time.Value = new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day, (int)dr[FeatureGenericStrings.General_AutoRelease_Description_ValueTime_Hours], (int)dr[FeatureGenericStrings.General_AutoRelease_Description_ValueTime_Minutes], DateTime.MinValue.Second);
                // DateTime.MinValue.Hour is 0 and DateTime.MaxValue.Hour is 23, so the range
                // covers hours 0 to 20, and those scenes move to 2 January. For example, 05:00
                // becomes day 2 while 22:00 stays on day 1, so the 22:00 scene orders before the
                // 05:00 one.
                if (Enumerable.Range(DateTime.MinValue.Hour, DateTime.MaxValue.Hour - 2).Contains((int)dr[FeatureGenericStrings.General_AutoRelease_Description_ValueTime_Hours]))
                {
                    scene.Time.Value = scene.Time.Value.AddDays(1);
                }
            }
            catch (Exception)
            {
                // An hour or minute out of range for DateTime, or a failed cast, lands here. These
                // arguments give 23 January of year 1 at 23:23:00.
                scene.Time.Value = new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MaxValue.Hour, DateTime.MaxValue.Hour, DateTime.MaxValue.Hour, DateTime.MinValue.Second);
            }
            // The dim level is read outside the try, so a bad value here is not caught by the
            // fallback above.
            scene.DimLevel.Value = (int)dr[FeatureGenericStrings.General_AutoRelease_Description_ValueTime_Value];
            // Fade time is always reset to 0 on load.
            scene.FadeTime.Value = DateTime.MinValue.Second;
            scenes.Parameters.Add(scene);
        }
        model.Schedule.Copy(scenes);
    }

    private void SetMinDimLevel(DataTable data, DynadimmerViewModelData model)
    {
        int expectedRows = 1;
        if (data.Rows.Count == expectedRows)
        {
            int minDimLevel;
            if (data.Columns.Contains(FeatureSet.DynadimLed.MinDimLevel))
            {
                // Row 0 is read, with the same one-row rule as SetMidnightOffset. A missing column
                // returns before any conversion.
                minDimLevel = (int)data.Rows[DateTime.MinValue.Second][FeatureSet.DynadimLed.MinDimLevel];
            }
            else
            {
                return;
            }
            // The device reports an arc power, which is stored as a light level. This is the
            // inverse of the conversion in viewModel_DemoPowerLevelChanged.
            model.MinDimLevel.Value = Dali.ArcPowerToLightLevel(minDimLevel);
        }
    }

    private void SetOverride(DataTable data, DynadimmerViewModelData model)
    {
        int expectedRows = 1;
        if (data.Rows.Count == expectedRows)
        {
            if (data.Columns.Contains(FeatureSet.DynadimLed.Override))
            {
                // Row 0 is read. A table of any other shape leaves OverrideEnabled unchanged.
                bool overrideEnabled = (bool)data.Rows[DateTime.MinValue.Second][FeatureSet.DynadimLed.Override];
                model.OverrideEnabled.Value = overrideEnabled;
            }
        }
    }

    private void SetTimeBased(DataTable data, DynadimmerViewModelData model)
    {
        int expectedRows = 1;
        if (data.Rows.Count == expectedRows)
        {
            if (data.Columns.Contains(FeatureSet.DynadimLed.TimeBased))
            {
                bool timeBased = (bool)data.Rows[DateTime.MinValue.Second][FeatureSet.DynadimLed.TimeBased];
                model.TimeBased.Value = timeBased;
                // InitTimeBasedValue runs here only when a value was applied.
                // HandleFeatureDataReceived calls it again regardless.
                model.InitTimeBasedValue();
                return;
            }
        }
    }

    void viewModel_DemoPowerLevelChanged(object sender, DemoEventArgs e)
    {
        // State is set to CommunicationSetOK before any write is queued, and it stays set even
        // when no write happens.
        base.State = CommLayerInterface.ReadWriteStatus.CommunicationSetOK;
        NetworkLayout.NetworkNode receiveNode = this.WriteNode;
        if (receiveNode != null)
        {
            // Only Dali nodes get a write. Any other protocol type, or a null write node, does
            // nothing further.
            switch (receiveNode.Type)
            {
                case NetworkLayout.ProtocolType.Dali:
                    DynadimmerLedFeature dynadimScript = (DynadimmerLedFeature)base.Script;
                    // The light level is converted to arc power and narrowed to a byte, the
                    // reverse of SetMinDimLevel's conversion.
                    dynadimScript.QueueLightLevel((byte)Dali.LightLevelToArcPower(e.LightLevel), base.WriteNode);
                    break;
            }
        }
    }
}
