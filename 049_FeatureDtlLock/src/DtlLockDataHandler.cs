/*
 * Moves a single enabled flag for the lock feature between the view models, a file-style
 * FeatureData table and the script. SetFeatureData copies the flag from a loaded table into a
 * clone of the model. GetFeatureData builds a one-column table from the model when saving.
 * HandleFeatureDataReceived pulls the flag from the script into the model being edited. The Read
 * and Write overrides run script calls through ExecuteReadWriteFunction under the same Enabled
 * item name that the tables use.
 */
using FeatureDtlLock;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System.Data;
using Utility;

// DataHandler class to communicate with the system
internal class DtlLockDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public DtlLockDataHandler(FeatureViewModel viewModel)
        : base(viewModel, FeatureSet.DtlLock)
    {
    }

    // Feature model
    private DtlLockViewModelData OriginalModel => (DtlLockViewModelData)this.Model;

    // Feature model being edited
    private DtlLockViewModelData ObservedModel => (DtlLockViewModelData)this.TempModel;

    public bool IsDataValidForSaving()
    {
        return this.Model.IsValid;
    }

    /// <summary>
    /// Works on a clone, so the current model is not changed here; if either flag is false, the
    /// clone comes back unchanged apart from validation.
    /// </summary>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Clone original model to update
        var updateModel = (DtlLockViewModelData)this.OriginalModel.Clone();

        if (allowLoadingEnabled && allowLoadingConfiguration)
        {
            FeatureItemData current = data.ItemData[FeatureSet.DtlLock.Enabled];

            if (current.FeatureData != null)
            {
                // The loop breaks after its first pass, so only row 0 is used; an empty table
                // leaves the cloned flag as it was.
                for (int i = 0; i < current.FeatureData.Rows.Count; ++i)
                {
                    bool first = (bool)current.FeatureData.Rows[i][FeatureSet.DtlLock.Enabled];

                    updateModel.SuspendEvents();

                    {
                        updateModel.FeatureEnabled = first;
                    }

                    updateModel.ResumeEvents();

                    break;
                }
            }
        }

        // Validate the final result
        updateModel.Validate();

        return updateModel;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        var itemData = new FeatureData(this.FeatureId, this.Model.FeatureIdExtension, this.Model.FeatureVersion);

        // An invalid model reports an error and still returns a FeatureData with no items, so
        // callers get an empty, non-null result.
        if (!this.OriginalModel.IsValid)
        {
            string message = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, this.FeatureId);
            this.InvokeErrorMessage(message);

            return itemData;
        }

        // When saving is not allowed or the model has no enabled item, the returned FeatureData
        // stays empty.
        if (allowSaving)
        {
            if (this.Model.HasEnabled)
            {
                var data = new DataTable(FeatureSet.DtlLock.Enabled);
                data.Columns.Add(FeatureSet.DtlLock.Enabled, typeof(bool));
                // One bool column with one row is the same shape SetFeatureData reads back from
                // row 0.
                data.Rows.Add(this.OriginalModel.FeatureEnabled);

                var item = new FeatureItemData
                {
                    ItemName = FeatureSet.DtlLock.Enabled,
                    FeatureData = data
                };

                itemData.ItemData.Add(item.ItemName, item);
            }
        }

        return itemData;
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable first = null;
        bool enabled = false;
        if (featureName == FeatureSet.DtlLock.Enabled)
        {
            // Reads row 0 of the script's table, so that table must have at least one row; the
            // value goes into the edited model, not the original.
            if (this.ObservedModel.HasEnabled)
            {
                first = this.Script.GetData(FeatureSet.DtlLock.Enabled);
                enabled = first.Rows[0].Field<bool>(FeatureSet.DtlLock.Enabled);
                this.ObservedModel.FeatureEnabled = enabled;
            }
        }
    }

    // read from my script
    public override void ReadEnabled()
    {
        // The script call is skipped entirely when the model has no enabled item.
        if (this.Model.HasEnabled == true)
        {
            DtlLockScript dtlLockScript = (LockedBankWriter)this.Script;
            this.ExecuteReadWriteFunction(() =>
            {
                dtlLockScript.ClearLockState(this.ReadNode);
            }, FeatureSet.DtlLock.Enabled);
        }
    }

    // Write to my script
    public override void WriteEnabled()
    {
        if (this.Model.HasEnabled == true)
        {
            DtlLockScript dtlLockScript = (LockedBankWriter)this.Script;
            this.ExecuteReadWriteFunction(() =>
            {
                dtlLockScript.SetLockState(this.Model.FeatureEnabled, this.WriteNode);
            }, FeatureSet.DtlLock.Enabled);
        }
    }

    // Read from my script
    public override void ReadConfiguration()
    {
        // Unlike ReadEnabled, this runs without checking HasEnabled.
        DtlLockScript script = (LockedBankWriter)this.Script;
        this.ExecuteReadWriteFunction(() =>
        {
            script.ClearLockState(this.ReadNode);
        }, FeatureSet.DtlLock.Enabled);
    }

    // Write to my script
    public override void WriteConfiguration()
    {
        // Unlike WriteEnabled, this runs without checking HasEnabled.
        DtlLockScript script = (LockedBankWriter)this.Script;
        this.ExecuteReadWriteFunction(() =>
        {
            script.SetLockState(this.OriginalModel.FeatureEnabled, this.WriteNode);
        }, FeatureSet.DtlLock.Enabled);
    }
}
