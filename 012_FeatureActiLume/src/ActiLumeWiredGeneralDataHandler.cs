/*
 * Moves one feature's settings between a view model, a saved file and a connected device. For the
 * file, GetFeatureData turns Model into two named one-row tables, Values and NightModeValues, and
 * SetFeatureData reads them back into a validated clone. For the device, Read/WriteConfiguration
 * start one script request per table, and HandleFeatureDataReceived copies each returned table
 * into TempModel. Model and TempModel belong to the base class; the two properties below only cast
 * them to this feature's data type.
 */
using System.Data;
using FeatureActiLume.Scripts;
using FeatureActiLume.ViewModel;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;

/// <summary>
/// Data handler ensures all data connections between feature and device. Data can be read from or written to device.
/// </summary>
internal class ActiLumeWiredGeneralDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public ActiLumeWiredGeneralDataHandler(ActiLumeWiredGeneralViewModel viewModel)
        : base(viewModel, FeatureSet.ActiLumeWiredGeneral)
    {
    }

    /// <summary>
    /// Typed view of the base Model, which holds the values that are saved to file and written to
    /// the device; the cast fails if the base holds any other data type.
    /// </summary>
    private ActiLumeWiredGeneralViewModelData ThisModel
    {
        get { return (ActiLumeWiredGeneralViewModelData)Model; }
    }

    /// <summary>
    /// Typed view of the base TempModel, the target for values read back from the device, so a read
    /// does not overwrite Model directly.
    /// </summary>
    private ActiLumeWiredGeneralViewModelData ThisTempModel
    {
        get { return (ActiLumeWiredGeneralViewModelData)TempModel; }
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// Gets the current feature data.
    /// </summary>
    /// <param name="allowSaving">if set to <c>true</c> [allow saving].</param>
    /// <returns>A FeatureData object</returns>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // The header is built before validation, so an invalid model still yields a FeatureData
        // with its id and version but no item tables.
        var featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
        if (!Model.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId));
            return featureData;
        }
        //Values
        var itemData = new FeatureItemData();
        // The column order below must match the argument order of Rows.Add, because that call
        // fills columns by position; reordering one side alone puts values under the wrong names
        // or fails on type.
        itemData.FeatureData = new DataTable(FeatureSet.ActiLumeWiredGeneral.Values);
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.Mode, typeof(int));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.IrChannel, typeof(int));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.Region, typeof(int));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.OccupancySharing, typeof(int));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.Configuration, typeof(int));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.LocalDaylightSensing, typeof(bool));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.LocalPresenceSensing, typeof(bool));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.PresenceSensorSensitivity, typeof(int));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.SendHvacMessages, typeof(bool));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.DaliOccupancyReporting, typeof(bool));
        // One row only: the readers in this class take Rows[0] and ignore any further rows.
        // CalibratedSetpoint has no column here, so it is not part of the saved data.
        itemData.FeatureData.Rows.Add(
            ThisModel.Mode.Value,
            ThisModel.IrChannel.Value,
            ThisModel.Region.Value,
            ThisModel.OccupancySharing.Value,
            ThisModel.Configuration.Value,
            ThisModel.LocalDaylightSensing.Value,
            ThisModel.LocalPresenceSensing.Value,
            ThisModel.PresenceSensorSensitivity.Value,
            ThisModel.SendHvacMessages.Value,
            ThisModel.DaliOccupancyReporting.Value
            );
        // The table name doubles as the ItemData key, which is what SetFeatureData looks up when
        // loading.
        itemData.ItemName = FeatureSet.ActiLumeWiredGeneral.Values;
        featureData.ItemData.Add(itemData.ItemName, itemData);

        //NightMode Values
        itemData = new FeatureItemData();
        // Night-mode values get their own table so they can be read and written as a separate
        // item, matching the separate device requests.
        itemData.FeatureData = new DataTable(FeatureSet.ActiLumeWiredGeneral.NightModeValues);
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.NightModeHoldTime, typeof(int));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.NightModeBackgroundLevel, typeof(int));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWiredGeneral.NightModeProlongTime, typeof(int));
        itemData.FeatureData.Rows.Add(
            ThisModel.NightModeHoldTime.Value,
            ThisModel.NightModeBackgroundLevel.Value,
            ThisModel.NightModeProlongTime.Value
            );
        itemData.ItemName = FeatureSet.ActiLumeWiredGeneral.NightModeValues;
        featureData.ItemData.Add(itemData.ItemName, itemData);

        return featureData;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Only the Values item is checked; NightModeValues is looked up later without a
        // ContainsKey test, so data lacking it fails at that lookup instead of producing this
        // error message.
        if (!data.ItemData.ContainsKey(FeatureSet.ActiLumeWiredGeneral.Values))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return null;
        }
        // Works on a clone so the current Model is left unchanged; the caller receives the loaded
        // model as the return value. Fields not stored in the file, such as CalibratedSetpoint,
        // keep the cloned Model's values.
        var returnModel = (ActiLumeWiredGeneralViewModelData)Model.Clone();
        FeatureItemData itemData = data.ItemData[FeatureSet.ActiLumeWiredGeneral.Values];
        // Each cast unboxes the cell, so a cell holding DBNull or a different type (for example a
        // long instead of an int) throws instead of converting.
        returnModel.Mode.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.Mode];
        returnModel.IrChannel.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.IrChannel];
        returnModel.Region.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.Region];
        returnModel.OccupancySharing.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.OccupancySharing];
        returnModel.Configuration.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.Configuration];
        returnModel.LocalDaylightSensing.Value = (bool)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.LocalDaylightSensing];
        returnModel.LocalPresenceSensing.Value = (bool)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.LocalPresenceSensing];
        returnModel.PresenceSensorSensitivity.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.PresenceSensorSensitivity];
        returnModel.SendHvacMessages.Value = (bool)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.SendHvacMessages];
        returnModel.DaliOccupancyReporting.Value = (bool)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.DaliOccupancyReporting];

        //NightMode Values
        itemData = data.ItemData[FeatureSet.ActiLumeWiredGeneral.NightModeValues];
        returnModel.NightModeHoldTime.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.NightModeHoldTime];
        returnModel.NightModeBackgroundLevel.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.NightModeBackgroundLevel];
        returnModel.NightModeProlongTime.Value = (int)itemData.FeatureData.Rows[0][FeatureSet.ActiLumeWiredGeneral.NightModeProlongTime];

        // Validation runs after every field is set, so the returned model's IsValid reflects the
        // whole loaded set; an invalid result is still returned, not rejected.
        returnModel.Validate();
        return returnModel;
    }

    /// <summary>
    /// Reads the configuration.
    /// </summary>
    public override void ReadConfiguration()
    {
        //Values
        ExecuteReadWriteFunction(() =>
        {
            // Each request runs inside ExecuteReadWriteFunction tagged with its item name, and the
            // two items are requested one after the other as independent operations.
            var actilumeScript = (ActiLumeWiredScript)Script;
            // ReadNode is passed as the target for the request; the returned data is later fetched
            // through Script.GetData under the same item name that HandleFeatureDataReceived
            // compares against.
            actilumeScript.RequestGeneralRead(ReadNode);
        }, FeatureSet.ActiLumeWiredGeneral.Values);
        //NightModeValues
        ExecuteReadWriteFunction(() =>
        {
            var actilumeScript = (ActiLumeWiredScript)Script;
            actilumeScript.RequestNightModeRead(ReadNode);
        }, FeatureSet.ActiLumeWiredGeneral.NightModeValues);
    }

    /// <summary>
    /// Writes the configuration.
    /// </summary>
    public override void WriteConfiguration()
    {
        //Values
        ExecuteReadWriteFunction(() =>
        {
            var actilumeScript = (ActiLumeWiredScript)Script;
            // Values are taken from Model at the moment the action runs, so edits made before
            // WriteConfiguration is called are what gets written.
            actilumeScript.WriteGeneralData(GetValuesElements(), WriteNode);
        }, FeatureSet.ActiLumeWiredGeneral.Values);
        //NightModeValues
        ExecuteReadWriteFunction(() =>
        {
            var actilumeScript = (ActiLumeWiredScript)Script;
            actilumeScript.WriteNightModeData(GetNightModeValuesElements(), WriteNode);
        }, FeatureSet.ActiLumeWiredGeneral.NightModeValues);
    }

    /// <summary>
    /// Handles the feature data received data.
    /// </summary>
    /// <param name="featureName">The name of the received feature item.</param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // featureName selects which table to fetch and which branch below copies it; a name
        // matching neither item is fetched but ignored.
        DataTable data = Script.GetData(featureName);
        if (featureName == FeatureSet.ActiLumeWiredGeneral.Values)
        {
            // Unlike the file path, the device data includes CalibratedSetpoint, so a read fills
            // that field in TempModel while file loading keeps the cloned value.
            ThisTempModel.Mode.Value = (int)data.Rows[0][FeatureSet.ActiLumeWiredGeneral.Mode];
            ThisTempModel.IrChannel.Value = (int)data.Rows[0][FeatureSet.ActiLumeWiredGeneral.IrChannel];
            ThisTempModel.Region.Value = (int)data.Rows[0][FeatureSet.ActiLumeWiredGeneral.Region];
            ThisTempModel.OccupancySharing.Value = (int)data.Rows[0][FeatureSet.ActiLumeWiredGeneral.OccupancySharing];
            ThisTempModel.Configuration.Value = (int)data.Rows[0][FeatureSet.ActiLumeWiredGeneral.Configuration];
            ThisTempModel.LocalDaylightSensing.Value = (bool)data.Rows[0][FeatureSet.ActiLumeWiredGeneral.LocalDaylightSensing];
            ThisTempModel.LocalPresenceSensing.Value = (bool)data.Rows[0][FeatureSet.ActiLumeWiredGeneral.LocalPresenceSensing];
            ThisTempModel.PresenceSensorSensitivity.Value = (int)data.Rows[0][FeatureSet.ActiLumeWiredGeneral.PresenceSensorSensitivity];
            ThisTempModel.SendHvacMessages.Value = (bool)data.Rows[0][FeatureSet.ActiLumeWiredGeneral.SendHvacMessages];
            ThisTempModel.DaliOccupancyReporting.Value = (bool)data.Rows[0][FeatureSet.ActiLumeWiredGeneral.DaliOccupancyReporting];
            ThisTempModel.CalibratedSetpoint.Value = (int)data.Rows[0][FeatureSet.ActiLumeWiredGeneral.CalibratedSetpoint];
        }
        // A separate if, not else, but the two names differ so at most one branch runs per call.
        if (featureName == FeatureSet.ActiLumeWiredGeneral.NightModeValues)
        {
            // Night-mode fields are copied by a shared helper that writes into whichever model it
            // is given, here TempModel.
            GetNightModeElements(data, ThisTempModel);
        }
    }

    /// <summary>
    /// Builds the write payload from Model; Mode is sent as ApplicationMode, and CalibratedSetpoint
    /// is included even though the saved file omits it.
    /// </summary>
    private ActiLumeWiredGeneralData GetValuesElements()
    {
        var data = new ActiLumeWiredGeneralData();
        data.ApplicationMode = ThisModel.Mode.Value;
        data.IrChannel = ThisModel.IrChannel.Value;
        data.Region = ThisModel.Region.Value;
        data.OccupancySharing = ThisModel.OccupancySharing.Value;
        data.Configuration = ThisModel.Configuration.Value;
        data.LocalDaylightSensing = ThisModel.LocalDaylightSensing.Value;
        data.LocalPresenceSensing = ThisModel.LocalPresenceSensing.Value;
        data.PresenceSensorSensitivity = ThisModel.PresenceSensorSensitivity.Value;
        data.SendHvacMessages = ThisModel.SendHvacMessages.Value;
        data.DaliOccupancyReporting = ThisModel.DaliOccupancyReporting.Value;
        data.CalibratedSetpoint = ThisModel.CalibratedSetpoint.Value;

        return data;
    }

    /// <summary>
    /// Builds the night-mode write payload from Model's three night-mode fields.
    /// </summary>
    private ActiLumeWiredNightModeData GetNightModeValuesElements()
    {
        var data = new ActiLumeWiredNightModeData();
        data.HoldTime = ThisModel.NightModeHoldTime.Value;
        data.BackgroundLevel = ThisModel.NightModeBackgroundLevel.Value;
        data.ProlongTime = ThisModel.NightModeProlongTime.Value;

        return data;
    }

    /// <summary>
    /// Reads row 0 of a NightModeValues table into the given model; the same unboxing casts apply,
    /// so a missing row or a wrongly typed cell throws.
    /// </summary>
    private void GetNightModeElements(System.Data.DataTable table, ActiLumeWiredGeneralViewModelData model)
    {
        model.NightModeHoldTime.Value = (int)table.Rows[0][FeatureSet.ActiLumeWiredGeneral.NightModeHoldTime];
        model.NightModeBackgroundLevel.Value = (int)table.Rows[0][FeatureSet.ActiLumeWiredGeneral.NightModeBackgroundLevel];
        model.NightModeProlongTime.Value = (int)table.Rows[0][FeatureSet.ActiLumeWiredGeneral.NightModeProlongTime];
    }
}
