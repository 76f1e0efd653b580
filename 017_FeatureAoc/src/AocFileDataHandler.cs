/*
 * Moves AOC feature settings between the view model, file data and the device script.
 * GetFeatureData packs the enabled flag and value into one-row DataTables keyed by feature name,
 * and SetFeatureData reads them back into a validated clone of the model. The Read and Write
 * overrides pick device calls by testing the runtime type of Script, and the first type that
 * matches wins. HandleFeatureDataReceived then copies the data the script returns, mostly into
 * TempModel.
 */
using System.Data;
using FeatureAoc;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using DeviceLayerInterface;
using Utility;

internal class AocFileDataHandler : FeatureDataHandlerBase, IFileDataHandler {
    public AocFileDataHandler(AocViewModel viewModel) : base(viewModel, FeatureSet.Aoc) {}

    /// <summary>
    /// Hides the base Model with a typed view; the cast throws if the base model is not an
    /// AocViewModelData.
    /// </summary>
    new AocViewModelData Model => (AocViewModelData)base.Model;
    new AocViewModelData TempModel => (AocViewModelData)base.TempModel;

    /// <summary>
    /// Saving is allowed only when the model's validation passed; GetFeatureData checks the same
    /// flag.
    /// </summary>
    public bool IsDataValidForSaving() {
        return Model.IsValid;
    }

    /// <summary>
    /// Collects data from view model for saving
    /// </summary>
    /// <returns>FeatureData object</returns>
    /// <param name="allowSaving">If false no data will be collected</param>
    public FeatureData GetFeatureData(bool allowSaving) {
        // The header is always built, so callers get a FeatureData even when no items are added.
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model raises an error and returns the header with no items, while allowSaving
        // set to false returns it silently.
        if (Model.IsValid)
        {
            if (allowSaving == false)
            {
                return featureData;
            }

            // Each setting becomes its own item holding a one-column, one-row table named after
            // the feature key; SetFeatureData reads these same keys back.
            FeatureItemData itemDataEnabled = new FeatureItemData();
            itemDataEnabled.ItemName = FeatureSet.Aoc.Enabled;
            DataTable dataTableEnabled = new DataTable(FeatureSet.Aoc.Enabled);
            dataTableEnabled.Columns.Add(FeatureSet.Aoc.Enabled, typeof(bool));
            dataTableEnabled.Rows.Add(Model.FeatureEnabled);
            itemDataEnabled.FeatureData = dataTableEnabled;
            featureData.ItemData.Add(itemDataEnabled.ItemName, itemDataEnabled);

            FeatureItemData itemData = new FeatureItemData();
            itemData.ItemName = FeatureSet.Aoc.Value;
            DataTable dataTable = new DataTable(FeatureSet.Aoc.Value);
            dataTable.Columns.Add(FeatureSet.Aoc.Value, typeof(int));
            // The value is stored as an int column, matching the int cast used when loading.
            dataTable.Rows.Add(Model.AocValue.Value);
            itemData.FeatureData = dataTable;
            featureData.ItemData.Add(itemData.ItemName, itemData);
        }
        else
        {
            InvokeErrorMessage(FeatureAocStrings.DataHandler_Error_DataNotValidWhileSaving, null);
        }

        return featureData;
    }

