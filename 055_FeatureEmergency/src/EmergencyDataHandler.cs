using FeatureEmergency;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;
using System;
using System.Data;
using FeatureGenerics;

/// <summary>
///     Definition of the <see cref="EmergencyDataHandler" /> class.
/// </summary>
internal class EmergencyDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="EmergencyDataHandler" /> class.
    /// </summary>
    /// <param name="viewModel">
    ///     The <see cref="EmergencyViewModel" /> instance.
    /// </param>
    public EmergencyDataHandler(EmergencyViewModel viewModel)
        : base(viewModel, FeatureSet.Emergency)
    {
    }

    /// <summary>
    ///     Gets the <see cref="EmergencyViewModelData" /> instance for acknowledged device state.
    /// </summary>
    private EmergencyViewModelData DeviceState
    {
        get { return (EmergencyViewModelData)Model; }
    }

    /// <summary>
    ///     Gets the <see cref="EmergencyViewModelData" /> instance for the latest states received from the device.
    /// </summary>
    private EmergencyViewModelData SendToDeviceState
    {
        get { return (EmergencyViewModelData)TempModel; }
    }

    /// <summary>
    ///     Checks if the set data is valid and can be saved.
    /// </summary>
    /// <returns>
    ///     Returns <c>true</c>, if the data is valid, otherwise <c>false</c>.
    /// </returns>
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    ///     Gets the feature data of the view model, to be saved to a file: the four items that
    ///     <see cref="SetFeatureData" /> reads back.
    /// </summary>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        var featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
        if (!Model.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);
            return featureData;
        }

        if (!allowSaving)
        {
            return featureData;
        }

        AddItem(featureData, FeatureSet.Emergency.EmergencyLevel, typeof(int), DeviceState.EmergencyLevel.Value);
        AddItem(featureData, FeatureSet.Emergency.EmergencyEnabled, typeof(bool), DeviceState.FeatureEnabled);
        AddItem(featureData, FeatureSet.Emergency.EmergencyDimmingEnabled, typeof(bool), DeviceState.DimmingEnabled.Value);
        AddItem(featureData, FeatureSet.Emergency.EmergencyLevelInArcPower, typeof(bool), DeviceState.LevelInArcPower);
        return featureData;
    }

    private static void AddItem(FeatureData featureData, string itemName, Type type, object value)
    {
        var table = new DataTable(itemName);
        table.Columns.Add(itemName, type);
        table.Rows.Add(value);
        featureData.ItemData.Add(itemName, new FeatureItemData { ItemName = itemName, FeatureData = table });
    }

    /// <summary>
    ///     Sets the feature data to view model.
    /// </summary>
    /// <param name="data">
    ///     The <see cref="FeatureData" /> which contains the feature data read from file.
    /// </param>
    /// <param name="allowLoadingEnabled">
    ///     The <see cref="bool" /> which contains information to load enabled state while loading the file.
    /// </param>
    /// <param name="allowLoadingConfiguration">
    ///     A <see cref="Boolean" /> which contains information to load configuration features while loading the file.
    /// </param>
    /// <returns>
    ///     A <see cref="FeatureViewModel" /> which is a clone of current feature view model where file data is set.
    /// </returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // All four items must be present, otherwise an error is reported and null is returned, so
        // callers must handle a null result.
        if (data.ItemData.ContainsKey(FeatureSet.Emergency.EmergencyLevel) == false
            || data.ItemData.ContainsKey(FeatureSet.Emergency.EmergencyEnabled) == false
            || data.ItemData.ContainsKey(FeatureSet.Emergency.EmergencyDimmingEnabled) == false
            || data.ItemData.ContainsKey(FeatureSet.Emergency.EmergencyLevelInArcPower) == false)
        {
            var errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            InvokeErrorMessage(errorMessage, null);
            return null;
        }

        // Work on a copy so the model keeps the device state; the caller gets a separate view
        // model filled from the file.
        var fileState = (EmergencyViewModelData)Model.Clone();

        FeatureItemData featureData;
        // This check always passes after the guard above; the level is read first because the arc
        // power conversion below rewrites it.
        if (data.ItemData.ContainsKey(FeatureSet.Emergency.EmergencyLevel))
        {
            featureData = data.ItemData[FeatureSet.Emergency.EmergencyLevel];
            // Only the first row of the table is read; an empty table throws rather than falling
            // back to the model value.
            fileState.EmergencyLevel.Value = (int)featureData.FeatureData.Rows[0][FeatureSet.Emergency.EmergencyLevel];
        }

        if (data.ItemData.ContainsKey(FeatureSet.Emergency.EmergencyEnabled))
        {
            featureData = data.ItemData[FeatureSet.Emergency.EmergencyEnabled];
            fileState.FeatureEnabled = (bool)featureData.FeatureData.Rows[0][FeatureSet.Emergency.EmergencyEnabled];
        }

        // Dimming is taken from the file only when the device supports it; otherwise the cloned
        // device value is kept.
        if (DeviceState.HasDimmingOption && data.ItemData.ContainsKey(FeatureSet.Emergency.EmergencyDimmingEnabled))
        {
            featureData = data.ItemData[FeatureSet.Emergency.EmergencyDimmingEnabled];
            fileState.DimmingEnabled.Value = (bool)featureData.FeatureData.Rows[0][FeatureSet.Emergency.EmergencyDimmingEnabled];
        }

        if (data.ItemData.ContainsKey(FeatureSet.Emergency.EmergencyLevelInArcPower))
        {
            featureData = data.ItemData[FeatureSet.Emergency.EmergencyLevelInArcPower];
            var isLevelFormatInArcPower = (bool)featureData.FeatureData.Rows[0][FeatureSet.Emergency.EmergencyLevelInArcPower];
            // The level is converted only when the file's format differs from the device's, so a
            // value is never converted twice.
            if (isLevelFormatInArcPower != DeviceState.LevelInArcPower)
            {
                // A file level in arc power becomes a light level, and a light level becomes arc
                // power, to match the device format.
                fileState.EmergencyLevel.Value = isLevelFormatInArcPower
                    ? Dali.ArcPowerToLightLevel(fileState.EmergencyLevel.Value)
                    : Dali.LightLevelToArcPower(fileState.EmergencyLevel.Value);
            }
        }

        // else nothing, as no reading functionality is necessary, as we do not have any knowledge about the node which represents the LevelInArcPower.
        // This setting is for filehandlers only and has influence on how to calculate the EmergencyLevel.

        fileState.Validate();
        return fileState;
    }

    /// <summary>
    ///     Performs the reading the configure feature values.
    /// </summary>
    public override void ReadConfiguration()
    {
        // The script is cast to EmergencyFeatureScript, so an emergency handler with any other
        // script throws here.
        var emergencyScript = (EmergencyFeatureScript)Script;

        ExecuteReadWriteFunction(() => { emergencyScript.ResetLevelAndRefresh(ReadNode); }, FeatureSet.Emergency.EmergencyLevel);

        // The dimming setting is read and written only on devices that have the dimming option.
        if (DeviceState.HasDimmingOption)
        {
            ExecuteReadWriteFunction(() => { emergencyScript.ResetDimmingAndRefresh(ReadNode); }, FeatureSet.Emergency.EmergencyDimmingEnabled);
        }
    }

    /// <summary>
    ///     Performs the reading of enable states for the features.
    /// </summary>
    public override void ReadEnabled()
    {
        var emergencyScript = (EmergencyFeatureScript)Script;
        ExecuteReadWriteFunction(() => { emergencyScript.ResetEnabledAndRefresh(ReadNode); }, FeatureSet.Emergency.EmergencyEnabled);
    }

    /// <summary>
    ///     Performs the setting of enable value in the device.
    /// </summary>
    public override void WriteConfiguration()
    {
        var emergencyScript = (EmergencyFeatureScript)Script;

        // Writes send the acknowledged device state, not the state last received from the device.
        ExecuteReadWriteFunction(() => { emergencyScript.SetEmergencyLevel(DeviceState.EmergencyLevel.Value, WriteNode); }, FeatureSet.Emergency.EmergencyLevel);

        if (DeviceState.HasDimmingOption)
        {
            ExecuteReadWriteFunction(() => { emergencyScript.SetDimmingEnabled(DeviceState.DimmingEnabled.Value, WriteNode); }, FeatureSet.Emergency.EmergencyDimmingEnabled);
        }
    }

    /// <summary>
    ///     Performs the writing of enable states for the feature values.
    /// </summary>
    public override void WriteEnabled()
    {
        var emergencyScript = (EmergencyFeatureScript)Script;
        ExecuteReadWriteFunction(() => { emergencyScript.SetEmergencyEnabled(DeviceState.FeatureEnabled, WriteNode); }, FeatureSet.Emergency.EmergencyEnabled);
    }

    /// <summary>
    ///     Handles the given feature data, that is received from device.
    /// </summary>
    /// <param name="featureName">
    ///     The <see cref="string" /> which represents the feature for which the data is received.
    /// </param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // Values received from the device go into the received-state model, not the acknowledged
        // one; unknown feature names are ignored.
        var data = Script.GetData(featureName);
        if (featureName == FeatureSet.Emergency.EmergencyLevel)
        {
            // The cast assumes the level column holds an int, and a different stored type throws.
            SendToDeviceState.EmergencyLevel.Value = (int)data.Rows[0][FeatureSet.Emergency.EmergencyLevel];
        }
        else if (featureName == FeatureSet.Emergency.EmergencyEnabled)
        {
            SendToDeviceState.FeatureEnabled = (bool)data.Rows[0][FeatureSet.Emergency.EmergencyEnabled];
        }
        else if (featureName == FeatureSet.Emergency.EmergencyDimmingEnabled)
        {
            SendToDeviceState.DimmingEnabled.Value = (bool)data.Rows[0][FeatureSet.Emergency.EmergencyDimmingEnabled];
        }
    }
}
