/*
 * Moves one lighting feature's settings between saved FeatureData tables, the view model, and the
 * device script. SetFeatureData converts loaded data to the model's version and checks that every
 * configuration item is present. It then copies each item's first row into a clone of the live
 * model and validates the clone. GetFeatureData goes the other way, building one table per item
 * from the live model. The Read and Write methods hand script dispatch calls to
 * ExecuteReadWriteFunction, and HandleFeatureDataReceived puts each reply into TempModel. All of
 * these share the FeatureSet.Zenmetix item names, which act as dictionary keys, table names and
 * column names.
 */
using System.Data;
using System.Linq;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureZenmetix;
using Utility;

internal class ZenmetixDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Device replies land in this model, not in Model. The cast throws InvalidCastException if the
    /// base class holds any other model type.
    /// </summary>
    private ZenmetixViewModelData TempData => (ZenmetixViewModelData) TempModel;
    /// <summary>
    /// Data and Model are the same object seen through different types. Saving and writing read
    /// their values from here.
    /// </summary>
    private ZenmetixViewModelData Data => (ZenmetixViewModelData) Model;
    public ZenmetixDataHandler(FeatureViewModel viewModel) :
        base(viewModel, FeatureSet.Zenmetix)
    {
    }
    /// <summary>
    /// Reports an error and returns null when conversion is impossible, conversion throws, or an
    /// item is missing. Otherwise it returns a new validated model and leaves Data itself
    /// untouched, so the caller decides whether to adopt the result. The two flags let a caller
    /// load only the enabled state, only the configuration, or neither.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled,
        bool allowLoadingConfiguration)
    {
        var featureVersion = Model.FeatureVersion;
        IFeatureConversion conversion = new FeatureVersionConverter();
        // The same data object that is checked here is passed to ConvertData and then read by
        // every later step. The else branch reports both the feature id and the version the data
        // arrived with.
        if (conversion.ConversionPossible(data, featureVersion))
        {
            var warnings = new System.Collections.Generic.List<string>();
            try
            {
                // Any exception from the converter is caught and reported as "loaded data is not
                // valid", with null returned. The exception detail is not kept.
                conversion.ConvertData(data, featureVersion, warnings);
            }
            catch (System.Exception)
            {
                InvokeErrorMessage(
                    string.Format(FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId));
                return null;
            }
        }
        else
        {
            InvokeErrorMessage(
                string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, data.FeatureId, data.FeatureVersion));
            return null;
        }

        // The version conversion may leave items missing; this check runs after conversion so the
        // fixed configuration row reads below can assume each item exists.
        if (!FeatureVersionsEqual(data))
        {
            InvokeErrorMessage(
                string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return null;
        }

        // Loaded values go into a clone, so a load that throws partway through leaves Data as it
        // was. For the same reason, values that are not loaded keep the model's current state.
        var dataTemp = (ZenmetixViewModelData)Data.Clone();

        // When enabled loading is not allowed, or the data has no enabled item, the clone keeps the
        // current enabled state.
        if (allowLoadingEnabled && data.ItemData.ContainsKey(FeatureSet.Zenmetix.Enabled))
        {
            var itemEnabled = data.ItemData[FeatureSet.Zenmetix.Enabled];
            // Only row 0 is read, so a table with no rows throws IndexOutOfRangeException. The
            // unboxing cast needs a stored bool.
            dataTemp.FeatureEnabled = (bool)itemEnabled.FeatureData.Rows[0][FeatureSet.Zenmetix.Enabled];
        }

        if (allowLoadingConfiguration)
        {
            // The indexer is used without ContainsKey because FeatureVersionsEqual has already
            // required all nine of these keys. The enabled flag is not on that list, which is why
            // it gets its own guard above.
            var itemMode = data.ItemData[FeatureSet.Zenmetix.Mode];
            var itemActiveDimLevel = data.ItemData[FeatureSet.Zenmetix.ActiveDimLevel];
            var itemInactiveDimLevel = data.ItemData[FeatureSet.Zenmetix.InactiveDimLevel];
            var itemFadeOnTime = data.ItemData[FeatureSet.Zenmetix.FadeOnTime];
            var itemHoldOffDelay = data.ItemData[FeatureSet.Zenmetix.HoldOffDelay];
            var itemFadeOffTime = data.ItemData[FeatureSet.Zenmetix.FadeOffTime];
            var itemSwitchOffDelay = data.ItemData[FeatureSet.Zenmetix.SwitchOffDelay];
            var itemPolarity = data.ItemData[FeatureSet.Zenmetix.Polarity];
            var itemEnableOutputOffOnNFar = data.ItemData[FeatureSet.Zenmetix.EnableOutputOff];

            // Each unboxing cast needs an int stored in the cell. A long, a string or DBNull in
            // the column throws InvalidCastException, which nothing in this method catches. The
            // last value is unboxed as bool instead.
            dataTemp.Mode.Value =(int) itemMode.FeatureData.Rows[0][FeatureSet.Zenmetix.Mode];
            dataTemp.ActiveDimLevel.Value =(int) itemActiveDimLevel.FeatureData.Rows[0][FeatureSet.Zenmetix.ActiveDimLevel];
            dataTemp.InactiveDimLevel.Value = (int)itemInactiveDimLevel.FeatureData.Rows[0][FeatureSet.Zenmetix.InactiveDimLevel];
            dataTemp.FadeOnTime.Value = (int)itemFadeOnTime.FeatureData.Rows[0][FeatureSet.Zenmetix.FadeOnTime];
            dataTemp.HoldOffDelay.Value = (int)itemHoldOffDelay.FeatureData.Rows[0][FeatureSet.Zenmetix.HoldOffDelay];
            dataTemp.FadeOffTime.Value = (int)itemFadeOffTime.FeatureData.Rows[0][FeatureSet.Zenmetix.FadeOffTime];
            dataTemp.SwitchOffDelay.Value = (int)itemSwitchOffDelay.FeatureData.Rows[0][FeatureSet.Zenmetix.SwitchOffDelay];
            dataTemp.Polarity.Value = (int)itemPolarity.FeatureData.Rows[0][FeatureSet.Zenmetix.Polarity];
            dataTemp.EnableOutputOff.Value =(bool)itemEnableOutputOffOnNFar.FeatureData.Rows[0][FeatureSet.Zenmetix.EnableOutputOff];
        }

        // Validation runs once, after every loaded value is in place, so the returned model's
        // validity reflects the combination actually loaded rather than an intermediate state.
        dataTemp.Validate();

        return dataTemp;
    }

    /// <summary>
    /// The returned object always carries the id, extension and version. Its items are filled only
    /// when the model is valid and allowSaving is true. If the model is invalid, the result has no
    /// items and an error is raised; if saving is disallowed, it simply has no items.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Created before the validity check, so even the failure path returns a non-null object
        // rather than null.
        var featureData = new FeatureData(FeatureId,Model.FeatureIdExtension,Model.FeatureVersion);

        if (!Data.IsValid)
        {
            InvokeErrorMessage(FeatureGenericStrings.DataHandler_Error_ValueMissing);
            return featureData;
        }

        if (allowSaving)
        {
            // The enabled item is written only for models that have one, and loading accepts data
            // without it.
            if (Model.HasEnabled)
            {
                // Each item follows the same shape: a table whose name, single column and
                // dictionary key are all the item name, holding exactly one row. For example,
                // Data.Mode.Value of 2 becomes a one-row int table holding 2 under the Mode key,
                // which SetFeatureData reads back from Rows[0].
                var tableEnabled = new DataTable(FeatureSet.Zenmetix.Enabled);
                tableEnabled.Columns.Add(FeatureSet.Zenmetix.Enabled, typeof (bool));
                tableEnabled.Rows.Add(Data.FeatureEnabled);
                var itemData = new FeatureItemData { ItemName = FeatureSet.Zenmetix.Enabled, FeatureData = tableEnabled };
                featureData.ItemData.Add(itemData.ItemName, itemData);
            }

            // The order items are written in here differs from the order SetFeatureData reads
            // them. This does not matter because every lookup is by key.
            var tableMode = new DataTable(FeatureSet.Zenmetix.Mode);
            tableMode.Columns.Add(FeatureSet.Zenmetix.Mode, typeof(int));
            tableMode.Rows.Add(Data.Mode.Value);
            var itemMode = new FeatureItemData { ItemName = FeatureSet.Zenmetix.Mode, FeatureData = tableMode };
            featureData.ItemData.Add(itemMode.ItemName, itemMode);

            var tablePolarity = new DataTable(FeatureSet.Zenmetix.Polarity);
            tablePolarity.Columns.Add(FeatureSet.Zenmetix.Polarity, typeof(int));
            tablePolarity.Rows.Add(Data.Polarity.Value);
            var itemPolarity = new FeatureItemData() { ItemName = FeatureSet.Zenmetix.Polarity, FeatureData = tablePolarity };
            featureData.ItemData.Add(itemPolarity.ItemName, itemPolarity);

            var tableInactiveDimLevel = new DataTable(FeatureSet.Zenmetix.InactiveDimLevel);
            tableInactiveDimLevel.Columns.Add(FeatureSet.Zenmetix.InactiveDimLevel, typeof(int));
            tableInactiveDimLevel.Rows.Add(Data.InactiveDimLevel.Value);
            var itemInactiveDimLevel = new FeatureItemData() { ItemName = FeatureSet.Zenmetix.InactiveDimLevel, FeatureData = tableInactiveDimLevel };
            featureData.ItemData.Add(itemInactiveDimLevel.ItemName, itemInactiveDimLevel);

            var tableActiveDimLevel = new DataTable(FeatureSet.Zenmetix.ActiveDimLevel);
            tableActiveDimLevel.Columns.Add(FeatureSet.Zenmetix.ActiveDimLevel, typeof(int));
            tableActiveDimLevel.Rows.Add(Data.ActiveDimLevel.Value);
            var itemActiveDimLevel = new FeatureItemData() { ItemName = FeatureSet.Zenmetix.ActiveDimLevel, FeatureData = tableActiveDimLevel };
            featureData.ItemData.Add(itemActiveDimLevel.ItemName, itemActiveDimLevel);

            var tableFadeOnTime = new DataTable(FeatureSet.Zenmetix.FadeOnTime);
            tableFadeOnTime.Columns.Add(FeatureSet.Zenmetix.FadeOnTime, typeof(int));
            tableFadeOnTime.Rows.Add(Data.FadeOnTime.Value);
            var itemFadeOnTime = new FeatureItemData() { ItemName = FeatureSet.Zenmetix.FadeOnTime, FeatureData = tableFadeOnTime };
            featureData.ItemData.Add(itemFadeOnTime.ItemName, itemFadeOnTime);

            var tableHoldOffDelay = new DataTable(FeatureSet.Zenmetix.HoldOffDelay);
            tableHoldOffDelay.Columns.Add(FeatureSet.Zenmetix.HoldOffDelay, typeof(int));
            tableHoldOffDelay.Rows.Add(Data.HoldOffDelay.Value);
            var itemHoldOffDelay = new FeatureItemData() { ItemName = FeatureSet.Zenmetix.HoldOffDelay, FeatureData = tableHoldOffDelay };
            featureData.ItemData.Add(itemHoldOffDelay.ItemName, itemHoldOffDelay);

            var tableFadeOffTime = new DataTable(FeatureSet.Zenmetix.FadeOffTime);
            tableFadeOffTime.Columns.Add(FeatureSet.Zenmetix.FadeOffTime, typeof(int));
            tableFadeOffTime.Rows.Add(Data.FadeOffTime.Value);
            var itemFadeOffTime = new FeatureItemData() { ItemName = FeatureSet.Zenmetix.FadeOffTime, FeatureData = tableFadeOffTime };
            featureData.ItemData.Add(itemFadeOffTime.ItemName, itemFadeOffTime);

            var tableSwitchOffDelay = new DataTable(FeatureSet.Zenmetix.SwitchOffDelay);
            tableSwitchOffDelay.Columns.Add(FeatureSet.Zenmetix.SwitchOffDelay, typeof(int));
            tableSwitchOffDelay.Rows.Add(Data.SwitchOffDelay.Value);
            var itemSwitchOffDelay = new FeatureItemData() { ItemName = FeatureSet.Zenmetix.SwitchOffDelay, FeatureData = tableSwitchOffDelay };
            featureData.ItemData.Add(itemSwitchOffDelay.ItemName, itemSwitchOffDelay);

            var tableEnableOutputOffOnNFar = new DataTable(FeatureSet.Zenmetix.EnableOutputOff);
            // This column is typed bool to match the bool unboxing in SetFeatureData and
            // HandleFeatureDataReceived. An int column here would make later loads throw.
            tableEnableOutputOffOnNFar.Columns.Add(FeatureSet.Zenmetix.EnableOutputOff, typeof(bool));
            tableEnableOutputOffOnNFar.Rows.Add(Data.EnableOutputOff.Value);
            var itemEnableOutputOffOnNFar = new FeatureItemData() { ItemName = FeatureSet.Zenmetix.EnableOutputOff, FeatureData = tableEnableOutputOffOnNFar };
            featureData.ItemData.Add(itemEnableOutputOffOnNFar.ItemName, itemEnableOutputOffOnNFar);
        }

        return featureData;
    }

    /// <summary>
    /// This is the same check GetFeatureData makes through Data, so a true result means
    /// GetFeatureData will not raise the missing-value error.
    /// </summary>
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// Matches the reply name against each item name in turn. It writes row 0 of the script's table
    /// into TempData and stops at the first match. A name that matches no branch is ignored without
    /// an error. The script result must hold at least one row of the right type, or the cast
    /// throws.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        var result = Script.GetData(featureName);
        if (featureName == FeatureSet.Zenmetix.Enabled)
        {
            var enabled = (bool) result.Rows[0][FeatureSet.Zenmetix.Enabled];
            // The local alias has no effect of its own, since TempData casts the same TempModel
            // again on every access.
            var data = TempData;
            data.FeatureEnabled = enabled;
            return;
        }

        if (featureName == FeatureSet.Zenmetix.Mode)
        {
            var mode = (int) result.Rows[0][FeatureSet.Zenmetix.Mode];
            TempData.Mode.Value = mode;
            return;
        }

        if (featureName == FeatureSet.Zenmetix.ActiveDimLevel)
        {
            var value = (int) result.Rows[0][FeatureSet.Zenmetix.ActiveDimLevel];
            TempData.ActiveDimLevel.Value = value;
            return;
        }

        if (featureName == FeatureSet.Zenmetix.InactiveDimLevel)
        {
            var value = (int) result.Rows[0][FeatureSet.Zenmetix.InactiveDimLevel];
            TempData.InactiveDimLevel.Value = value;
            return;
        }

        if (featureName == FeatureSet.Zenmetix.Polarity)
        {
            var value = (int) result.Rows[0][FeatureSet.Zenmetix.Polarity];
            TempData.Polarity.Value = value;
            return;
        }

        if (featureName == FeatureSet.Zenmetix.FadeOnTime)
        {
            var value = (int) result.Rows[0][FeatureSet.Zenmetix.FadeOnTime];
            TempData.FadeOnTime.Value = value;
            return;
        }

        if (featureName == FeatureSet.Zenmetix.HoldOffDelay)
        {
            var value = (int) result.Rows[0][FeatureSet.Zenmetix.HoldOffDelay];
            TempData.HoldOffDelay.Value = value;
            return;
        }

        if (featureName == FeatureSet.Zenmetix.FadeOffTime)
        {
            var value = (int) result.Rows[0][FeatureSet.Zenmetix.FadeOffTime];
            TempData.FadeOffTime.Value = value;
            return;
        }

        if (featureName == FeatureSet.Zenmetix.SwitchOffDelay)
        {
            var value = (int) result.Rows[0][FeatureSet.Zenmetix.SwitchOffDelay];
            TempData.SwitchOffDelay.Value = value;
            return;
        }
        // The last branch has no return because nothing follows it.
        if (featureName == FeatureSet.Zenmetix.EnableOutputOff)
        {
            var value = (bool)result.Rows[0][FeatureSet.Zenmetix.EnableOutputOff];
            TempData.EnableOutputOff.Value = value;
        }
    }

    /// <summary>
    /// Requests every configuration item from the device on ReadNode, one call per item. Each call
    /// is tagged with the same item name that HandleFeatureDataReceived branches on, so all nine
    /// items can be routed. The enabled flag is read separately by ReadEnabled.
    /// </summary>
    public override void ReadConfiguration()
    {
        // Throws InvalidCastException if the base Script is not a LightingFeatureScript.
        var zenmetixScript = (LightingFeatureScript) Script;
        ExecuteReadWriteFunction(() => zenmetixScript.DispatchModeReset(ReadNode), FeatureSet.Zenmetix.Mode);
        ExecuteReadWriteFunction(() => zenmetixScript.DispatchActiveDimLevelReset(ReadNode), FeatureSet.Zenmetix.ActiveDimLevel);
        ExecuteReadWriteFunction(() => zenmetixScript.DispatchInactiveDimLevelReset(ReadNode), FeatureSet.Zenmetix.InactiveDimLevel);
        ExecuteReadWriteFunction(() => zenmetixScript.DispatchPolarityReset(ReadNode), FeatureSet.Zenmetix.Polarity);
        ExecuteReadWriteFunction(() => zenmetixScript.DispatchFadeOnTimeReset(ReadNode), FeatureSet.Zenmetix.FadeOnTime);
        ExecuteReadWriteFunction(() => zenmetixScript.DispatchHoldOffDelayReset(ReadNode), FeatureSet.Zenmetix.HoldOffDelay);
        ExecuteReadWriteFunction(() => zenmetixScript.DispatchFadeOffTimeReset(ReadNode), FeatureSet.Zenmetix.FadeOffTime);
        ExecuteReadWriteFunction(() => zenmetixScript.DispatchSwitchOffDelayReset(ReadNode), FeatureSet.Zenmetix.SwitchOffDelay);
        ExecuteReadWriteFunction(() => zenmetixScript.DispatchEnableOutputOffReset(ReadNode), FeatureSet.Zenmetix.EnableOutputOff);
    }

    /// <summary>
    /// The lambdas capture this, so each Data value is read when ExecuteReadWriteFunction invokes
    /// the lambda, not when WriteConfiguration runs. Any change to Data in between is what gets
    /// sent.
    /// </summary>
    public override void WriteConfiguration()
    {
        var script = (LightingFeatureScript)Script;
        ExecuteReadWriteFunction(() => script.DispatchModeSet(Data.Mode.Value, WriteNode), FeatureSet.Zenmetix.Mode);
        ExecuteReadWriteFunction(() => script.DispatchActiveDimLevelSet(Data.ActiveDimLevel.Value, WriteNode), FeatureSet.Zenmetix.ActiveDimLevel);
        ExecuteReadWriteFunction(() => script.DispatchInactiveDimLevelSet(Data.InactiveDimLevel.Value, WriteNode), FeatureSet.Zenmetix.InactiveDimLevel);
        ExecuteReadWriteFunction(() => script.DispatchPolaritySet(Data.Polarity.Value, WriteNode), FeatureSet.Zenmetix.Polarity);
        ExecuteReadWriteFunction(() => script.DispatchFadeOnTimeSet(Data.FadeOnTime.Value, WriteNode), FeatureSet.Zenmetix.FadeOnTime);
        ExecuteReadWriteFunction(() => script.DispatchHoldOffDelaySet(Data.HoldOffDelay.Value, WriteNode), FeatureSet.Zenmetix.HoldOffDelay);
        ExecuteReadWriteFunction(() => script.DispatchFadeOffTimeSet(Data.FadeOffTime.Value, WriteNode), FeatureSet.Zenmetix.FadeOffTime);
        ExecuteReadWriteFunction(() => script.DispatchSwitchOffDelaySet(Data.SwitchOffDelay.Value, WriteNode), FeatureSet.Zenmetix.SwitchOffDelay);
        ExecuteReadWriteFunction(() => script.DispatchEnableOutputOffSet(Data.EnableOutputOff.Value, WriteNode), FeatureSet.Zenmetix.EnableOutputOff);
    }

    /// <summary>
    /// Models without an enabled flag skip the request entirely, matching GetFeatureData, which
    /// leaves the enabled item out for them.
    /// </summary>
    public override void ReadEnabled()
    {
        if (Model.HasEnabled == false)
        {
            return;
        }

        var zenmetixScript = (LightingFeatureScript)Script;
        ExecuteReadWriteFunction(() => zenmetixScript.DispatchEnabledReset(ReadNode), FeatureSet.Zenmetix.Enabled);
    }

    public override void WriteEnabled()
    {
        if (Model.HasEnabled == false)
        {
            return;
        }

        var zenmetixScript = (LightingFeatureScript)Script;
        // Sends Model.FeatureEnabled, which is the same property that SetFeatureData sets through
        // FeatureEnabled on the clone.
        ExecuteReadWriteFunction(() => zenmetixScript.DispatchEnabledSet(Model.FeatureEnabled, WriteNode), FeatureSet.Zenmetix.Enabled);
    }

    /// <summary>
    /// Despite its name, this checks only that the keys are present. It does not compare version
    /// numbers, and it does not check whether a table has rows or the right column type. Those
    /// problems surface later as exceptions at the Rows[0] reads.
    /// </summary>
    private static bool FeatureVersionsEqual(FeatureData data)
    {
        string[] requiredFeatures = { FeatureSet.Zenmetix.Mode, FeatureSet.Zenmetix.ActiveDimLevel,
            FeatureSet.Zenmetix.InactiveDimLevel, FeatureSet.Zenmetix.Polarity, FeatureSet.Zenmetix.FadeOnTime,
            FeatureSet.Zenmetix.HoldOffDelay, FeatureSet.Zenmetix.FadeOffTime, FeatureSet.Zenmetix.SwitchOffDelay,
            FeatureSet.Zenmetix.EnableOutputOff};
        // Passes only if the loaded data holds every item in the list, the optional enabled flag aside,
        // so data lacking any one of them is refused before a single row is read.
        return requiredFeatures.All(data.ItemData.ContainsKey);
    }
}