    /// <summary>
    /// Sets the data from FeatureData into view model
    /// </summary>
    /// <returns>A cloned AocViewModelData so original will not be affected by changes to this object</returns>
    /// <param name="data">Data containing the data to set to the view model</param>
    /// <param name="allowLoadingEnabled">If true feature enabled values will be set to view model, otherwise not</param>
    /// <param name="allowLoadingConfiguration">If true configuration/settings values will be set to view model, otherwise not</param>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration) {
        // Both keys must be present, otherwise an error is raised and null is returned instead of
        // a model.
        if (data.ItemData.ContainsKey(FeatureSet.Aoc.Enabled) && data.ItemData.ContainsKey(FeatureSet.Aoc.Value)) {
            // Changes go to a clone, so the live Model is untouched until the caller applies the
            // result.
            AocViewModelData clone = (AocViewModelData)Model.Clone();

            if (allowLoadingEnabled) {
                FeatureItemData enabledItem = data.ItemData[FeatureSet.Aoc.Enabled];
                // Expects at least one row and a bool in the column named after the key; the cast
                // fails on other types.
                clone.FeatureEnabled = (bool)enabledItem.FeatureData.Rows[0][FeatureSet.Aoc.Enabled];
                // The PWM enable state is kept equal to the loaded feature enable state.
                clone.PwmEnabled = clone.FeatureEnabled;
            }

            if (allowLoadingConfiguration && data.ItemData.ContainsKey(FeatureSet.Aoc.Value)) {
                FeatureItemData item = data.ItemData[FeatureSet.Aoc.Value];
                clone.AocValue.Value = (int)item.FeatureData.Rows[0][FeatureSet.Aoc.Value];
                // PwmWidth is derived from the clone after its value is set, so it matches the
                // newly loaded value.
                clone.PwmWidth = AocUtility.CalculatePwmWidthValue(clone);
            }

            // Validation runs on the clone even when neither flag allowed loading, so the result
            // still carries a fresh validity state.
            clone.Validate();

            return clone;
        } else {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return null;
        }
    }

    public override void ReadEnabled()
    {
        // AocFeatureScript queues a node read; otherwise a NodeFeatureScript gets a reset call,
        // and any other script type reads nothing.
        var aocScript = Script as AocFeatureScript;

        if (aocScript == null)
        {
            var aocPwmScript = Script as NodeFeatureScript;

            if (aocPwmScript != null)
            {
                ExecuteReadWriteFunction(() => aocPwmScript.ResetEnabledFeature(ReadNode), FeatureSet.Aoc.Enabled);
            }
        }
        else
        {
            ExecuteReadWriteFunction(() => aocScript.QueueNodeEnabledRead(ReadNode), FeatureSet.Aoc.Enabled);
        }
    }

    public override void ReadConfiguration()
    {
        // An AocFeatureScript reads only the value, and the method returns early so the other
        // branches are never tried.
        var aocScript = Script as AocFeatureScript;

        if (aocScript != null)
        {
            ExecuteReadWriteFunction(() => aocScript.QueueNodeValueRead(ReadNode), FeatureSet.Aoc.Value);
            return;
        }

        // AocMemoryHandler resets the value and the PWM control, and AocFeatureController also
        // resets the ALO enabled state between them.
        var aocPwmScriptV1 = Script as AocMemoryHandler;

        if (aocPwmScriptV1 != null)
        {
            ExecuteReadWriteFunction(() => aocPwmScriptV1.ResetValueFeature(ReadNode), FeatureSet.Aoc.Value);
            ExecuteReadWriteFunction(() => aocPwmScriptV1.ResetPwmFeature(ReadNode), FeatureSet.Aoc.PwmCtrl);
        }
        else
        {
            var aocPwmScriptV2 = Script as AocFeatureController;

            if (aocPwmScriptV2 != null)
            {
                ExecuteReadWriteFunction(() => aocPwmScriptV2.ResetValueFeature(ReadNode), FeatureSet.Aoc.Value);
                ExecuteReadWriteFunction(() => aocPwmScriptV2.ResetAloState(ReadNode), FeatureSet.Aoc.AloEnabled);
                ExecuteReadWriteFunction(() => aocPwmScriptV2.ResetPwmFeature(ReadNode), FeatureSet.Aoc.PwmCtrl);
            }
        }
    }

    public override void WriteEnabled()
    {
        // The enable flag comes from Model, so it must be current before this is called.
        if (Script is AocFeatureScript aocScript)
        {
            ExecuteReadWriteFunction(() => aocScript.QueueNodeEnabled(Model.FeatureEnabled, WriteNode), FeatureSet.Aoc.Enabled);
        }
        else
        {
            var aocPwmScript = Script as NodeFeatureScript;

            if (aocPwmScript != null)
            {
                ExecuteReadWriteFunction(() => aocPwmScript.SetEnabledFeature(Model.FeatureEnabled, WriteNode), FeatureSet.Aoc.Enabled);
            }
        }
    }

    public override void WriteConfiguration()
    {
        // With a ToggleBankHandler the value is written only while the feature is enabled, and the
        // method returns either way, so the later branches are skipped even when nothing is
        // written.
        var scriptLsb = Script as ToggleBankHandler;
        if (scriptLsb != null)
        {
            if (Model.FeatureEnabled)
            {
                ExecuteReadWriteFunction(() => scriptLsb.QueueNodeValue(Model.AocValue.Value, WriteNode), FeatureSet.Aoc.Value);
            }
            return;
        }

        var aocScript = Script as AocFeatureScript;
        if (aocScript != null)
        {
            ExecuteReadWriteFunction(() => aocScript.QueueNodeValue(Model.AocValue.Value, WriteNode), FeatureSet.Aoc.Value);
            return;
        }

        var script = Script as AocMemoryHandler;
        if (script != null)
        {
            // The value is written first, then PWM control with the enable flag and the width from
            // the model.
            ExecuteReadWriteFunction(() => script.SetValueFeature(Model.AocValue.Value, WriteNode), FeatureSet.Aoc.Value);

            ExecuteReadWriteFunction(() => script.SetPwmFeature(Model.FeatureEnabled, Model.PwmWidth, WriteNode), FeatureSet.Aoc.PwmCtrl);
        }
        else
        {
            var script2 = Script as AocFeatureController;

            if (script2 != null)
            {
                ExecuteReadWriteFunction(() => script2.SetValueFeature(Model.AocValue.Value, WriteNode), FeatureSet.Aoc.Value);
                ExecuteReadWriteFunction(() => script2.SetPwmFeature(Model.FeatureEnabled, Model.PwmWidth, WriteNode), FeatureSet.Aoc.PwmCtrl);
            }
        }
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // Enabled, Value and PwmCtrl updates are ignored while TempModel.IsAocWrite is set; the
        // ALO items below are copied in every case.
        if (featureName == FeatureSet.Aoc.Enabled) {
            if (!TempModel.IsAocWrite) {
                var t = Script.GetData(featureName);
                TempModel.FeatureEnabled = t.Rows[0].Field<bool>(FeatureSet.Aoc.Enabled);
            }
        } else if (featureName == FeatureSet.Aoc.Value) {
            if (!TempModel.IsAocWrite)
            {
                var tDataCoarsePot = Script.GetData(featureName);
                var val = tDataCoarsePot.Rows[0].Field<int>(FeatureSet.Aoc.Value);
                bool isAltToggleBankHandler = Script is AltToggleBankHandler;
                // A value equal to ConstantLookup.ol(2) is dropped unless the script is an
                // AltToggleBankHandler. For example, if the device returns that exact value from
                // another script type, TempModel keeps its previous value.
                bool ignoreValue = !isAltToggleBankHandler && val == ConstantLookup.ol(2);
                if (!ignoreValue)
                {
                    TempModel.AocValue.Value = tDataCoarsePot.Rows[0].Field<int>(FeatureSet.Aoc.Value);
                }
            }
        } else if (featureName == FeatureSet.Aoc.PwmCtrl) {
            if (!TempModel.IsAocWrite) {
                // Period
                var tData = Script.GetData(FeatureSet.Aoc.PwmPeriod);
                // The period goes into Model, while width and enabled go into TempModel.
                Model.PwmPeriod = tData.Rows[0].Field<int>(FeatureSet.Aoc.PwmPeriod);
                // Width
                tData = Script.GetData(FeatureSet.Aoc.PwmPulseWidth);
                TempModel.PwmWidth = tData.Rows[0].Field<int>(FeatureSet.Aoc.PwmPulseWidth);
                // Enabled
                tData = Script.GetData(FeatureSet.Aoc.PwmEnabled);
                TempModel.PwmEnabled = tData.Rows[0].Field<bool>(FeatureSet.Aoc.PwmEnabled);
            }

        } else if (featureName == FeatureSet.Aoc.AloValue) {
            var tData = Script.GetData(featureName);
            // The ALO items use direct casts on the row, so each column must hold exactly an int
            // or a bool.
            TempModel.AloValue = (int)tData.Rows[0][FeatureSet.Aoc.AloValue];
        } else if (featureName == FeatureSet.Aoc.AloEnabled) {
            var tData = Script.GetData(featureName);
            TempModel.AloEnabled = (bool)tData.Rows[0][FeatureSet.Aoc.AloEnabled];
        } else if (featureName == FeatureSet.Aoc.AloPwmEnabled) {
            var tData = Script.GetData(featureName);
            TempModel.AloPwmEnabled = (bool)tData.Rows[0][FeatureSet.Aoc.AloPwmEnabled];
        }
    }
}
