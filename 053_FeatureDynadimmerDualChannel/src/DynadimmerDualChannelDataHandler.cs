/*
 * Converts a dual-channel dynadimmer feature's settings between its view-model data and the
 * table-based FeatureData used for files, and drives the device script that reads and writes them.
 * Saving builds one table per item from Model. Loading validates a FeatureData, applies it to a
 * clone of Model and returns that clone. Device reads queue script requests whose results arrive
 * later through HandleFeatureDataReceived, which stores them into TempModel, while device writes
 * take their values from Model. The constructor subscribes to the view model's demo power event,
 * so light-level changes go straight to a router write node.
 */
using FeatureDynadimmerDualChannel;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static Utility.FeatureSet;

/// <summary>
/// The two schedule channels are handled by parallel method pairs that differ only in the schedule
/// property and item name they use, so a change to one channel's table layout or conversion needs
/// the same change in its twin.
/// </summary>
internal class DynadimmerDualChannelDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public DynadimmerDualChannelDataHandler(FeatureDynadimmerDualChannel.DynadimmerDualChannelViewModel viewModel)
        : base(viewModel, Utility.FeatureSet.DynadimmerDualChannel)
    {
        // Wires the view model's demo event to DemoPowerLevelChanged, so each demo light-level
        // change can trigger an immediate script write.
        viewModel.DemoPowerLevelChanged += DemoPowerLevelChanged;
    }

    #region Properties

    /// <summary>
    /// Model viewed as the dual-channel data type; saving and device writes read their values
    /// through this property.
    /// </summary>
    private DynadimmerDualChannelViewModelData Param
    {
        get { return (DynadimmerDualChannelViewModelData)Model; }
    }

    /// <summary>
    /// TempModel viewed as the same data type; values that arrive from device reads are stored
    /// here, not in Model.
    /// </summary>
    private DynadimmerDualChannelViewModelData Current
    {
        get { return (DynadimmerDualChannelViewModelData)TempModel; }
    }

    #endregion

    /// <summary>
    /// Delegates to Model.IsValid; GetFeatureData makes the same check through Param before it adds
    /// any items.
    /// </summary>
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// Always returns a FeatureData carrying FeatureId, extension and version. Items are added only
    /// when the model is valid and allowSaving is true, so the caller gets an empty item set both
    /// for invalid data, after an error message, and when saving is not allowed.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
        if (!Param.IsValid)
        {
            string dataHandler_Error_FeatureDataIsInvalid = FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid;
            InvokeErrorMessage(String.Format(dataHandler_Error_FeatureDataIsInvalid, FeatureId));
            return data;
        }

        if (allowSaving)
        {
            // The Enabled item is written only for models that have an enabled flag; on load,
            // IsValidEnabled requires it for exactly those models.
            if (Param.HasEnabled)
            {
                DataTable enabled = new DataTable(Utility.FeatureSet.DynadimmerDualChannel.Enabled);
                enabled.Columns.Add(Utility.FeatureSet.DynadimmerDualChannel.Enabled, typeof(Boolean));
                enabled.Rows.Add(Param.FeatureEnabled);
                FeatureItemData itemData = new FeatureItemData() { ItemName = Utility.FeatureSet.DynadimmerDualChannel.Enabled, FeatureData = enabled };
                data.ItemData.Add(itemData.ItemName, itemData);
            }

            // Both scene tables are always written, even with zero rows, because IsValid rejects
            // loaded data that lacks either key.
            DataTable channelScheduleOne = GetChannelOneScheduleAsDataTable(Param);
            FeatureItemData itemScheduleOneData = new FeatureItemData() { ItemName = Utility.FeatureSet.DynadimmerDualChannel.ChannelOneScenes, FeatureData = channelScheduleOne };
            data.ItemData.Add(itemScheduleOneData.ItemName, itemScheduleOneData);

            DataTable channelScheduleTwo = GetChannelTwoScheduleAsDataTable(Param);
            FeatureItemData itemScheduleTwoData = new FeatureItemData() { ItemName = Utility.FeatureSet.DynadimmerDualChannel.ChannelTwoScenes, FeatureData = channelScheduleTwo };
            data.ItemData.Add(itemScheduleTwoData.ItemName, itemScheduleTwoData);

            // TimeBased, MidnightLine and Override are each a table with one column and one row,
            // named after their item. For a MidnightOffset of 30, the table holds a single Int32
            // cell of 30, which LoadData later reads back with an int cast.
            DataTable timeBased = new DataTable(Utility.FeatureSet.DynadimmerDualChannel.TimeBased);
            timeBased.Columns.Add(Utility.FeatureSet.DynadimmerDualChannel.TimeBased, typeof(Boolean));
            timeBased.Rows.Add(Param.TimeBased.Value);
            FeatureItemData timeBasedItemData = new FeatureItemData() { ItemName = Utility.FeatureSet.DynadimmerDualChannel.TimeBased, FeatureData = timeBased };
            data.ItemData.Add(timeBasedItemData.ItemName, timeBasedItemData);

            DataTable midnight = new DataTable(Utility.FeatureSet.DynadimmerDualChannel.MidnightLine);
            midnight.Columns.Add(Utility.FeatureSet.DynadimmerDualChannel.MidnightLine, typeof(Int32));
            midnight.Rows.Add(Param.MidnightOffset.Value);
            FeatureItemData itemMidnightLine = new FeatureItemData() { ItemName = Utility.FeatureSet.DynadimmerDualChannel.MidnightLine, FeatureData = midnight };
            data.ItemData.Add(itemMidnightLine.ItemName, itemMidnightLine);

            // Override is written only when the model supports it; on load, IsValidOverride
            // demands the item for such models and LoadData reads it whenever it is present.
            if (Param.HasOverride)
            {
                DataTable overrideEnabled = new DataTable(Utility.FeatureSet.DynadimmerDualChannel.Override);
                overrideEnabled.Columns.Add(Utility.FeatureSet.DynadimmerDualChannel.Override, typeof(Boolean));
                overrideEnabled.Rows.Add(Param.OverrideEnabled.Value);
                FeatureItemData itemOverrideEnabled = new FeatureItemData() { ItemName = Utility.FeatureSet.DynadimmerDualChannel.Override, FeatureData = overrideEnabled };
                data.ItemData.Add(itemOverrideEnabled.ItemName, itemOverrideEnabled);
            }
        }
        return data;
    }

    /// <summary>
    /// Checks run in a fixed order: required keys, Enabled presence, Override presence, the
    /// time-based and scene-count limits, and then applying the Enabled value. Any failure returns
    /// null, and every failure except the final enabled-flag step first raises the loading error
    /// message.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        if (!IsValid(data))
        {
            string dataHandler_Error_WhileLoadingFeatureValues = FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues;
            InvokeErrorMessage(String.Format(dataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return null;
        }

        // All later checks and loading act on this clone. On any failure the clone is discarded
        // and null is returned.
        DynadimmerDualChannelViewModelData tempModel = (DynadimmerDualChannelViewModelData)Model.Clone();

        if (!IsValidEnabled(data, tempModel))
        {
            string dataHandler_Error_WhileLoadingFeatureValues = FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues;
            InvokeErrorMessage(String.Format(dataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return null;
        }

        if (!IsValidOverride(data, tempModel))
        {
            string dataHandler_Error_WhileLoadingFeatureValues = FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues;
            InvokeErrorMessage(String.Format(dataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return null;
        }

        // The && short-circuits, so the enabled value is applied only after the time-based and
        // scene-count checks pass. When allowLoadingConfiguration is false, LoadData copies
        // nothing, but the clone is still finished and returned.
        if (IsValidUpdate(data, tempModel) && IsValidUpdate(allowLoadingEnabled, data, tempModel))
        {
            LoadData(allowLoadingConfiguration, data, tempModel);
            // InitTimeBasedValue and Validate are called only after LoadData, so they act on the
            // loaded values rather than on those cloned from Model.
            tempModel.InitTimeBasedValue();
            tempModel.Validate();
            return tempModel;
        }
        return null;
    }

    /// <summary>
    /// Data with an Enabled item always passes; data without one passes only when the model has no
    /// enabled flag. IsValidOverride applies the same rule to Override.
    /// </summary>
    private bool IsValidEnabled(FeatureData data, DynadimmerDualChannelViewModelData tempModel)
    {
        if (data.ItemData.ContainsKey(Utility.FeatureSet.DynadimmerDualChannel.Enabled))
        {
            return true;
        }
        return !tempModel.HasEnabled;
    }

    private bool IsValidOverride(FeatureData data, DynadimmerDualChannelViewModelData tempModel)
    {
        if (data.ItemData.ContainsKey(Utility.FeatureSet.DynadimmerDualChannel.Override))
        {
            return true;
        }
        return !tempModel.HasOverride;
    }

    /// <summary>
    /// This overload handles the enabled flag. It passes without reading anything when loading the
    /// enabled value is not allowed or the model has no enabled flag. Otherwise the Enabled item
    /// must exist, and its first row's boolean is copied into tempModel.FeatureEnabled.
    /// </summary>
    private bool IsValidUpdate(bool allow, FeatureData data, DynadimmerDualChannelViewModelData tempModel)
    {
        if (!allow || !Model.HasEnabled)
        {
            return true;
        }

        if (!data.ItemData.ContainsKey(Utility.FeatureSet.DynadimmerDualChannel.Enabled))
        {
            string dataHandler_Error_WhileLoadingFeatureValues = FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues;
            InvokeErrorMessage(String.Format(dataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return false;
        }
        var deviceOneData = data.ItemData[Utility.FeatureSet.DynadimmerDualChannel.Enabled];
        // Only row 0 is used, matching the single-row table that GetFeatureData writes.
        tempModel.FeatureEnabled = (bool)deviceOneData.FeatureData.Rows[0][Utility.FeatureSet.DynadimmerDualChannel.Enabled];
        return true;
    }

    /// <summary>
    /// This overload handles the configuration limits. It reads TimeBased without checking for the
    /// key, relying on IsValid having confirmed it. It rejects the data when the flag conflicts
    /// with the model's TimeBasedType or when either channel has more scene rows than
    /// MaxNumberOfScenes.
    /// </summary>
    private bool IsValidUpdate(FeatureData data, DynadimmerDualChannelViewModelData tempModel)
    {
        Boolean timeBased = (Boolean)data.ItemData[Utility.FeatureSet.DynadimmerDualChannel.TimeBased].FeatureData.Rows[0][Utility.FeatureSet.DynadimmerDualChannel.TimeBased];

        // Blocked forbids a true flag and Mandatory forbids a false one; any other type, such as
        // Optional, accepts either value.
        if ((timeBased && tempModel.TimeBasedType == DeviceLayerInterface.DynadimTimeBased.Blocked)
            || (!timeBased && tempModel.TimeBasedType == DeviceLayerInterface.DynadimTimeBased.Mandatory))
        {
            string dataHandler_Error_WhileLoadingFeatureValues = FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues;
            InvokeErrorMessage(String.Format(dataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return false;
        }

        // A channel may hold exactly MaxNumberOfScenes rows. With a maximum of 8, a table of 9
        // rows fails while a table of 8 passes.
        if (data.ItemData[Utility.FeatureSet.DynadimmerDualChannel.ChannelOneScenes].FeatureData.Rows.Count > tempModel.MaxNumberOfScenes)
        {
            string dataHandler_Error_WhileLoadingFeatureValues = FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues;
            InvokeErrorMessage(String.Format(dataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return false;
        }
        if (data.ItemData[Utility.FeatureSet.DynadimmerDualChannel.ChannelTwoScenes].FeatureData.Rows.Count > tempModel.MaxNumberOfScenes)
        {
            string dataHandler_Error_WhileLoadingFeatureValues = FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues;
            InvokeErrorMessage(String.Format(dataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Checks only that the four always-written items exist; Enabled and Override are checked
    /// separately because whether they are required depends on the model.
    /// </summary>
    private bool IsValid(FeatureData data)
    {
        bool valid = (data.ItemData.ContainsKey(Utility.FeatureSet.DynadimmerDualChannel.TimeBased)
            && data.ItemData.ContainsKey(Utility.FeatureSet.DynadimmerDualChannel.ChannelOneScenes)
            && data.ItemData.ContainsKey(Utility.FeatureSet.DynadimmerDualChannel.ChannelTwoScenes)
            && data.ItemData.ContainsKey(Utility.FeatureSet.DynadimmerDualChannel.MidnightLine));
        return valid;
    }

    /// <summary>
    /// When allow is false, nothing is copied. Otherwise each item replaces the matching value in
    /// tempModel. Every key read here without a guard was already confirmed by IsValid; Override is
    /// guarded because its item is optional.
    /// </summary>
    private void LoadData(bool allow, FeatureData data, DynadimmerDualChannelViewModelData tempModel)
    {
        if (!allow)
        {
            return;
        }

        FeatureItemData timeBasedData = data.ItemData[Utility.FeatureSet.DynadimmerDualChannel.TimeBased];
        tempModel.TimeBased.Value = (bool)timeBasedData.FeatureData.Rows[0][Utility.FeatureSet.DynadimmerDualChannel.TimeBased];

        ContainerParameter<DynadimmerDualChannelScene> scheduleOne = GetChannelOneSchedule(data.ItemData[Utility.FeatureSet.DynadimmerDualChannel.ChannelOneScenes].FeatureData);
        // Copy is given a freshly built container whose scenes come only from the loaded table.
        tempModel.Schedule.Copy(scheduleOne);

        ContainerParameter<DynadimmerDualChannelScene> scheduleTwo = GetChannelTwoSchedule(data.ItemData[Utility.FeatureSet.DynadimmerDualChannel.ChannelTwoScenes].FeatureData);
        tempModel.ScheduleTwo.Copy(scheduleTwo);

        FeatureItemData midnightData = data.ItemData[Utility.FeatureSet.DynadimmerDualChannel.MidnightLine];
        tempModel.MidnightOffset.Value = (int)midnightData.FeatureData.Rows[0][Utility.FeatureSet.DynadimmerDualChannel.MidnightLine];

        if (data.ItemData.ContainsKey(Utility.FeatureSet.DynadimmerDualChannel.Override))
        {
            FeatureItemData overrideData = data.ItemData[Utility.FeatureSet.DynadimmerDualChannel.Override];
            tempModel.OverrideEnabled.Value = (bool)overrideData.FeatureData.Rows[0][Utility.FeatureSet.DynadimmerDualChannel.Override];
        }
    }

    /// <summary>
    /// Queues script reads for the min dim level, the midnight line and both scene lists. Each
    /// result arrives later through HandleFeatureDataReceived under the same item name that is
    /// passed to ExecuteReadWriteFunction here.
    /// </summary>
    public override void ReadConfiguration()
    {
        var dynadimMultiChannelScript = (DynadimmerDualChannelScript)this.Script;
        ExecuteReadWriteFunction(() => dynadimMultiChannelScript.RefreshMinDimLevel(ReadNode), Utility.FeatureSet.DynadimmerDualChannel.MinDimLevel);
        ExecuteReadWriteFunction(() => dynadimMultiChannelScript.RefreshMidnightLine(ReadNode), Utility.FeatureSet.DynadimmerDualChannel.MidnightLine);
        ExecuteReadWriteFunction(() => dynadimMultiChannelScript.RefreshChannelOneScenes(ReadNode, this.Param.MaxNumberOfScenes), Utility.FeatureSet.DynadimmerDualChannel.ChannelOneScenes);
        ExecuteReadWriteFunction(() => dynadimMultiChannelScript.RefreshChannelTwoScenes(ReadNode, this.Param.MaxNumberOfScenes), Utility.FeatureSet.DynadimmerDualChannel.ChannelTwoScenes);
        // TimeBased is read only when the model marks it Optional; for other types, neither this
        // method nor WriteConfiguration makes a device request for it.
        if (Param.TimeBasedType == DeviceLayerInterface.DynadimTimeBased.Optional)
        {
            ExecuteReadWriteFunction(() => dynadimMultiChannelScript.RefreshTimeBased(ReadNode), Utility.FeatureSet.DynadimmerDualChannel.TimeBased);
        }

        if (Param.HasOverride)
        {
            // Override requests exist only on the scene-feature script type. A model with override
            // and any other script type causes an InvalidCastException, both here and in
            // WriteConfiguration.
            var scriptV1 = this.Script as DynadimmerDualChannelSceneFeature;
            if (scriptV1 != null)
            {
                ExecuteReadWriteFunction(() => scriptV1.QueueOverrideRead(ReadNode), Utility.FeatureSet.DynadimmerDualChannel.Override);
            }
            else
            {
                throw new InvalidCastException(string.Format(Strings.ResourceString10, typeof(DynadimmerDualChannelSceneFeature)));
            }
        }
    }

    /// <summary>
    /// Unlike the override path, this method queues nothing, rather than throwing, when the script
    /// is of another type.
    /// </summary>
    public override void ReadEnabled()
    {
        if (Model.HasEnabled)
        {
            var scriptV1 = this.Script as DynadimmerDualChannelSceneFeature;
            if (scriptV1 != null && Model.HasEnabled)
            {
                ExecuteReadWriteFunction(() => scriptV1.QueueEnabledRead(ReadNode), Utility.FeatureSet.DynadimmerDualChannel.Enabled);
            }
        }
    }

    /// <summary>
    /// Writes go to WriteNode and take every value from Model through Param, while values received
    /// from device reads land in TempModel.
    /// </summary>
    public override void WriteConfiguration()
    {
        var dynadimMultiChannelScript = (DynadimmerDualChannelScript)this.Script;
        ExecuteReadWriteFunction(() => dynadimMultiChannelScript.ApplyMidnightLine(this.Param.MidnightOffset.Value, WriteNode), Utility.FeatureSet.DynadimmerDualChannel.MidnightLine);
        // Each channel's scenes are converted to script scenes in list order and sent together
        // with the model's scene limit.
        ExecuteReadWriteFunction(() => dynadimMultiChannelScript.ProcessChannelOneScenes(GetChannelOneScheduleAsScriptScene(this.Param), WriteNode, this.Param.MaxNumberOfScenes), Utility.FeatureSet.DynadimmerDualChannel.ChannelOneScenes);
        ExecuteReadWriteFunction(() => dynadimMultiChannelScript.ProcessChannelTwoScenes(GetChannelTwoScheduleAsScriptScene(this.Param), WriteNode, this.Param.MaxNumberOfScenes), Utility.FeatureSet.DynadimmerDualChannel.ChannelTwoScenes);
        if (Param.TimeBasedType == DeviceLayerInterface.DynadimTimeBased.Optional)
        {
            ExecuteReadWriteFunction(() => dynadimMultiChannelScript.ApplyTimeBased(this.Param.TimeBased.Value, WriteNode), Utility.FeatureSet.DynadimmerDualChannel.TimeBased);
        }

        if (Param.HasOverride)
        {
            var scriptV1 = this.Script as DynadimmerDualChannelSceneFeature;
            if (scriptV1 != null)
            {
                ExecuteReadWriteFunction(() => scriptV1.QueueOverrideUpdate(this.Param.OverrideEnabled.Value, WriteNode), Utility.FeatureSet.DynadimmerDualChannel.Override);
            }
            else
            {
                throw new InvalidCastException(string.Format(Strings.ResourceString10, typeof(DynadimmerDualChannelSceneFeature)));
            }
        }
    }

    /// <summary>
    /// Here the script is cast directly, so a script of another type raises InvalidCastException at
    /// the cast, whereas ReadEnabled skips such a script.
    /// </summary>
    public override void WriteEnabled()
    {
        if (Model.HasEnabled)
        {
            var scriptV1 = (DynadimmerDualChannelSceneFeature)this.Script;
            ExecuteReadWriteFunction(() => scriptV1.QueueEnabledUpdate(this.Param.FeatureEnabled, WriteNode), Utility.FeatureSet.DynadimmerDualChannel.Enabled);
        }
    }

    /// <summary>
    /// Called with an item name when a queued read completes. It fetches that item's table from the
    /// script and stores the row 0 value into TempModel; item names not matched below are ignored.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable data = Script.GetData(featureName);
        if (featureName == Utility.FeatureSet.DynadimmerDualChannel.Enabled)
        {
            this.Current.FeatureEnabled = (Boolean)data.Rows[0][Utility.FeatureSet.DynadimmerDualChannel.Enabled];
        }
        else if (featureName == Utility.FeatureSet.DynadimmerDualChannel.MidnightLine)
        {
            this.Current.MidnightOffset.Value = data.Rows[0].Field<int>(Utility.FeatureSet.DynadimmerDualChannel.MidnightLine);
        }
        else if (featureName == Utility.FeatureSet.DynadimmerDualChannel.MinDimLevel)
        {
            this.Current.MinDimLevel.Value = data.Rows[0].Field<int>(Utility.FeatureSet.DynadimmerDualChannel.MinDimLevel);
        }
        else if (featureName == Utility.FeatureSet.DynadimmerDualChannel.ChannelOneScenes)
        {
            // The received table is copied and renamed before conversion, so the table held by the
            // script is not altered.
            DataTable schedule = data.Copy();
            schedule.TableName = Utility.FeatureSet.DynadimmerDualChannel.ChannelOneScenes;
            this.Current.Schedule.Copy(GetChannelOneSchedule(schedule));
            // The flag is set from each scene table as it arrives, so once both channels are
            // received it reflects the channel that was read last.
            RecoverableErrorDetectedDuringRead = AreAllRowsValid(schedule) == false;
            // SetSchedule runs after the scenes are stored because it inspects them and may clear
            // them.
            SetSchedule();
            // With an Optional time-based type, the scene count is not read back. Otherwise the
            // count item is fetched and, when it has a row, stored in NumberOfScenes, a property
            // that both channels write.
            if (this.Param.TimeBasedType == DeviceLayerInterface.DynadimTimeBased.Optional)
            {
                return;
            }
            data = Script.GetData(Utility.FeatureSet.DynadimmerDualChannel.NumberOfChannelOneScenes);

            if (data != null && data.Rows.Count > 0)
            {
                this.Current.NumberOfScenes = data.Rows[0].Field<int>(Utility.FeatureSet.DynadimmerDualChannel.NumberOfChannelOneScenes);
            }
        }
        else if (featureName == Utility.FeatureSet.DynadimmerDualChannel.ChannelTwoScenes)
        {
            DataTable schedule = data.Copy();
            schedule.TableName = Utility.FeatureSet.DynadimmerDualChannel.ChannelTwoScenes;
            this.Current.ScheduleTwo.Copy(GetChannelTwoSchedule(schedule));
            RecoverableErrorDetectedDuringRead = AreAllRowsValid(schedule) == false;
            SetScheduleTwo();
            if (this.Param.TimeBasedType == DeviceLayerInterface.DynadimTimeBased.Optional)
            {
                return;
            }
            data = Script.GetData(Utility.FeatureSet.DynadimmerDualChannel.NumberOfChannelTwoScenes);

            if (data != null && data.Rows.Count > 0 )
            {
                this.Current.NumberOfScenes = data.Rows[0].Field<int>(Utility.FeatureSet.DynadimmerDualChannel.NumberOfChannelTwoScenes);
            }
        }
        else if (featureName == Utility.FeatureSet.DynadimmerDualChannel.TimeBased)
        {
            this.Current.TimeBased.Value = data.Rows[0].Field<bool>(Utility.FeatureSet.DynadimmerDualChannel.TimeBased);
            // InitTimeBasedValue is called right after the new flag is stored, just as
            // SetFeatureData calls it after loading.
            this.Current.InitTimeBasedValue();
        }
        else if (featureName == Utility.FeatureSet.DynadimmerDualChannel.Override)
        {
            this.Current.OverrideEnabled.Value = data.Rows[0].Field<bool>(Utility.FeatureSet.DynadimmerDualChannel.Override);
        }
    }

    /// <summary>
    /// Sorts a copy of the channel one scenes by hour and then minute, and compares it with the
    /// received order using Equals. Any mismatch sets UseInternalRange and clears the scenes. For
    /// example, times 22:00 and 01:00 sort to 01:00 and 22:00, the first pair differs, and the list
    /// is emptied. An already sorted list leaves the flag false and keeps its scenes.
    /// </summary>
    private void SetSchedule()
    {
        List<DynadimmerDualChannelScene> sorted = this.Current.Schedule.Parameters.OrderBy(x => x.Time.Value.Hour).ThenBy(x => x.Time.Value.Minute).ToList();
        List<DynadimmerDualChannelScene> original = this.Current.Schedule.Parameters.ToList();
        bool outOfOrder = false;
        for (int index = 0; index < sorted.Count; index++)
        {
            // OrderBy is a stable sort, so scenes with equal times keep their relative order and
            // do not count as out of order.
            outOfOrder |= !sorted[index].Equals(original[index]);
        }
        this.Current.UseInternalRange = outOfOrder;
        if (this.Current.UseInternalRange)
        {
            this.Current.Schedule.Parameters.Clear();
        }
    }

    /// <summary>
    /// Applies the same ordering test to channel two, but the result goes to UseExtendedRange.
    /// </summary>
    private void SetScheduleTwo()
    {
        List<DynadimmerDualChannelScene> sorted = this.Current.ScheduleTwo.Parameters.OrderBy(x => x.Time.Value.Hour).ThenBy(x => x.Time.Value.Minute).ToList();
        List<DynadimmerDualChannelScene> original = this.Current.ScheduleTwo.Parameters.ToList();
        bool outOfOrder = false;
        for (int index = 0; index < sorted.Count; index++)
        {
            outOfOrder |= !sorted[index].Equals(original[index]);
        }
        this.Current.UseExtendedRange = outOfOrder;
        if (this.Current.UseExtendedRange)
        {
            this.Current.ScheduleTwo.Parameters.Clear();
        }
    }

    /// <summary>
    /// Marks the state InProgress on every demo change, but sends a light level only when a write
    /// node of router type is set.
    /// </summary>
    void DemoPowerLevelChanged(object sender, DemoEventArgs e)
    {
        State = CommLayerInterface.ReadWriteStatus.InProgress;
        if (WriteNode != null && WriteNode.Type == FeatureInformation.RouterType)
        {
            var script = (DynadimmerDualChannelScript)Script;
            // The light level is converted to a DALI arc power value and narrowed to a byte before
            // the script call.
            script.SetLightLevel((byte)Utility.Dali.LightLevelToArcPower(e.LightLevel), WriteNode);
        }
    }

    /// <summary>
    /// Builds the channel one scene table in the model's list order, one row per scene with hour,
    /// minute, dim level and fade time. A scene at 18:30 with dim level 50 and fade time 2 becomes
    /// the row 18, 30, 50, 2. An empty schedule gives a table with columns and no rows.
    /// </summary>
    private DataTable GetChannelOneScheduleAsDataTable(DynadimmerDualChannelViewModelData model)
    {
        DataTable table = new DataTable(Utility.FeatureSet.DynadimmerDualChannel.ChannelOneScenes);
        // The column names are the FeatureInformation.Scenes names that GetChannelOneSchedule reads.
        table.Columns.Add(FeatureInformation.Scenes.Hour, typeof(Int32));
        table.Columns.Add(FeatureInformation.Scenes.Minute, typeof(Int32));
        table.Columns.Add(FeatureInformation.Scenes.DimLevel, typeof(Int32));
        table.Columns.Add(FeatureInformation.Scenes.FadeTime, typeof(Int32));
        foreach (DynadimmerDualChannelScene scene in model.Schedule.Parameters)
        {
            table.Rows.Add(scene.Time.Value.Hour
                        , scene.Time.Value.Minute
                        , scene.DimLevel.Value
                        , scene.FadeTime.Value);
        }
        return table;
    }

    /// <summary>
    /// Channel two twin of the table builder, reading ScheduleTwo.
    /// </summary>
    private DataTable GetChannelTwoScheduleAsDataTable(DynadimmerDualChannelViewModelData model)
    {
        DataTable table = new DataTable(Utility.FeatureSet.DynadimmerDualChannel.ChannelTwoScenes);
        table.Columns.Add(FeatureInformation.Scenes.Hour, typeof(Int32));
        table.Columns.Add(FeatureInformation.Scenes.Minute, typeof(Int32));
        table.Columns.Add(FeatureInformation.Scenes.DimLevel, typeof(Int32));
        table.Columns.Add(FeatureInformation.Scenes.FadeTime, typeof(Int32));
        foreach (DynadimmerDualChannelScene scene in model.ScheduleTwo.Parameters)
        {
            table.Rows.Add(scene.Time.Value.Hour
                        , scene.Time.Value.Minute
                        , scene.DimLevel.Value
                        , scene.FadeTime.Value);
        }
        return table;
    }

    /// <summary>
    /// The script scene constructor takes fade time, dim level, hour and minute in that order,
    /// which differs from the table's column order.
    /// </summary>
    private List<DynadimmerDualChannelScriptScene> GetChannelOneScheduleAsScriptScene(DynadimmerDualChannelViewModelData model)
    {
        ParameterList<DynadimmerDualChannelScene> scenes = model.Schedule.Parameters;
        List<DynadimmerDualChannelScriptScene> scripts = scenes.Select(scene => new DynadimmerDualChannelScriptScene(scene.FadeTime.Value, scene.DimLevel.Value, scene.Time.Value.Hour, scene.Time.Value.Minute)).ToList();
        return scripts;
    }

    private List<DynadimmerDualChannelScriptScene> GetChannelTwoScheduleAsScriptScene(DynadimmerDualChannelViewModelData model)
    {
        ParameterList<DynadimmerDualChannelScene> scenes = model.ScheduleTwo.Parameters;
        List<DynadimmerDualChannelScriptScene> scripts = scenes.Select(sceneTwo => new DynadimmerDualChannelScriptScene(sceneTwo.FadeTime.Value, sceneTwo.DimLevel.Value, sceneTwo.Time.Value.Hour, sceneTwo.Time.Value.Minute)).ToList();
        return scripts;
    }

    /// <summary>
    /// Clones Model's channel one container as a template, empties the clone and adds one scene per
    /// table row. Each scene is created with Model's HasExtendedFadeTime setting.
    /// </summary>
    private ContainerParameter<DynadimmerDualChannelScene> GetChannelOneSchedule(DataTable data)
    {
        DynadimmerDualChannelViewModel viewModel = (DynadimmerDualChannelViewModel)Model;
        ContainerParameter<DynadimmerDualChannelScene> schedule = (ContainerParameter<DynadimmerDualChannelScene>)viewModel.Schedule.Clone();
        schedule.Parameters.Clear();
        foreach (DataRow row in data.Rows)
        {
            DynadimmerDualChannelScene parameter = new DynadimmerDualChannelScene(viewModel.HasExtendedFadeTime);
            try
            {
                // Only the hour and minute of this DateTime carry data; the date is fixed. Both
                // casts sit inside the try, so a cell that is not an int, or an out-of-range value
                // such as hour 24, falls through to the catch.
                parameter.Time.Value = new DateTime(2000, 01, 01, (int)row[FeatureInformation.Scenes.Hour], (int)row[FeatureInformation.Scenes.Minute], 0);
            }
            catch (Exception)
            {
                // The fallback stores a time of 23:23. The DimLevel and FadeTime casts are outside
                // the try, so a bad cell there propagates as an exception.
                parameter.Time.Value = new DateTime(2000, 01, 23, 23, 23, 0);
            }
            parameter.DimLevel.Value = (int)row[FeatureInformation.Scenes.DimLevel];
            parameter.FadeTime.Value = (int)row[FeatureInformation.Scenes.FadeTime];
            schedule.Parameters.Add(parameter);
        }
        return schedule;
    }

    /// <summary>
    /// Channel two twin of the table-to-container conversion, using ScheduleTwo as its template.
    /// </summary>
    private ContainerParameter<DynadimmerDualChannelScene> GetChannelTwoSchedule(DataTable data)
    {
        DynadimmerDualChannelViewModel viewModel = (DynadimmerDualChannelViewModel)Model;
        ContainerParameter<DynadimmerDualChannelScene> schedule = (ContainerParameter<DynadimmerDualChannelScene>)viewModel.ScheduleTwo.Clone();
        schedule.Parameters.Clear();
        foreach (DataRow row in data.Rows)
        {
            DynadimmerDualChannelScene parameter = new DynadimmerDualChannelScene(viewModel.HasExtendedFadeTime);
            try
            {
                parameter.Time.Value = new DateTime(2000, 01, 01, (int)row[FeatureInformation.Scenes.Hour], (int)row[FeatureInformation.Scenes.Minute], 0);
            }
            catch (Exception)
            {
                parameter.Time.Value = new DateTime(2000, 01, 23, 23, 23, 0);
            }
            parameter.DimLevel.Value = (int)row[FeatureInformation.Scenes.DimLevel];
            parameter.FadeTime.Value = (int)row[FeatureInformation.Scenes.FadeTime];
            schedule.Parameters.Add(parameter);
        }
        return schedule;
    }

    /// <summary>
    /// ANDs together the per-row boolean in a column whose name comes from a string resource. It
    /// returns true for a table with no rows and false if any row holds false.
    /// </summary>
    private bool AreAllRowsValid(DataTable table)
    {
        bool valid = true;
        foreach (DataRow row in table.Rows)
        {
            valid &= (bool)row[StringResources.GetString(28411)];
        }
        return valid;
    }
}
