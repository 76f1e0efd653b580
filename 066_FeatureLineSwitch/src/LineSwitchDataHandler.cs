/*
 * Moves line switch settings between a view model, saved feature data and a device script.
 * GetFeatureData turns the model into named one-row DataTables, while SetFeatureData converts and
 * checks such a set and copies it into a clone of the model. The Read and Write overrides pass
 * script calls to ExecuteReadWriteFunction, each tagged with an item name. Values read back from
 * the device arrive in HandleFeatureDataReceived under those same names and go into TempData, not
 * the live model. The model's Has flags and the interfaces the script implements decide which
 * optional groups are handled: the enable flag, fade times and level two.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureLineSwitch;
using Utility;

internal class LineSwitchDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public LineSwitchDataHandler(LineSwitchViewModel model)
        : base(model, FeatureSet.LineSwitch)
    {

    }

    /// <summary>
    /// Casts Model on every access, so Model must hold a LineSwitchViewModelData or this getter
    /// throws InvalidCastException.
    /// </summary>
    private LineSwitchViewModelData Data
    {
        get { return (LineSwitchViewModelData)Model; }
    }

    /// <summary>
    /// Device reads are stored here by HandleFeatureDataReceived, kept apart from the model the
    /// user edits.
    /// </summary>
    private LineSwitchViewModelData TempData
    {
        get { return (LineSwitchViewModelData)TempModel; }
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// Builds a FeatureData stamped with the model's id extension and version and adds one item per
    /// group, keyed by the item name, each holding a single-row table.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        var featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // On an invalid model an error is reported and the FeatureData is returned with no items
        // at all, so a caller gets an empty set, not null.
        if (!Data.IsValid)
        {
            string message = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            InvokeErrorMessage(message);
            return featureData;
        }

        // With allowSaving false only the header is returned, so no groups are written even when
        // the model is valid.
        if (allowSaving)
        {
            if (Data.HasEnabled)
            {
                // Table name, column name and item key are all the same constant, which is the
                // name SetFeatureData later looks up.
                var enabledTable = new DataTable(FeatureSet.LineSwitch.Enabled);
                enabledTable.Columns.Add(FeatureSet.LineSwitch.Enabled, typeof(bool));
                enabledTable.Rows.Add(Data.FeatureEnabled);

                var enabledItemData = new FeatureItemData { ItemName = FeatureSet.LineSwitch.Enabled, FeatureData = enabledTable };

                featureData.ItemData.Add(enabledItemData.ItemName, enabledItemData);
            }

            // Values is the one group written unconditionally, and SetFeatureData rejects any data
            // without it.
            var lineSwitchTable = new DataTable(FeatureSet.LineSwitch.Values);
            lineSwitchTable.Columns.Add(FeatureSet.LineSwitch.HighVoltageLevel, typeof(int));
            lineSwitchTable.Columns.Add(FeatureSet.LineSwitch.LowVoltageLevel, typeof(int));

            // Rows.Add fills cells by position, so the argument order must match the column order
            // above, high level first, then low level.
            lineSwitchTable.Rows.Add(

                Data.HighVoltageLevel.Value,
                Data.LowVoltageLevel.Value
            );

            var lineSwitchItemData = new FeatureItemData { ItemName = FeatureSet.LineSwitch.Values, FeatureData = lineSwitchTable };

            featureData.ItemData.Add(lineSwitchItemData.ItemName, lineSwitchItemData);

            if (Data.HasFadeValues)
            {
                var valueFadingTable = new DataTable(FeatureSet.LineSwitch.FadeValues);
                valueFadingTable.Columns.Add(FeatureSet.LineSwitch.FadeOnTime, typeof(int));
                valueFadingTable.Columns.Add(FeatureSet.LineSwitch.SwitchOffDelayTime, typeof(int));
                valueFadingTable.Columns.Add(FeatureSet.LineSwitch.FadeOffTime, typeof(int));

                // Order matches the columns: fade on, switch off delay, fade off.
                valueFadingTable.Rows.Add(
                    Data.FadeOnTime.Value,
                    Data.SwitchOffDelayTime.Value,
                    Data.FadeOffTime.Value
                );

                var fadeItemData = new FeatureItemData { ItemName = FeatureSet.LineSwitch.FadeValues, FeatureData = valueFadingTable };

                featureData.ItemData.Add(fadeItemData.ItemName, fadeItemData);
            }

            // With all three Has flags set and saving allowed, the result holds six items:
            // Enabled, Values, FadeValues and these three level two items.
            if (Data.HasSecondEnabled)
            {
                var secondLevelEnabledTable = new DataTable(FeatureSet.LineSwitch.LevelTwoEnabled);
                secondLevelEnabledTable.Columns.Add(FeatureSet.LineSwitch.LevelTwoEnabled, typeof(bool));
                secondLevelEnabledTable.Rows.Add(
                    Data.LevelTwoEnabled.Value
                );
                var secondLevelEnabledData =
                    new FeatureItemData { ItemName = FeatureSet.LineSwitch.LevelTwoEnabled, FeatureData = secondLevelEnabledTable };

                var secondLevelDelayTable = new DataTable(FeatureSet.LineSwitch.LevelTwoDelayTime);
                secondLevelDelayTable.Columns.Add(FeatureSet.LineSwitch.LevelTwoDelayTime, typeof(int));
                secondLevelDelayTable.Rows.Add(
                    Data.LevelTwoSwitchOffDelayTime.Value
                );
                var secondLevelDelayData =
                    new FeatureItemData { ItemName = FeatureSet.LineSwitch.LevelTwoDelayTime, FeatureData = secondLevelDelayTable };

                var secondLevelValueTable = new DataTable(FeatureSet.LineSwitch.LevelTwoValue);
                secondLevelValueTable.Columns.Add(FeatureSet.LineSwitch.LevelTwoValue, typeof(int));
                secondLevelValueTable.Rows.Add(
                    Data.LevelTwo.Value
                );
                var secondLevelValueData =
                    new FeatureItemData { ItemName = FeatureSet.LineSwitch.LevelTwoValue, FeatureData = secondLevelValueTable };

                featureData.ItemData.Add(secondLevelEnabledData.ItemName, secondLevelEnabledData);
                featureData.ItemData.Add(secondLevelDelayData.ItemName, secondLevelDelayData);
                featureData.ItemData.Add(secondLevelValueData.ItemName, secondLevelValueData);
            }
        }

        return featureData;
    }


    /// <summary>
    /// Returns null after reporting an error whenever the data cannot be used; otherwise returns a
    /// validated clone of the model, and this method never assigns anything to the model itself.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        var version = Model.FeatureVersion;
        // The converter is asked to bring the loaded data to the model's version before any item
        // is read, so the key checks below see converted data.
        IFeatureConversion conversion = new LineSwitchConverter();

        if (conversion.ConversionPossible(data, version))
        {
            var conversionMessages = new List<string>();

            try
            {
                conversion.ConvertData(data, version, conversionMessages);
            }
            catch (Exception)
            {
                InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_LoadedDataIsNotValid, data.FeatureId));
                return null;
            }
        }
        else
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, data.FeatureId, data.FeatureVersion));
            return null;
        }

        // Values is required even when allowLoadingConfiguration is false, so data without it is
        // refused outright.
        if (!data.ItemData.ContainsKey(FeatureSet.LineSwitch.Values))
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
            return null;
        }

        // Everything loaded goes into this clone, so a rejected load leaves the live model as it
        // was.
        var dataClone = (LineSwitchViewModelData)Model.Clone();

        if (dataClone.HasFadeValues)
        {
            if (!data.ItemData.ContainsKey(FeatureSet.LineSwitch.FadeValues))
            {
                InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
                return null;
            }
        }

        if (Model.HasEnabled)
        {
            if (!data.ItemData.ContainsKey(FeatureSet.LineSwitch.Enabled))
            {
                InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
                return null;
            }
        }

        // A model with no level two support refuses data whose level two flag is true, but still
        // accepts data holding that flag as false or not holding it.
        if (!Data.HasSecondEnabled)
        {
            // Rows[0] assumes at least one row; an empty table throws here instead of being
            // reported.
            if (data.ItemData.ContainsKey(FeatureSet.LineSwitch.LevelTwoEnabled) && (bool)data.ItemData[FeatureSet.LineSwitch.LevelTwoEnabled].FeatureData.Rows[0][FeatureSet.LineSwitch.LevelTwoEnabled])
            {
                InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId));
                return null;
            }
        }

        if (Model.HasEnabled && allowLoadingEnabled)
        {
            var enabledData = data.ItemData[FeatureSet.LineSwitch.Enabled];
            // The cast unboxes the cell, so it must hold a bool; an item that is present but has
            // another type throws InvalidCastException.
            dataClone.FeatureEnabled = (bool)enabledData.FeatureData.Rows[0][FeatureSet.LineSwitch.Enabled];
        }

        if (allowLoadingConfiguration)
        {
            var valueData = data.ItemData[FeatureSet.LineSwitch.Values];
            dataClone.LowVoltageLevel.Value = (int)valueData.FeatureData.Rows[0][FeatureSet.LineSwitch.LowVoltageLevel];
            dataClone.HighVoltageLevel.Value = (int)valueData.FeatureData.Rows[0][FeatureSet.LineSwitch.HighVoltageLevel];
            // MinDimLevel is not part of the saved items, so the current model's value is carried
            // into the clone.
            dataClone.MinDimLevel.Value = Data.MinDimLevel.Value;

            if (dataClone.HasFadeValues)
            {
                var dimmingCurveData = data.ItemData[FeatureSet.LineSwitch.FadeValues];
                dataClone.SwitchOffDelayTime.Value = (int)dimmingCurveData.FeatureData.Rows[0][FeatureSet.LineSwitch.SwitchOffDelayTime];
                dataClone.FadeOnTime.Value = (int)dimmingCurveData.FeatureData.Rows[0][FeatureSet.LineSwitch.FadeOnTime];
                dataClone.FadeOffTime.Value = (int)dimmingCurveData.FeatureData.Rows[0][FeatureSet.LineSwitch.FadeOffTime];
            }

            // For level two, a missing enabled item means false, while missing delay or value
            // items leave the clone's current values in place.
            if (Data.HasSecondEnabled)
            {
                if (data.ItemData.ContainsKey(FeatureSet.LineSwitch.LevelTwoEnabled))
                {
                    var levelTwoEnabledData = data.ItemData[FeatureSet.LineSwitch.LevelTwoEnabled];
                    dataClone.LevelTwoEnabled.Value = (bool)levelTwoEnabledData.FeatureData.Rows[0][FeatureSet.LineSwitch.LevelTwoEnabled];
                }
                else
                {
                    dataClone.LevelTwoEnabled.Value = false;
                }

                if (data.ItemData.ContainsKey(FeatureSet.LineSwitch.LevelTwoDelayTime))
                {
                    var secondDelayData = data.ItemData[FeatureSet.LineSwitch.LevelTwoDelayTime];
                    dataClone.LevelTwoSwitchOffDelayTime.Value =
                        (int)secondDelayData.FeatureData.Rows[0][FeatureSet.LineSwitch.LevelTwoDelayTime];
                }

                if (data.ItemData.ContainsKey(FeatureSet.LineSwitch.LevelTwoValue))
                {
                    var levelTwoValue = data.ItemData[FeatureSet.LineSwitch.LevelTwoValue];
                    dataClone.LevelTwo.Value = (int)levelTwoValue.FeatureData.Rows[0][FeatureSet.LineSwitch.LevelTwoValue];
                }
            }
        }

        // Validation runs on the clone before it is returned, so the caller receives its validity
        // state together with the loaded values.
        dataClone.Validate();

        return dataClone;
    }


    /// <summary>
    /// The script must be a LineSwitchScript or the cast throws; fade and level two reads are
    /// queued only when the script also implements the matching interface.
    /// </summary>
    public override void ReadConfiguration()
    {
        var script = (LineSwitchScript)Script;
        // MinDimLevel is read from the device even though it is never written back in
        // WriteConfiguration.
        ExecuteReadWriteFunction(() => script.QueueMinDimLevelRead(ReadNode), FeatureSet.LineSwitch.MinDimLevel);

        ExecuteReadWriteFunction(() => script.QueueReadLevels(ReadNode), FeatureSet.LineSwitch.Values);

        var lineSwitchScriptV2 = Script as FadeController;
        if (lineSwitchScriptV2 != null)
        {
            ExecuteReadWriteFunction(() => lineSwitchScriptV2.RefreshFadeValues(ReadNode), FeatureSet.LineSwitch.FadeValues);
        }

        var lineSwitchScriptV4 = Script as LineSwitchFeatures;
        if (lineSwitchScriptV4 != null)
        {
            ExecuteReadWriteFunction(() => lineSwitchScriptV4.RefreshEnabled(ReadNode), FeatureSet.LineSwitch.LevelTwoEnabled);
            ExecuteReadWriteFunction(() => lineSwitchScriptV4.RefreshDelay(ReadNode), FeatureSet.LineSwitch.LevelTwoDelayTime);
            ExecuteReadWriteFunction(() => lineSwitchScriptV4.RefreshValue(ReadNode), FeatureSet.LineSwitch.LevelTwoValue);
        }
    }

    /// <summary>
    /// The enable flag is read only for models with HasEnabled, and then the script must be a
    /// LineSwitchFeature.
    /// </summary>
    public override void ReadEnabled()
    {
        if (Model.HasEnabled)
        {
            var script = (LineSwitchFeature)Script;
            ExecuteReadWriteFunction(() => script.QueueReadLineSwitch(ReadNode), FeatureSet.LineSwitch.Enabled);
        }
    }

    /// <summary>
    /// Writes mirror ReadConfiguration, except MinDimLevel, using the live model's values at the
    /// moment each lambda runs.
    /// </summary>
    public override void WriteConfiguration()
    {
        #region Values

        var script = (LineSwitchScript)Script;
        // Argument order is high level, then low level, then the node.
        ExecuteReadWriteFunction(() => script.SetVoltageLevels(Data.HighVoltageLevel.Value, Data.LowVoltageLevel.Value, WriteNode), FeatureSet.LineSwitch.Values);

        var lineSwitchScriptV2 = Script as FadeController;
        if (lineSwitchScriptV2 != null)
        {
            ExecuteReadWriteFunction(() => lineSwitchScriptV2.ApplyFadeValues(
                Data.FadeOnTime.Value, Data.SwitchOffDelayTime.Value, Data.FadeOffTime.Value, WriteNode), FeatureSet.LineSwitch.FadeValues
            );
        }

        var lineSwitchScriptV4 = Script as LineSwitchFeatures;
        if (lineSwitchScriptV4 != null)
        {
            ExecuteReadWriteFunction(
                () => lineSwitchScriptV4.ApplyEnabled(Data.LevelTwoEnabled.Value, WriteNode), FeatureSet.LineSwitch.LevelTwoEnabled
            );
            ExecuteReadWriteFunction(
                () => lineSwitchScriptV4.ApplyDelay(Data.LevelTwoSwitchOffDelayTime.Value, WriteNode), FeatureSet.LineSwitch.LevelTwoDelayTime
            );
            ExecuteReadWriteFunction(
                () => lineSwitchScriptV4.ApplyValue(Data.LevelTwo.Value, WriteNode), FeatureSet.LineSwitch.LevelTwoValue
            );
        }

        #endregion
    }

    /// <summary>
    /// Like ReadEnabled, this does nothing for models without HasEnabled.
    /// </summary>
    public override void WriteEnabled()
    {
        if (Model.HasEnabled)
        {
            var script = (LineSwitchFeature)Script;
            ExecuteReadWriteFunction(() => script.QueueWriteLineSwitch(Model.FeatureEnabled, WriteNode), FeatureSet.LineSwitch.Enabled);
        }
    }

    /// <summary>
    /// Takes the script's table for the given item name and copies its first row into TempData; a
    /// name matching none of the branches is ignored.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // Every branch reads Rows[0], so the script must hand back at least one row for any name
        // it reports, and each cast requires the exact stored type.
        var tableDir = Script.GetData(featureName);
        if (featureName == FeatureSet.LineSwitch.Enabled)
        {
            TempData.FeatureEnabled = (bool)tableDir.Rows[0][FeatureSet.LineSwitch.Enabled];
        }
        else if (featureName == FeatureSet.LineSwitch.MinDimLevel)
        {
            TempData.MinDimLevel.Value = (int)tableDir.Rows[0][FeatureSet.LineSwitch.MinDimLevel];
        }
        else if (featureName == FeatureSet.LineSwitch.Values)
        {
            TempData.LowVoltageLevel.Value = (int)tableDir.Rows[0][FeatureSet.LineSwitch.LowVoltageLevel];
            TempData.HighVoltageLevel.Value = (int)tableDir.Rows[0][FeatureSet.LineSwitch.HighVoltageLevel];

        }
        else if (featureName == FeatureSet.LineSwitch.FadeValues)
        {
            TempData.FadeOnTime.Value = (int)tableDir.Rows[0][FeatureSet.LineSwitch.FadeOnTime];
            TempData.SwitchOffDelayTime.Value = (int)tableDir.Rows[0][FeatureSet.LineSwitch.SwitchOffDelayTime];
            TempData.FadeOffTime.Value = (int)tableDir.Rows[0][FeatureSet.LineSwitch.FadeOffTime];
        }
        else if (featureName == FeatureSet.LineSwitch.LevelTwoEnabled)
        {
            TempData.LevelTwoEnabled.Value = (bool)tableDir.Rows[0][FeatureSet.LineSwitch.LevelTwoEnabled];
        }
        else if (featureName == FeatureSet.LineSwitch.LevelTwoDelayTime)
        {
            TempData.LevelTwoSwitchOffDelayTime.Value = (int)tableDir.Rows[0][FeatureSet.LineSwitch.LevelTwoDelayTime];
        }
        else if (featureName == FeatureSet.LineSwitch.LevelTwoValue)
        {
            TempData.LevelTwo.Value = (int)tableDir.Rows[0][FeatureSet.LineSwitch.LevelTwoValue];
        }
    }
}
