/*
 * Moves EOL feature data between the device script, the in-memory view model and FeatureData
 * structures used for configuration files. Script results for the Enabled and Value items are
 * loaded into the temporary model. File data is loaded into a clone of the current model, which is
 * validated and returned. Saving builds one single-column, single-row table per item, keyed by
 * item name, so the file-loading path can find them. Reads and writes are wrapped as deferred
 * actions and passed, with the item name, to ExecuteReadWriteFunction.
 */
using FeatureEol;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System;
using System.Data;
using Utility;

internal class EolDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public EolDataHandler(EOLViewModel model) : base(model, FeatureSet.Eol)
    {
    }

    /// <summary>
    /// Casts the base Model to the EOL type, so an incompatible model makes every use of this
    /// property throw InvalidCastException.
    /// </summary>
    private EOLViewModelData EolModel
    {
        get
        {
            return (EOLViewModelData)base.Model;
        }
    }

    private EOLViewModelData TempEolModel
    {
        get
        {
            return (EOLViewModelData)base.TempModel;
        }
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // Data is fetched for any feature name, but only the Enabled and Value items are loaded;
        // other names are ignored.
        DataTable data = base.Script.GetData(featureName);

        if (featureName == FeatureSet.Eol.Enabled)
        {
            // Script results go into the temporary model rather than Model, so the current values
            // stay unchanged here.
            this.LoadEnabled(data, this.TempEolModel);
        }
        else if (featureName == FeatureSet.Eol.Value)
        {
            this.LoadValue(data, this.TempEolModel);
        }
    }

    public bool IsDataValidForSaving()
    {
        return this.Model.IsValid;
    }

    /// <summary>Creation of FeatureData structure with appropriate signals and its values which should be saved in configuration file</summary>
    /// <returns>FeatureData structure with data specific for given feature</returns>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // The structure is created before the validity check, so an invalid model still yields a
        // FeatureData carrying only its identifiers after the error is reported.
        FeatureData featureData = new FeatureData(base.FeatureId, this.Model.FeatureIdExtension, this.Model.FeatureVersion);

        if (!this.Model.IsValid)
        {
            string message = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, base.FeatureId);
            base.InvokeErrorMessage(message, null);
        }
        else if (allowSaving)
        {
            // When allowSaving is false, no item tables are added. Each item is keyed by its
            // ItemName, which matches the keys SetFeatureData looks up.
            DataTable table = this.CreateEnabledTable();
            FeatureItemData featureItemData = new FeatureItemData();
            featureItemData.ItemName = FeatureSet.Eol.Enabled;
            featureItemData.FeatureData = table;
            featureData.ItemData.Add(featureItemData.ItemName, featureItemData);

            DataTable valueTable = this.CreateValueTable();
            FeatureItemData valueItemData = new FeatureItemData();
            valueItemData.ItemName = FeatureSet.Eol.Value;
            valueItemData.FeatureData = valueTable;
            featureData.ItemData.Add(valueItemData.ItemName, valueItemData);
        }

        return featureData;
    }

    /// <summary>Restore model values basing on data from FeatureData structure which were read from file</summary>
    /// <returns>Filled feature model</returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Both items must be present even if only one of the loading flags is set; a missing item
        // reports an error and the method returns null.
        if (!data.ItemData.ContainsKey(FeatureSet.Eol.Enabled) || !data.ItemData.ContainsKey(FeatureSet.Eol.Value))
        {
            string message = string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, base.FeatureId);
            base.InvokeErrorMessage(message, null);
        }
        else
        {
            // Loading into a clone leaves the current Model untouched. The caller receives a
            // separate, validated model.
            EOLViewModelData loadedModel = (EOLViewModelData)base.Model.Clone();

            if (allowLoadingEnabled)
            {
                DataTable table = data.ItemData[FeatureSet.Eol.Enabled].FeatureData;
                this.LoadEnabled(table, loadedModel);
            }

            if (allowLoadingConfiguration)
            {
                DataTable table2 = data.ItemData[FeatureSet.Eol.Value].FeatureData;
                this.LoadValue(table2, loadedModel);
            }

            // Validation runs after both optional loads, so status reflects the combined loaded
            // values.
            loadedModel.Validate();
            return loadedModel;
        }

        return null;
    }

    public override void ReadEnabled()
    {
        EolScript eolScript = (EolScript)base.Script;
        // The delegate only queues the read when ExecuteReadWriteFunction invokes it, with
        // ReadNode as the callback.
        Action action = delegate
        {
            eolScript.QueueEnabledRead(this.ReadNode);
        };
        base.ExecuteReadWriteFunction(action, FeatureSet.Eol.Enabled);
    }

    public override void ReadConfiguration()
    {
        EolScript eolScript = (EolScript)base.Script;
        Action action = delegate
        {
            eolScript.QueueValueRead(this.ReadNode);
        };
        base.ExecuteReadWriteFunction(action, FeatureSet.Eol.Value);
    }

    public override void WriteEnabled()
    {
        EolScript eolScript = (EolScript)base.Script;
        Action action = delegate
        {
            eolScript.QueueEnabledWrite(this.Model.FeatureEnabled, this.WriteNode);
        };
        base.ExecuteReadWriteFunction(action, FeatureSet.Eol.Enabled);
    }

    public override void WriteConfiguration()
    {
        EolScript eolScript = (EolScript)base.Script;
        Action action = delegate
        {
            // The value is read from EolModel when the delegate runs, not when it is created.
            eolScript.QueueValueWrite(this.EolModel.EOLValue.Value, this.WriteNode);
        };
        base.ExecuteReadWriteFunction(action, FeatureSet.Eol.Value);
    }

    private DataTable CreateEnabledTable()
    {
        DataTable dataTable = new DataTable(FeatureSet.Eol.Enabled);
        dataTable.Columns.Add(FeatureSet.Eol.Enabled, typeof(bool));
        // The table holds exactly one row, which is the shape LoadEnabled accepts.
        dataTable.Rows.Add(base.Model.FeatureEnabled);
        return dataTable;
    }

    private DataTable CreateValueTable()
    {
        DataTable dataTable = new DataTable(FeatureSet.Eol.Value);
        dataTable.Columns.Add(FeatureSet.Eol.Value, typeof(int));
        dataTable.Rows.Add(this.EolModel.EOLValue.Value);
        return dataTable;
    }

    private void LoadEnabled(DataTable table, EOLViewModelData model)
    {
        // The model changes only when the column exists and there is exactly one row; zero or
        // several rows are silently ignored. The bool cast throws if the cell holds DBNull or
        // another type.
        if (table.Columns.Contains(FeatureSet.Eol.Enabled) && table.Rows.Count == 1)
        {
            model.FeatureEnabled = (bool)table.Rows[0][FeatureSet.Eol.Enabled];
        }
    }

    private void LoadValue(DataTable table, EOLViewModelData model)
    {
        if (table.Columns.Contains(FeatureSet.Eol.Value) && table.Rows.Count == 1)
        {
            // Unboxing with (int) requires the cell to hold an int; a long or a string would throw
            // InvalidCastException.
            model.EOLValue.Value = (int)table.Rows[0][FeatureSet.Eol.Value];
        }
    }
}
