using System.Collections.Generic;
using System.Data;
using System.Linq;
using FeatureActiLume.Scripts;
using FeatureActiLume.ViewModel;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

/// <summary>
/// Represents an handler for an ActiLume wired mode data.
/// </summary>
internal class WiredModeDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    #region Private attributes

    /// <summary>
    /// The default value for the prolong time is considered infinite, when the value is set to 255.
    /// </summary>
    private const int PROLONG_TIME_INFINITE_VALUE = 255;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the WiredModeDataHandler class.
    /// </summary>
    /// <param name="viewModel">The view model to handle.</param>
    public WiredModeDataHandler(ActiLumeWiredModeViewModel viewModel)
        : base(viewModel, FeatureSet.ActiLumeWiredMode)
    {
    }

    #endregion

    #region Attributes

    /// <summary>
    /// Gets a reference to the model of type ActiLumeWiredModeViewModelData.
    /// </summary>
    private ActiLumeWiredModeViewModelData DataModel => (ActiLumeWiredModeViewModelData)this.Model;

    /// <summary>
    /// Gets a reference to the temp model of type ActiLumeWiredModeViewModelData.
    /// </summary>
    private ActiLumeWiredModeViewModelData DataTempModel => (ActiLumeWiredModeViewModelData)this.TempModel;
    #endregion

    #region Methods

    #region IFileDataHandler

    /// <inheritdoc/>
    public bool IsDataValidForSaving() => this.Model.IsValid;

    /// <inheritdoc/>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        var model = (ActiLumeWiredModeViewModel)this.Model;

        var generalData = this.GenerateWiredModeGeneralDataTable();
        var groupData = this.GenerateGroupValueDataTable();
        var groupBasedLinkingData = this.GenerateDataTable(model.GroupBasedLinkingValues);

        var featureData = new FeatureData(this.FeatureId, this.Model.FeatureIdExtension, this.Model.FeatureVersion);

        // Invalid data is reported, and a FeatureData with no items is returned. The tables built
        // above are then discarded.
        if (!this.Model.IsValid)
        {
            this.InvokeErrorMessage(StringTable.Get(4440), null);
            return featureData;
        }

        FeatureItemData generalValues = new FeatureItemData();
        FeatureItemData groupValues = new FeatureItemData();
        FeatureItemData groupBasedLinking = new FeatureItemData();
        FeatureItemData modeBasedLinking = new FeatureItemData();

        generalValues.ItemName = FeatureSet.ActiLumeWiredMode.GeneralValues;
        generalValues.FeatureData = generalData;

        groupValues.ItemName = FeatureSet.ActiLumeWiredMode.GroupValues;
        groupValues.FeatureData = groupData;

        groupBasedLinking.ItemName = FeatureSet.ActiLumeWiredMode.GroupBasedLinking;
        groupBasedLinking.FeatureData = groupBasedLinkingData;

        featureData.ItemData.Add(generalValues.ItemName, generalValues);
        featureData.ItemData.Add(groupValues.ItemName, groupValues);
        featureData.ItemData.Add(groupBasedLinking.ItemName, groupBasedLinking);

        // The mode-based linking table is stored only with full functionality. This matches the
        // condition SetFeatureData uses when loading it.
        if (model.FullFunctionality)
        {
            DataTable modeBasedLinkingData = this.GenerateDataTable(model.ModeBasedLinkingValues);

            modeBasedLinking.ItemName = FeatureSet.ActiLumeWiredMode.ModeBasedLinking;
            modeBasedLinking.FeatureData = modeBasedLinkingData;

            featureData.ItemData.Add(modeBasedLinking.ItemName, modeBasedLinking);
        }

        return featureData;
    }

    /// <inheritdoc/>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled = true, bool allowLoadingConfiguration = true)
    {
        // General and group values are required. Linking items are optional and are skipped if
        // missing.
        if (!data.ItemData.ContainsKey(FeatureSet.ActiLumeWiredMode.GeneralValues) || !data.ItemData.ContainsKey(FeatureSet.ActiLumeWiredMode.GroupValues))
        {
            string errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId);
            string details = null;

            this.InvokeErrorMessage(errorMessage, details);

            return null;
        }

        // The data is loaded into a clone, so a failure part-way through does not change the live
        // model. The caller receives the validated clone.
        var model = (ActiLumeWiredModeViewModelData)this.Model.Clone();

        var generalValues = data.ItemData[FeatureSet.ActiLumeWiredMode.GeneralValues];
        this.GenerateDataFromDataTable(generalValues.FeatureData, model);

        var groupValues = data.ItemData[FeatureSet.ActiLumeWiredMode.GroupValues];
        this.GenerateGroupValueDataFromDataTable(groupValues.FeatureData, model);

        if (data.ItemData.ContainsKey(FeatureSet.ActiLumeWiredMode.GroupBasedLinking))
        {
            // Group-based linking in the file is ignored when the current model does not support
            // it. The check is made on the live model, not on the clone being filled.
            if (DataModel.HasGroupBasedLinking)
            {
                var groupBasedLinking = data.ItemData[FeatureSet.ActiLumeWiredMode.GroupBasedLinking];
                this.GenerateGroupBasedLinkingValuesDataFromDataTable(groupBasedLinking.FeatureData, model);
            }
        }

        // Mode-based linking is loaded only when the clone has full functionality and the live
        // model supports it. A file without that item leaves the cloned values unchanged.
        if (model.FullFunctionality && this.DataModel.HasModeBasedLinking)
        {
            if (data.ItemData.ContainsKey(FeatureSet.ActiLumeWiredMode.ModeBasedLinking))
            {
                var modeBasedLinking = data.ItemData[FeatureSet.ActiLumeWiredMode.ModeBasedLinking];
                this.GenerateModeBasedLinkingValuesDataFromDataTable(modeBasedLinking.FeatureData, model);
            }
        }

        // Validation runs after all items are applied, so the result can be checked as a whole by
        // the caller.
        model.Validate();
        return model;
    }
    #endregion

    #region IScriptDataHandler

    /// <inheritdoc/>
    public override void ResetConfiguration()
    {
        ActiLumeWiredModeFeature modeScript = (ActiLumeWiredModeFeature)this.Script;
        this.ExecuteReadWriteFunction(() => modeScript.QueueGeneralModeCommand(this.DataModel.Mode, this.WriteNode), FeatureSet.ActiLumeWiredMode.GeneralValues);
        this.ExecuteReadWriteFunction(() => modeScript.QueueChannelModeCommand(this.DataModel.Mode, this.WriteNode), FeatureSet.ActiLumeWiredMode.GroupValues);

        // Linking commands are queued only for the parts the model supports. The same conditions
        // are used by read and write.
        if (DataModel.HasGroupBasedLinking)
        {
            this.ExecuteReadWriteFunction(() => modeScript.QueueGroupLinkingCommand(this.DataModel.Mode, this.WriteNode), FeatureSet.ActiLumeWiredMode.GroupBasedLinking);
        }

        // Mode-based linking also requires full functionality, as in ReadConfiguration and
        // WriteConfiguration.
        if (this.DataModel.FullFunctionality && this.DataModel.HasModeBasedLinking)
        {
            this.ExecuteReadWriteFunction(() => modeScript.QueueModeLinkingCommand(this.DataModel.Mode, this.WriteNode), FeatureSet.ActiLumeWiredMode.ModeBasedLinking);
        }
    }

    /// <inheritdoc/>
    public override void ReadConfiguration()
    {
        ActiLumeWiredModeFeature modeScript = (ActiLumeWiredModeFeature)this.Script;

        this.ExecuteReadWriteFunction(() => modeScript.RefreshModeSettings(this.DataModel.Mode, this.ReadNode), FeatureSet.ActiLumeWiredMode.GeneralValues);

        // With group 5 the group settings are read for 5 groups, otherwise for 4. The same count
        // is used when writing.
        var numberOfGroups = this.GetNumberOfGroups(this.DataModel);
        this.ExecuteReadWriteFunction(() => modeScript.RefreshChannelSettings(this.DataModel.Mode, numberOfGroups, this.ReadNode), FeatureSet.ActiLumeWiredMode.GroupValues);

        if (DataModel.HasGroupBasedLinking)
        {
            this.ExecuteReadWriteFunction(() => modeScript.RefreshGroupLinking(this.DataModel.Mode, this.ReadNode), FeatureSet.ActiLumeWiredMode.GroupBasedLinking);
        }

        if (this.DataModel.FullFunctionality && this.DataModel.HasModeBasedLinking)
        {
            this.ExecuteReadWriteFunction(() => modeScript.RefreshModeLinking(this.DataModel.Mode, this.ReadNode), FeatureSet.ActiLumeWiredMode.ModeBasedLinking);
        }
    }

    /// <inheritdoc/>
    public override void WriteConfiguration()
    {
        ActiLumeWiredModeFeature modeScript = (ActiLumeWiredModeFeature)this.Script;

        this.ExecuteReadWriteFunction(() => modeScript.SaveGeneralModeSettings(this.GenerateWiredModeGeneralData(), this.DataModel.Mode, this.WriteNode), FeatureSet.ActiLumeWiredMode.GeneralValues);

        // The count passed here must agree with the group list produced by
        // GenerateWiredModeGroupData, which holds one entry per model group.
        var numberOfGroups = this.GetNumberOfGroups(this.DataModel);
        this.ExecuteReadWriteFunction(() => modeScript.SaveChannelModeSettings(this.GenerateWiredModeGroupData(), this.DataModel.Mode, numberOfGroups, this.WriteNode), FeatureSet.ActiLumeWiredMode.GroupValues);

        if (DataModel.HasGroupBasedLinking)
        {
            this.ExecuteReadWriteFunction(() => modeScript.SaveGroupLinking(this.GetLinkedGroups(this.DataModel.GroupBasedLinkingValues), this.DataModel.Mode, this.WriteNode), FeatureSet.ActiLumeWiredMode.GroupBasedLinking);
        }

        if (this.DataModel.FullFunctionality && this.DataModel.HasModeBasedLinking)
        {
            this.ExecuteReadWriteFunction(() => modeScript.SaveModeLinking(this.GetLinkedGroups(this.DataModel.ModeBasedLinkingValues), this.DataModel.Mode, this.WriteNode), FeatureSet.ActiLumeWiredMode.ModeBasedLinking);
        }
    }

    /// <inheritdoc/>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // The name decides which part of the temporary model is filled. Unknown names are ignored.
        var featureData = this.Script.GetData(featureName);
        if (featureName == FeatureSet.ActiLumeWiredMode.GeneralValues)
        {
            // Device replies update the temporary model, not the displayed model.
            this.GenerateDataFromDataTable(featureData, this.DataTempModel);
        }
        else if (featureName == FeatureSet.ActiLumeWiredMode.GroupValues)
        {
            this.GenerateGroupValueDataFromDataTable(featureData, this.DataTempModel);
        }
        else if (featureName == FeatureSet.ActiLumeWiredMode.GroupBasedLinking)
        {
            this.GenerateGroupBasedLinkingValuesDataFromDataTable(featureData, this.DataTempModel);
        }
        else if (featureName == FeatureSet.ActiLumeWiredMode.ModeBasedLinking)
        {
            this.GenerateModeBasedLinkingValuesDataFromDataTable(featureData, this.DataTempModel);
        }
    }
    #endregion

    #region DataTable generation methods
    /// <summary>
    /// Defines the sequence for writing the ActiLume Wired Mode data based on the viewmodel.
    /// </summary>
    /// <returns>The instance of <see cref="ActiLumeWiredModeGeneralData"/> containing the data to be written for the ActiLume Wired Mode.</returns>
    private ActiLumeWiredModeGeneralData GenerateWiredModeGeneralData()
    {
        var generalSettings = new ActiLumeWiredModeGeneralData();

        generalSettings.HoldTimer = this.DataModel.HoldTimer.Value;
        // An infinite prolong time is sent as 255 instead of the timer value. This matches the
        // encoding used for the data table and decoded when loading.
        generalSettings.ProlongTimer = this.DataModel.ProlongTimeInfinite.Value ? PROLONG_TIME_INFINITE_VALUE : this.DataModel.ProlongTimer.Value;
        generalSettings.SmartTimer = this.DataModel.SmartTimer.Value;
        generalSettings.LightStatus = this.DataModel.LightStatus.Value;
        generalSettings.BackgroundLevel = this.DataModel.BackgroundLevel.Value;
        generalSettings.DwellTime = this.DataModel.DwellTime.Value;
        generalSettings.CalibratedSetpoint = this.DataModel.CalibratedSetpoint.Value;
        generalSettings.DaylightRegulationCutoff = this.DataModel.DaylightRegulationCutoff.Value;

        // Grace and retention values are sent only with full functionality. Otherwise these fields
        // keep their defaults in the general data object.
        if (this.DataModel.FullFunctionality)
        {
            generalSettings.GraceTimer = this.DataModel.GraceTimer.Value;
            generalSettings.GraceFading = this.DataModel.GraceFading.Value;
            generalSettings.RetentionTime = this.DataModel.RetentionTime.Value;
        }

        return generalSettings;
    }

    /// <summary>
    /// Generates a DataTable to contain wired mode general settings; the grace and retention columns are only included with full functionality.
    /// </summary>
    /// <returns>A DataTable defining wired mode general settings</returns>
    private DataTable GenerateWiredModeGeneralDataTable()
    {
        var generalData = new DataTable(FeatureSet.ActiLumeWiredMode.GeneralValues);

        generalData.Columns.Add(FeatureSet.ActiLumeWiredMode.HoldTimer, typeof(int));
        generalData.Columns.Add(FeatureSet.ActiLumeWiredMode.ProlongTimer, typeof(int));
        generalData.Columns.Add(FeatureSet.ActiLumeWiredMode.SmartTimer, typeof(int));
        generalData.Columns.Add(FeatureSet.ActiLumeWiredMode.LightStatusOnPowerUp, typeof(int));
        generalData.Columns.Add(FeatureSet.ActiLumeWiredMode.BackgroundLevel, typeof(int));
        generalData.Columns.Add(FeatureSet.ActiLumeWiredMode.DwellTime, typeof(int));
        generalData.Columns.Add(FeatureSet.ActiLumeWiredMode.CalibratedSetpoint, typeof(int));
        // This column is byte, unlike the others. Loading reads it with Field<byte>, so both sides
        // must keep the same type.
        generalData.Columns.Add(FeatureSet.ActiLumeWiredMode.DaylightRegulationCutoff, typeof(byte));

        // The column count must match the value count passed to Rows.Add. The three extra columns
        // and their three values are therefore added together, only with full functionality.
        if (this.DataModel.FullFunctionality)
        {
            generalData.Columns.Add(FeatureSet.ActiLumeWiredMode.GraceTimer, typeof(int));
            generalData.Columns.Add(FeatureSet.ActiLumeWiredMode.GraceFading, typeof(bool));
            generalData.Columns.Add(FeatureSet.ActiLumeWiredMode.RetentionTime, typeof(int));

            generalData.Rows.Add(
                this.DataModel.HoldTimer.Value,
                this.DataModel.ProlongTimeInfinite.Value ? PROLONG_TIME_INFINITE_VALUE : this.DataModel.ProlongTimer.Value,
                this.DataModel.SmartTimer.Value,
                this.DataModel.LightStatus.Value,
                this.DataModel.BackgroundLevel.Value,
                this.DataModel.DwellTime.Value,
                this.DataModel.CalibratedSetpoint.Value,
                this.DataModel.DaylightRegulationCutoff.Value,
                this.DataModel.GraceTimer.Value,
                this.DataModel.GraceFading.Value,
                this.DataModel.RetentionTime.Value);
        }
        else
        {
            generalData.Rows.Add(
                this.DataModel.HoldTimer.Value,
                this.DataModel.ProlongTimeInfinite.Value ? PROLONG_TIME_INFINITE_VALUE : this.DataModel.ProlongTimer.Value,
                this.DataModel.SmartTimer.Value,
                this.DataModel.LightStatus.Value,
                this.DataModel.BackgroundLevel.Value,
                this.DataModel.DwellTime.Value,
                this.DataModel.CalibratedSetpoint.Value,
                this.DataModel.DaylightRegulationCutoff.Value);
        }

        return generalData;
    }

    /// <summary>
    /// Defines the sequence for writing the ActiLume Wired Mode Group data based on the viewmodel.
    /// </summary>
    /// <returns>The list containing the data to be written for the ActiLume Wired Mode Group.</returns>
    private List<FeatureActiLume.Scripts.ActiLumeWiredModeGroupData> GenerateWiredModeGroupData()
    {
        List<FeatureActiLume.Scripts.ActiLumeWiredModeGroupData> groupData = new List<FeatureActiLume.Scripts.ActiLumeWiredModeGroupData>();
        // One entry is produced per model group, in model order.
        foreach (var group in this.DataModel.GroupData.Parameters)
        {
            var data = new FeatureActiLume.Scripts.ActiLumeWiredModeGroupData();
            data.OccupancyMode = group.OccupancyMode.Value;
            data.DaylightOverride = group.DaylightOverride.Value;
            data.DaylightSwitching = group.DaylightSwitching.Value;
            data.DaylightRegulation = group.DaylightRegulation.Value;
            data.DaylightOffset = group.DaylightOffset.Value;
            data.SwitchOnLevel = group.SwitchOnLevel.Value;

            groupData.Add(data);
        }

        return groupData;
    }

    /// <summary>
    /// Generates a DataTable to contain wired mode group settings including all columns.
    /// </summary>
    /// <returns>A DataTable defining wired mode group settings including all columns</returns>
    private DataTable GenerateGroupValueDataTable()
    {
        var groupData = new DataTable();

        // The column order here decides the positional order of the Rows.Add values below. Loading
        // reads the values by column name, so the order only matters within this method.
        groupData.Columns.Add(FeatureSet.ActiLumeWiredMode.GroupOccupancyMode, typeof(int));
        groupData.Columns.Add(FeatureSet.ActiLumeWiredMode.GroupDaylightOverride, typeof(bool));
        groupData.Columns.Add(FeatureSet.ActiLumeWiredMode.GroupDaylightSwitching, typeof(bool));
        groupData.Columns.Add(FeatureSet.ActiLumeWiredMode.GroupDaylightRegulation, typeof(bool));
        groupData.Columns.Add(FeatureSet.ActiLumeWiredMode.GroupDaylightOffset, typeof(int));
        groupData.Columns.Add(FeatureSet.ActiLumeWiredMode.GroupLocalOccupancySwitchOnLevel, typeof(int));

        foreach (var group in this.DataModel.GroupData.Parameters)
        {
            groupData.Rows.Add(
                group.OccupancyMode.Value,
                group.DaylightOverride.Value,
                group.DaylightSwitching.Value,
                group.DaylightRegulation.Value,
                group.DaylightOffset.Value,
                group.SwitchOnLevel.Value);
        }

        return groupData;
    }
    #endregion

    #region DataFromTable generation methods
    /// <summary>
    /// Generate the the ActiLume Wired Mode data based on the received feature data.
    /// </summary>
    /// <param name="generalData">The datatable containing the ActiLume Wired Mode data.</param>
    /// <param name="model">The view model for the Wired Mode, which will be updated based on the received data.</param>
    private void GenerateDataFromDataTable(DataTable generalData, ActiLumeWiredModeViewModelData model)
    {
        // Only the first row is read. An empty table throws here, because Rows[0] does not exist.
        const int zero = 0;
        model.HoldTimer.Value = generalData.Rows[zero].Field<int>(FeatureSet.ActiLumeWiredMode.HoldTimer);
        var prolongTimerValue = generalData.Rows[zero].Field<int>(FeatureSet.ActiLumeWiredMode.ProlongTimer);

        // The stored value 255 stands for an infinite prolong time. The timer itself is reset to 0
        // and only the flag carries the meaning, so saving again writes 255 back. For example, 255
        // read gives ProlongTimer = 0 and ProlongTimeInfinite = true, while 30 read gives
        // ProlongTimer = 30 and ProlongTimeInfinite = false.
        if (prolongTimerValue == PROLONG_TIME_INFINITE_VALUE)
        {
            model.ProlongTimer.Value = zero;
            model.ProlongTimeInfinite.Value = true;
        }
        else
        {
            model.ProlongTimer.Value = prolongTimerValue;
            model.ProlongTimeInfinite.Value = false;
        }

        model.SmartTimer.Value = generalData.Rows[zero].Field<int>(FeatureSet.ActiLumeWiredMode.SmartTimer);
        model.LightStatus.Value = generalData.Rows[zero].Field<int>(FeatureSet.ActiLumeWiredMode.LightStatusOnPowerUp);
        model.BackgroundLevel.Value = generalData.Rows[zero].Field<int>(FeatureSet.ActiLumeWiredMode.BackgroundLevel);
        model.DwellTime.Value = generalData.Rows[zero].Field<int>(FeatureSet.ActiLumeWiredMode.DwellTime);
        model.CalibratedSetpoint.Value = generalData.Rows[zero].Field<int>(FeatureSet.ActiLumeWiredMode.CalibratedSetpoint);
        model.DaylightRegulationCutoff.Value = generalData.Rows[zero].Field<byte>(FeatureSet.ActiLumeWiredMode.DaylightRegulationCutoff);
        if (model.FullFunctionality)
        {
            // When the table has no grace timer column under the ActiLumeMode name, the device
            // default for the current mode is used, so files saved without full functionality
            // still load with defined grace and retention values.
            model.GraceTimer.Value = generalData.Columns.Contains(FeatureSet.ActiLumeMode.GraceTimer) ? generalData.Rows[zero].Field<int>(FeatureSet.ActiLumeMode.GraceTimer) : model.DeviceRealDefaults.GetGraceTimer(model.Mode);
            model.GraceFading.Value = generalData.Columns.Contains(FeatureSet.ActiLumeMode.GraceFading) ? generalData.Rows[zero].Field<bool>(FeatureSet.ActiLumeMode.GraceFading) : model.DeviceRealDefaults.GetGraceFading(model.Mode);
            model.RetentionTime.Value = generalData.Columns.Contains(FeatureSet.ActiLumeMode.RetentionTime) ? generalData.Rows[zero].Field<int>(FeatureSet.ActiLumeMode.RetentionTime) : model.DeviceRealDefaults.GetRetentionTime(model.Mode);

            // Columns under the wired-mode names are applied after the ActiLumeMode lookups above,
            // so when both are present the wired-mode value wins. Keep this order if the lookups
            // are reordered.
            if (generalData.Columns.Contains(FeatureSet.ActiLumeWiredMode.GraceTimer))
            {
                model.GraceTimer.Value = generalData.Rows[zero].Field<int>(FeatureSet.ActiLumeWiredMode.GraceTimer);
            }

            if (generalData.Columns.Contains(FeatureSet.ActiLumeWiredMode.GraceFading))
            {
                model.GraceFading.Value = generalData.Rows[zero].Field<bool>(FeatureSet.ActiLumeWiredMode.GraceFading);
            }

            if (generalData.Columns.Contains(FeatureSet.ActiLumeWiredMode.RetentionTime))
            {
                model.RetentionTime.Value = generalData.Rows[zero].Field<int>(FeatureSet.ActiLumeWiredMode.RetentionTime);
            }
        }
    }

    /// <summary>
    /// Generate the the ActiLume Wired Mode group data based on the received feature data.
    /// </summary>
    /// <param name="groupData">The datatable containing the ActiLume Wired Mode group data.</param>
    /// <param name="model">The view model for the Wired Mode, which will be updated based on the received data.</param>
    private void GenerateGroupValueDataFromDataTable(DataTable groupData, ActiLumeWiredModeViewModelData model)
    {
        // Rows are matched to groups by position. The table must not have more rows than the model
        // has groups, or indexing Parameters throws. With fewer rows, the remaining groups keep
        // their current values.
        for (int index = 0; index < groupData.Rows.Count; index++)
        {
            model.GroupData.Parameters[index].OccupancyMode.Value = groupData.Rows[index].Field<int>(FeatureSet.ActiLumeWiredMode.GroupOccupancyMode);
            model.GroupData.Parameters[index].DaylightOffset.Value = groupData.Rows[index].Field<int>(FeatureSet.ActiLumeWiredMode.GroupDaylightOffset);
            model.GroupData.Parameters[index].SwitchOnLevel.Value = groupData.Rows[index].Field<int>(FeatureSet.ActiLumeWiredMode.GroupLocalOccupancySwitchOnLevel);
            model.GroupData.Parameters[index].DaylightSwitching.Value = groupData.Rows[index].Field<bool>(FeatureSet.ActiLumeWiredMode.GroupDaylightSwitching);
            model.GroupData.Parameters[index].DaylightOverride.Value = groupData.Rows[index].Field<bool>(FeatureSet.ActiLumeWiredMode.GroupDaylightOverride);
            model.GroupData.Parameters[index].DaylightRegulation.Value = groupData.Rows[index].Field<bool>(FeatureSet.ActiLumeWiredMode.GroupDaylightRegulation);
        }
    }

    /// <summary>
    /// Generate the the ActiLume Wired Mode group based linking data based on the model data.
    /// </summary>
    /// <param name="linkValues">The datatable containing the ActiLume Wired Mode group based linking data.</param>
    /// <param name="model">The view model for the Wired Mode, which will be updated based on the received data.</param>
    private void GenerateGroupBasedLinkingValuesDataFromDataTable(DataTable linkValues, ActiLumeWiredModeViewModelData model)
    {
        int counter = 0;
        // Each row's first column is copied into the linking parameter at the same position. Extra
        // rows beyond the parameter count throw, missing rows leave later values unchanged. The
        // cast to int requires the column to hold int values, which GenerateDataTable ensures.
        foreach (DataRow row in linkValues.Rows)
        {
            model.GroupBasedLinkingValues.Parameters[counter].Value = (int)row[0];
            counter++;
        }
    }

    /// <summary>
    /// Generate the the ActiLume Wired Mode mode based linking data based on the received feature data.
    /// </summary>
    /// <param name="linkValues">The datatable containing the ActiLume Wired Mode mode based linking data.</param>
    /// <param name="model">The view model for the Wired Mode, which will be updated based on the received data.</param>
    private void GenerateModeBasedLinkingValuesDataFromDataTable(DataTable linkValues, ActiLumeWiredModeViewModelData model)
    {
        int counter = 0;
        foreach (DataRow row in linkValues.Rows)
        {
            model.ModeBasedLinkingValues.Parameters[counter].Value = (int)row[0];
            counter++;
        }
    }
    #endregion

    /// <summary>
    /// Generate a datatable based on a value from a container parameter.
    /// </summary>
    /// <param name="linkValues">The value from the container parameter which will be converted to a datatable.</param>
    /// <returns>A datatable for the value from the container.</returns>
    private DataTable GenerateDataTable(ContainerParameter<Parameter<int>> linkValues)
    {
        var data = new DataTable();
        // One int column holds one link value per row. The loaders read it by position, not by
        // name.
        data.Columns.Add(StringTable.Get(4454), typeof(int));

        foreach (var value in linkValues.Parameters)
        {
            data.Rows.Add(value.Value);
        }

        return data;
    }

    /// <summary>
    /// Generate a list of int for the value of a container parameter.
    /// </summary>
    /// <param name="linkValues">The value from the container parameter which will be converted to a list of int.</param>
    /// <returns>A list of int for the model container.</returns>
    private List<int> GetLinkedGroups(ContainerParameter<Parameter<int>> linkValues)
    {
        // The list keeps the order of the parameters, which is the order used when the values are
        // written to the device.
        return linkValues.Parameters.Select(value => value.Value).ToList();
    }

    /// <summary>
    /// Gets the number of groups to be written based on the Mode and whether it has group 5.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    /// <returns>The number of groups based on the mode.</returns>
    private int GetNumberOfGroups(ActiLumeWiredModeViewModelData viewModel)
    {
        // Without group 5, 4 groups are used. With group 5, 5 groups are used.
        return viewModel.HasGroup5 ? 5 : 4;
    }
    #endregion
}
