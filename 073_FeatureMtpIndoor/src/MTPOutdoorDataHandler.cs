/*
 * Moves MTP outdoor feature settings between the view model, portable FeatureData tables and the
 * device script. GetFeatureData packs three single-row DataTables: the enabled flag, the dim
 * schedule and the selected resistance, each keyed by a FeatureSet.MtpOutdoor name. SetFeatureData
 * reads the same three tables back into a cloned model. The read and write overrides queue script
 * operations through ExecuteReadWriteFunction, and HandleFeatureDataReceived writes the device
 * replies into TempModel rather than Model.
 */
using System.Data;

using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureData = FeatureGenerics.DataHandler.FeatureData;
using FeatureGenerics.ViewModel;

using FeatureMtpIndoor;
using FeatureMtpIndoor.Outdoor;

using Utility;


internal class MtpOutdoorDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    #region Properties

    /// <summary>
    /// Typed view of the base Model; the cast throws InvalidCastException if Model is not an
    /// MTPOutdoorViewModelData.
    /// </summary>
    private MTPOutdoorViewModelData Data
    {
        get { return (MTPOutdoorViewModelData)Model; }
    }
    /// <summary>
    /// Typed view of TempModel, which HandleFeatureDataReceived fills with values read from the
    /// device.
    /// </summary>
    private MTPOutdoorViewModelData TempData
    {
        get { return (MTPOutdoorViewModelData)TempModel; }
    }

    #endregion

    #region Construction

    public MtpOutdoorDataHandler(MTPOutdoorViewModel model)
		: base(model, FeatureSet.MtpOutdoor)
    {
    }

    #endregion

    #region Methods

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Created before validation, so callers get a FeatureData carrying the id, extension and
        // version even when it holds no items.
        FeatureData result = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // Invalid data raises an error message and returns the empty result instead of throwing.
        if (!Data.IsValid)
        {
            string message = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            string detail = null;
            InvokeErrorMessage(message, detail);
            return result;
        }

        // With allowSaving false, the result carries only the identifying header and no item
        // tables.
        if (allowSaving)
        {
            // Save current model data.

            var featureEnabled = new FeatureItemData();
            featureEnabled.ItemName = FeatureSet.MtpOutdoor.Enabled;
            featureEnabled.FeatureData = BuildEnabledTable();

            var configuration = new FeatureItemData();
            configuration.ItemName = FeatureSet.MtpOutdoor.Values;
            configuration.FeatureData = HandlerPerformGetSchedule();

            var selectedResistance = new FeatureItemData();
            selectedResistance.ItemName = FeatureSet.MtpOutdoor.SelectedResistance;
            selectedResistance.FeatureData = BuildSelectedResistanceTable();

            // Add feature data to result.

            result.ItemData.Add(featureEnabled.ItemName, featureEnabled);
            result.ItemData.Add(configuration.ItemName, configuration);
            result.ItemData.Add(selectedResistance.ItemName, selectedResistance);
        }

        return result;
    }

    /// <summary>
    /// All three items must be present even when neither load flag is set; a missing one gives an
    /// error message and a null return, never a partly filled model.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Validate presence of mandatory data.

        if (!data.ItemData.ContainsKey(FeatureSet.MtpOutdoor.Values) ||
            !data.ItemData.ContainsKey(FeatureSet.MtpOutdoor.Enabled) ||
            !data.ItemData.ContainsKey(FeatureSet.MtpOutdoor.SelectedResistance))
        {
            string message = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            string detail = null;
            InvokeErrorMessage(message, detail);
            return null;
        }

        // Create a new view model.

        var result = (MTPOutdoorViewModelData)Model.Clone();

        // Loaded values go into a clone of Model, so the current model is left as it was.
        if (allowLoadingEnabled)
        {
            var featureEnabled = data.ItemData[FeatureSet.MtpOutdoor.Enabled];

            // Only row 0 is read, and the unboxing cast needs a bool cell, so an empty table or
            // another column type throws here.
            result.FeatureEnabled = (bool)featureEnabled.FeatureData.Rows[0][FeatureSet.MtpOutdoor.Enabled];
        }

        // Set the feature values.

        if (allowLoadingConfiguration)
        {
            var schedule = data.ItemData[FeatureSet.MtpOutdoor.Values];

            // These column names are the FeatureSet names written by HandlerPerformGetSchedule,
            // not the MTPDefaults device column names used in HandleFeatureDataReceived.
            result.Schedule.DimLevel.Value = (int)schedule.FeatureData.Rows[0][FeatureSet.MtpOutdoor.DimLevel];
            result.Schedule.TempStartDim.Value = (int)schedule.FeatureData.Rows[0][FeatureSet.MtpOutdoor.TempStartDim];
            result.Schedule.TempStopDim.Value = (int)schedule.FeatureData.Rows[0][FeatureSet.MtpOutdoor.TempStopDim];
        }


        // The resistance shares the allowLoadingConfiguration flag with the schedule, so the two
        // load together.
        if (allowLoadingConfiguration)
        {
            var selectedResistance = data.ItemData[FeatureSet.MtpOutdoor.SelectedResistance];

            result.SelectedResistance.Value = (int)selectedResistance.FeatureData.Rows[0][FeatureSet.MtpOutdoor.SelectedResistance];

            // InitSelectedResistance runs after Value is set, so it works from the loaded
            // resistance; the device read path keeps the same order.
            result.InitSelectedResistance();
        }


        result.Validate();

        return result;
    }

    #endregion

    #region Read methods

    public override void ReadEnabled()
    {
        ExecuteReadWriteFunction(ReadEnabledInDevice, FeatureSet.MtpOutdoor.Enabled);
    }

    public override void ReadConfiguration()
    {
        var mtpScript = (MtpOutdoorScript)Script;
        // The values and the resistance are queued as two operations, each tagged with the feature
        // name that HandleFeatureDataReceived later dispatches on.
        ExecuteReadWriteFunction(() => { mtpScript.QueueValuesUpdate(this.ReadNode); }, FeatureSet.MtpOutdoor.Values);
        ExecuteReadWriteFunction(() => { mtpScript.QueueHasMtpExtendUpdate(this.Data.HasMTPExtend, this.ReadNode); }, FeatureSet.MtpOutdoor.SelectedResistance);
    }

    private void ReadEnabledInDevice()
    {
        ((MtpOutdoorScript)Script).QueueEnabledUpdate(ReadNode);
    }

    #endregion

    #region Write methods

    public override void WriteEnabled()
    {
        var script = (MtpOutdoorScript)Script;
        // The lambda reads Model.FeatureEnabled when it runs, not when WriteEnabled is called.
        ExecuteReadWriteFunction(() => { script.QueueEnabledChange(this.Model.FeatureEnabled, this.WriteNode); }, FeatureSet.MtpOutdoor.Enabled);
    }

    public override void WriteConfiguration()
    {
        // The schedule values are copied into locals at this call. The resistance lambda below
        // reads Data.SelectedResistance and HasMTPExtend only when it is invoked.
        int highTempPerc = this.Data.Schedule.DimLevel.Value;
        int dimStart = this.Data.Schedule.TempStartDim.Value;
        int dimStop = this.Data.Schedule.TempStopDim.Value;
        var script = (MtpOutdoorScript)Script;
        ExecuteReadWriteFunction(() => { script.QueueHighTempUpdate(highTempPerc, dimStart, dimStop, this.WriteNode); }, FeatureSet.MtpOutdoor.Values);
        ExecuteReadWriteFunction(() => { script.QueueSelectedResistanceUpdate(this.Data.SelectedResistance.Value, this.Data.HasMTPExtend, this.WriteNode); }, FeatureSet.MtpOutdoor.SelectedResistance);
    }

    #endregion

    #region Utility methods

    public override void HandleFeatureDataReceived(string featureName)
    {
        // The feature name decides which part of TempData is updated; a name that matches none of
        // the three items is ignored.
        if (featureName == FeatureSet.MtpOutdoor.Values)
        {
            var values = Script.GetData(featureName);

            int recordIndex = 0;
            // Replies use the MTPDefaults column names: maximum power maps to DimLevel, and the
            // start and stop reduction temperatures map to TempStartDim and TempStopDim. Only row
            // 0 is read.
            this.TempData.Schedule.DimLevel.Value = (int)values.Rows[recordIndex][MTPDefaults.DataTable.MaximumPower];
            this.TempData.Schedule.TempStartDim.Value = (int)values.Rows[recordIndex][MTPDefaults.DataTable.TemperatureStartReductionPower];
            this.TempData.Schedule.TempStopDim.Value = (int)values.Rows[recordIndex][MTPDefaults.DataTable.TemperatureStopReductionPower];
        }
        else if (featureName == FeatureSet.MtpOutdoor.Enabled)
        {
            var isEnabled = (bool)Script.GetData(featureName).Rows[0][FeatureSet.MtpOutdoor.Enabled];
            this.TempData.FeatureEnabled = isEnabled;
        }
        else if (featureName == FeatureSet.MtpOutdoor.SelectedResistance)
        {
            var currentResistance = (int)Script.GetData(featureName).Rows[0][FeatureSet.MtpOutdoor.SelectedResistance];
            this.TempData.SelectedResistance.Value = currentResistance;
            this.TempData.InitSelectedResistance();
        }
    }

    /// <summary>
    /// Builds a one-column, one-row int table; a selected resistance of 3 gives a single row
    /// holding 3 under the SelectedResistance column.
    /// </summary>
    public DataTable BuildSelectedResistanceTable()
    {
        int selectedResistance;

        var result = new DataTable();
        result.Columns.Add(FeatureSet.MtpOutdoor.SelectedResistance, typeof(int));
        selectedResistance = ((MTPOutdoorViewModel)Model).SelectedResistance.Value;
        result.Rows.Add(selectedResistance);

        return result;
    }

    /// <summary>
    /// Builds a one-column, one-row bool table that SetFeatureData reads back from Rows[0].
    /// </summary>
    public DataTable BuildEnabledTable()
    {
        var result = new DataTable();
        result.Columns.Add(FeatureSet.MtpOutdoor.Enabled, typeof(bool));
        result.Rows.Add(Model.FeatureEnabled);

        return result;
    }

    /// <summary>
    /// Builds the Values item: three int columns in DimLevel, TempStartDim, TempStopDim order,
    /// filled with one row by AddConfigurationRow.
    /// </summary>
    private DataTable HandlerPerformGetSchedule()
    {
        DataTable result = new DataTable();

        result.Columns.Add(FeatureSet.MtpOutdoor.DimLevel, typeof(int));
        result.Columns.Add(FeatureSet.MtpOutdoor.TempStartDim, typeof(int));
        result.Columns.Add(FeatureSet.MtpOutdoor.TempStopDim, typeof(int));

        AddConfigurationRow(result);

        return result;
    }

    private void AddConfigurationRow(DataTable table)
    {
        DataRowCollection rows = table.Rows;
        // Rows.Add assigns values by position, so this order must match the columns from
        // HandlerPerformGetSchedule; DimLevel 50, start 70 and stop 90 become the row (50, 70,
        // 90).
        rows.Add(new object[] {
            this.Data.Schedule.DimLevel.Value,
            this.Data.Schedule.TempStartDim.Value,
            this.Data.Schedule.TempStopDim.Value});
    }

    #endregion
}
