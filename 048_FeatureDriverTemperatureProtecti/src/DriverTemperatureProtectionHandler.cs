/*
 * Moves driver temperature protection settings between a file form (FeatureData), the feature view
 * model and the device script. SetFeatureData checks that the item keys in loaded data agree with
 * the model's HasEnabled, HasStopDim and HasShutdown flags, then copies the values into a clone of
 * the current model. GetFeatureData does the reverse and builds one single-row table per item from
 * CurrentModel. The read and write overrides pass script calls to ExecuteReadWriteFunction, each
 * tagged with an item or group name. HandleFeatureDataReceived matches on the Values and
 * TemperatureValues names and copies data fetched from Script.GetData into TempModel.
 */
using FeatureDriverTemperatureProtection;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System.Collections.Generic;
using System.Data;
using Utility;

internal class DriverTemperatureProtectionHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DriverTemperatureProtectionHandler"/> class.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    public DriverTemperatureProtectionHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.DriverTemperatureProtection) { }

    /// <summary>
    /// Gets the Model.
    /// </summary>
    private DriverTemperatureProtectionViewModelData CurrentModel => (DriverTemperatureProtectionViewModelData)Model;

    /// <summary>
    /// Gets the TempModel.
    /// </summary>
    private DriverTemperatureProtectionViewModelData CurrentTempModel => (DriverTemperatureProtectionViewModelData)TempModel;

    /// <summary>
    /// Check if data are valid for saving
    /// </summary>
    /// <returns>True, if data are ok, otherwise fals</returns>
    public bool IsDataValidForSaving()
    {
        // Checks Model, the same object CurrentModel casts, so a false here matches the case in
        // which GetFeatureData returns data with no items.
        return Model.IsValid;
    }

    /// <summary>
    /// Sets the feature data.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="allowLoadingEnabled">if set to <c>true</c> [allow loading enabled].</param>
    /// <param name="allowLoadingConfiguration">if set to <c>true</c> [allow loading configuration].</param>
    /// <returns>
    /// The appication view model <see cref="FeatureViewModel" />
    /// </returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // StartDim and DimLevel are required for every model, so this check runs before any model
        // is consulted; missing either one gives a null result.
        if (!IsFeatureenabled(data))
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return null;
        }

        // Loaded values go into this clone, not into CurrentModel, and the clone's capability
        // flags drive the key checks that follow.
        var tempModel = (DriverTemperatureProtectionViewModelData)CurrentModel.Clone();

        if (!IsFeatureenabled(data, tempModel))
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return null;
        }

        if (!hasShutdown(data, tempModel))
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return null;
        }

        if ((!hasStopDim(data, tempModel)))
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return null;
        }

        // Presence of the Enabled key was already enforced for HasEnabled models, so the lookup
        // here does not miss; the value is taken only if the caller also allows it.
        if (allowLoadingEnabled && tempModel.HasEnabled)
        {
            // Reads row 0 of the column named after the item, which is the layout GetFeatureData
            // writes; an empty table throws on Rows[0], and a cell that is not a boxed bool throws
            // on the cast.
            tempModel.FeatureEnabled = (bool)data.ItemData[FeatureSet.DriverTemperatureProtection.Enabled].FeatureData.Rows[0][FeatureSet.DriverTemperatureProtection.Enabled];
        }

        if (allowLoadingConfiguration == true)
        {
            // Events stay suspended while the four values are set and are resumed before Validate
            // runs.
            tempModel.SuspendEvents();

            FeatureItemData item = data.ItemData[FeatureSet.DriverTemperatureProtection.StartDim];
            // The byte cast needs a cell stored as byte, as GetFeatureData creates with
            // typeof(byte); a cell boxed as int, for example, would throw InvalidCastException.
            tempModel.StartDim.Value = (byte)item.FeatureData.Rows[0][FeatureSet.DriverTemperatureProtection.StartDim];

            if (tempModel.HasStopDim == true)
            {
                item = data.ItemData[FeatureSet.DriverTemperatureProtection.StopDim];
                tempModel.StopDim.Value = (byte)item.FeatureData.Rows[0][FeatureSet.DriverTemperatureProtection.StopDim];
            }

            if (tempModel.HasShutdown == true)
            {
                item = data.ItemData[FeatureSet.DriverTemperatureProtection.ShutDown];
                tempModel.ShutDown.Value = (byte)item.FeatureData.Rows[0][FeatureSet.DriverTemperatureProtection.ShutDown];
            }

            item = data.ItemData[FeatureSet.DriverTemperatureProtection.DimLevel];
            tempModel.DimLevel.Value = (byte)item.FeatureData.Rows[0][FeatureSet.DriverTemperatureProtection.DimLevel];

            tempModel.ResumeEvents();
        }

        // Validate runs even when no configuration was loaded, so the returned model's IsValid
        // always reflects the clone's current values.
        tempModel.Validate();
        return tempModel;
    }

    private static bool IsFeatureenabled(FeatureData data)
    {
        // Equals ContainsKey(StartDim) && ContainsKey(DimLevel): data holding only StartDim gives
        // !(false || true) = false.
        return !(!data.ItemData.ContainsKey(FeatureSet.DriverTemperatureProtection.StartDim) ||
                 !data.ItemData.ContainsKey(FeatureSet.DriverTemperatureProtection.DimLevel));
    }
    /// <summary>
    /// Presence of Enabled must match HasEnabled both ways: supported but absent fails, and
    /// unsupported but present fails as well.
    /// </summary>
    private bool IsFeatureenabled(FeatureData data, DriverTemperatureProtectionViewModelData tempModel)
    {
        if (tempModel.HasEnabled)
        {
            if (!data.ItemData.ContainsKey(FeatureSet.DriverTemperatureProtection.Enabled))
            {
                InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
                return false;
            }
        }
        else if (data.ItemData.ContainsKey(FeatureSet.DriverTemperatureProtection.Enabled))
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return false;
        }
        return true;
    }
    /// <summary>
    /// Same two-way rule for ShutDown against HasShutdown: a model without shutdown rejects data
    /// that carries a ShutDown item.
    /// </summary>
    private bool hasShutdown(FeatureData data, DriverTemperatureProtectionViewModelData tempModel)
    {
        if (tempModel.HasShutdown)
        {
            if (!data.ItemData.ContainsKey(FeatureSet.DriverTemperatureProtection.ShutDown))
            {
                InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
                return false;
            }
        }
        else if (data.ItemData.ContainsKey(FeatureSet.DriverTemperatureProtection.ShutDown))
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return false;
        }
        return true;
    }
    /// <summary>
    /// Same two-way rule for StopDim against HasStopDim.
    /// </summary>
    private bool hasStopDim(FeatureData data, DriverTemperatureProtectionViewModelData tempModel)
    {
        if (tempModel.HasStopDim)
        {
            if (!data.ItemData.ContainsKey(FeatureSet.DriverTemperatureProtection.StopDim))
            {
                InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
                return false;
            }
        }
        else if (data.ItemData.ContainsKey(FeatureSet.DriverTemperatureProtection.StopDim))
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return false;
        }
        return true;
    }
    /// <summary>
    /// Gets the feature data.
    /// </summary>
    /// <param name="allowSaving">if set to <c>true</c> [allow saving].</param>
    /// <returns>The feature data.</returns>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Reused for the StartDim and DimLevel items; the optional items use their own locals.
        FeatureItemData item;

        // Data valid???
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        if (!CurrentModel.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);
            return featureData;
        }

        // With allowSaving false, only that header object is returned.
        if (allowSaving)
        {
            if (Model.HasEnabled)
            {
                // Each item is a table named after the item, with one column of the same name and
                // one row, which is the shape SetFeatureData reads back through Rows[0][name].
                var enabledTable = new DataTable(FeatureSet.DriverTemperatureProtection.Enabled);
                enabledTable.Columns.Add(FeatureSet.DriverTemperatureProtection.Enabled, typeof(bool));
                enabledTable.Rows.Add(CurrentModel.FeatureEnabled);

                var enableditem = new FeatureItemData
                {
                    ItemName = FeatureSet.DriverTemperatureProtection.Enabled,
                    FeatureData = enabledTable,
                };

                // ItemData.Add is keyed by ItemName, and each name is added at most once per call.
                featureData.ItemData.Add(enableditem.ItemName, enableditem);
            }

            // StartDim and DimLevel are always written, matching the two keys the static
            // IsFeatureenabled check requires.
            DataTable table = new DataTable(FeatureSet.DriverTemperatureProtection.StartDim);
            table.Columns.Add(FeatureSet.DriverTemperatureProtection.StartDim, typeof(byte));
            table.Rows.Add(CurrentModel.StartDim.Value);
            item = new FeatureItemData { ItemName = FeatureSet.DriverTemperatureProtection.StartDim, FeatureData = table };
            featureData.ItemData.Add(item.ItemName, item);

            // StopDim is written only when supported, so the output passes hasStopDim for a model
            // with the same flag.
            if (CurrentModel.HasStopDim)
            {
                DataTable tableStopDim = new DataTable(FeatureSet.DriverTemperatureProtection.StopDim);
                tableStopDim.Columns.Add(FeatureSet.DriverTemperatureProtection.StopDim, typeof(byte));
                tableStopDim.Rows.Add(CurrentModel.StopDim.Value);
                FeatureItemData itemStop = new FeatureItemData { ItemName = FeatureSet.DriverTemperatureProtection.StopDim, FeatureData = tableStopDim };
                featureData.ItemData.Add(itemStop.ItemName, itemStop);
            }

            // ShutDown follows the same rule as StopDim, keeping the output consistent with
            // hasShutdown.
            if (CurrentModel.HasShutdown)
            {
                DataTable tableShutdown = new DataTable(FeatureSet.DriverTemperatureProtection.ShutDown);
                tableShutdown.Columns.Add(FeatureSet.DriverTemperatureProtection.ShutDown, typeof(byte));
                tableShutdown.Rows.Add(CurrentModel.ShutDown.Value);
                FeatureItemData itemShutdown = new FeatureItemData { ItemName = FeatureSet.DriverTemperatureProtection.ShutDown, FeatureData = tableShutdown };
                featureData.ItemData.Add(itemShutdown.ItemName, itemShutdown);
            }
            DataTable tableSave = new DataTable(FeatureSet.DriverTemperatureProtection.DimLevel);
            tableSave.Columns.Add(FeatureSet.DriverTemperatureProtection.DimLevel, typeof(byte));
            tableSave.Rows.Add(CurrentModel.DimLevel.Value);
            item = new FeatureItemData { ItemName = FeatureSet.DriverTemperatureProtection.DimLevel, FeatureData = tableSave };
            featureData.ItemData.Add(item.ItemName, item);
        }

        return featureData;
    }

    /// <summary>
    /// Any feature name other than Values and TemperatureValues is ignored; results are written to
    /// CurrentTempModel, not to Model.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        switch(featureName)
        {
            case string name when name == FeatureSet.DriverTemperatureProtection.Values:
                {
                    // Enabled is fetched only for models that support it, and the cell must hold a
                    // bool.
                    if (CurrentTempModel.HasEnabled)
                    {
                        DataTable table1 = Script.GetData(FeatureSet.DriverTemperatureProtection.Enabled);
                        CurrentTempModel.FeatureEnabled = (bool)table1.Rows[0][FeatureSet.DriverTemperatureProtection.Enabled];
                    }

                    DataTable table = Script.GetData(FeatureSet.DriverTemperatureProtection.StartDim);
                    CurrentTempModel.StartDim.Value = (byte)table.Rows[0][FeatureSet.DriverTemperatureProtection.StartDim];

                    // StopDim and ShutDown are fetched here with no capability check, so
                    // Script.GetData must supply a table for each of them whenever Values arrives.
                    table = Script.GetData(FeatureSet.DriverTemperatureProtection.StopDim);
                    CurrentTempModel.StopDim.Value = (byte)table.Rows[0][FeatureSet.DriverTemperatureProtection.StopDim];

                    table = Script.GetData(FeatureSet.DriverTemperatureProtection.ShutDown);
                    CurrentTempModel.ShutDown.Value = (byte)table.Rows[0][FeatureSet.DriverTemperatureProtection.ShutDown];

                    table = Script.GetData(FeatureSet.DriverTemperatureProtection.DimLevel);
                    CurrentTempModel.DimLevel.Value = (byte)table.Rows[0][FeatureSet.DriverTemperatureProtection.DimLevel];
                    break;
                }

            case string name when name == FeatureSet.DriverTemperatureProtection.TemperatureValues:
                {
                    // The temperature limits are stored in the TMax...Value properties rather than
                    // in the Value of a settings object, and each cell must hold a byte.
                    DataTable table = Script.GetData(FeatureSet.DriverTemperatureProtection.TMaxStart);
                    CurrentTempModel.TMaxStartValue = (byte)table.Rows[0][FeatureSet.DriverTemperatureProtection.TMaxStart];

                    table = Script.GetData(FeatureSet.DriverTemperatureProtection.TMaxStop);
                    CurrentTempModel.TMaxStopValue = (byte)table.Rows[0][FeatureSet.DriverTemperatureProtection.TMaxStop];

                    table = Script.GetData(FeatureSet.DriverTemperatureProtection.TMaxShutdown);
                    CurrentTempModel.TMaxShutdownValue = (byte)table.Rows[0][FeatureSet.DriverTemperatureProtection.TMaxShutdown];
                    break;
                }
        }
    }

    public override void ReadEnabled()
    {
        if (Model.HasEnabled)
        {
            // The explicit cast throws InvalidCastException when Script is not a
            // TemperatureProtectionBase; the Enabled tag names the operation passed to
            // ExecuteReadWriteFunction.
            DriverTemperatureProtectionScript driverTemperatureProtectionScript = (TemperatureProtectionBase)Script;
            ExecuteReadWriteFunction(() => driverTemperatureProtectionScript.ResetEnabled(ReadNode), FeatureSet.DriverTemperatureProtection.Enabled);
        }
    }
    public override void WriteEnabled()
    {
        if (Model.HasEnabled)
        {
            DriverTemperatureProtectionScript driverTemperatureProtectionScript = (TemperatureProtectionBase)Script;
            // The lambda reads Model.FeatureEnabled when it executes, not when it is created.
            ExecuteReadWriteFunction(() => driverTemperatureProtectionScript.SetEnabled(Model.FeatureEnabled, WriteNode), FeatureSet.DriverTemperatureProtection.Enabled);
        }
    }

    public override void ReadConfiguration()
    {
        // Script type tests decide which reads run: a script passing both tests gets dim settings
        // first and then temperature limits, and one passing neither gets no read.
        DriverTemperatureProtectionScript script = null;

        if (Script is TemperatureProtectionBase)
        {
            script = (TemperatureProtectionBase)Script;
            // The lambda captures the local variable script, which the next block may reassign, so
            // it calls whatever script holds at the time it runs.
            ExecuteReadWriteFunction(() => script.ResetDimSettings(ReadNode), FeatureSet.DriverTemperatureProtection.Values);
        }

        if (Script is TemperatureProtectionExtended)
        {
            script = (TemperatureProtectionExtended)Script;
            // Tagged TemperatureValues, the name under which HandleFeatureDataReceived fills the
            // TMax properties.
            ExecuteReadWriteFunction(() => script.ResetTemperatureLimits(ReadNode), FeatureSet.DriverTemperatureProtection.TemperatureValues);
        }
    }

    public override void WriteConfiguration()
    {
        // All four dim values are sent whatever HasStopDim and HasShutdown say; Enabled and the
        // temperature limits are not part of this write.
        Dictionary<string, byte> values = new Dictionary<string, byte>()
        {
            { FeatureSet.DriverTemperatureProtection.StartDim, CurrentModel.StartDim.Value },
            { FeatureSet.DriverTemperatureProtection.StopDim, CurrentModel.StopDim.Value },
            { FeatureSet.DriverTemperatureProtection.ShutDown, CurrentModel.ShutDown.Value },
            { FeatureSet.DriverTemperatureProtection.DimLevel, CurrentModel.DimLevel.Value },
        };
        DriverTemperatureProtectionScript script = (TemperatureProtectionBase)Script;
        // Tagged Values, the same name that HandleFeatureDataReceived reads back into StartDim,
        // StopDim, ShutDown and DimLevel.
        ExecuteReadWriteFunction(() => script.SetTemperatureValues(values, WriteNode), FeatureSet.DriverTemperatureProtection.Values);
    }

}
