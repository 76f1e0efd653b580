/*
 * Connects the DtlUnlock feature's view-model data with saved files and with the device.
 * SetFeatureData builds a validated clone of the model from loaded FeatureData. GetFeatureData
 * packs the current model into two single-row byte tables, and SetFeatureData reads that same
 * shape back. ReadConfiguration and WriteConfiguration queue transfers on the DtlUnlockScript, and
 * HandleFeatureDataReceived copies the values read into TempData. The script's UnlockStatusChanged
 * event is subscribed in SetAdditionalScriptRequirements and removed in
 * BeforeDataHandlerSciptChange, and it keeps the availability flag of both models in step.
 */
using DeviceLayerInterface;
using NetworkLayout;
using System.Collections.Generic;
using System.Data;
using FeatureDtlUnlock;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using Utility;

internal class DtlUnlockDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    public DtlUnlockDataHandler(FeatureGenerics.ViewModel.FeatureViewModel viewModel) : base(viewModel, FeatureSet.DtlUnlock)
    {
    }

    #region Properties

    /// <summary>
    /// A direct cast, so it throws InvalidCastException if the base model is of another type.
    /// </summary>
    private DtlUnlockViewModelData Data => (DtlUnlockViewModelData)Model;
    private DtlUnlockViewModelData TempData => (DtlUnlockViewModelData)TempModel;

    #endregion

    #region Methods

    #region IFileDataHandler Methods

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    #endregion

    #region DataHandler Methods

    protected override void BeforeDataHandlerSciptChange()
    {
        if (Script is DtlUnlockScript script)
        {
            // Removing the handler before the script is replaced stops the old script from still
            // updating this handler's models.
            script.UnlockStatusChanged -= LockStatusAvailableChanged;
        }
    }

    protected override void SetAdditionalScriptRequirements()
    {
        if (Script is DtlUnlockScript script)
        {
            script.UnlockStatusChanged += LockStatusAvailableChanged;
        }
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled,
        bool allowLoadingConfiguration)
    {
        // Loading works on a clone, so the live Data stays unchanged when loading fails and null
        // is returned.
        var newData = (DtlUnlockViewModelData)Data.Clone();

        if (!SetFeatureDataToModel(data, newData))
        {
            var errorMessage =
                string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            string errorTitle = null;
            InvokeErrorMessage(errorMessage, errorTitle);
            return null;
        }

        // When configuration loading is not allowed, the clone keeps the current values and is
        // only validated.
        if (allowLoadingConfiguration)
        {
            newData.SuspendEvents();

            if (data.ItemData.TryGetValue(FeatureSet.DtlUnlock.UnlockCommand, out var itemData))
            {
                // Only row 0 is read, so an empty table throws. The cell must hold a boxed byte,
                // because unboxing any other numeric type throws.
                newData.UnlockCommandValue.Value =
                    (byte)itemData.FeatureData.Rows[0][FeatureSet.DtlUnlock.UnlockCommand];
            }

            if (data.ItemData.TryGetValue(FeatureSet.DtlUnlock.LockStatus, out itemData))
            {
                newData.LockStatusValue.Value = (byte)itemData.FeatureData.Rows[0][FeatureSet.DtlUnlock.LockStatus];
            }

            newData.ResumeEvents();
        }

        // Validation runs after the values are assigned, so IsValid reflects the loaded values.
        newData.Validate();

        return newData;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        var data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // Invalid data still returns a FeatureData with the header but no items, not null.
        if (!Data.IsValid)
        {
            var errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            string errorTitle = null;
            InvokeErrorMessage(errorMessage, errorTitle);
            return data;
        }

        // When saving is not allowed, the result carries only the id, extension and version.
        if (allowSaving)
        {
            // Each item becomes a one-column, one-row table named after the item, which is the
            // layout SetFeatureData and HandleFeatureDataReceived read from row 0.
            var table = new DataTable(FeatureSet.DtlUnlock.UnlockCommand);
            FeatureItemData itemData;
            FeatureItemData unlockStatusItemData;
            DataTable unlockStatusTable;

            {
                unlockStatusTable = new DataTable(FeatureSet.DtlUnlock.LockStatus);
                unlockStatusItemData = new FeatureItemData { ItemName = FeatureSet.DtlUnlock.LockStatus, FeatureData = unlockStatusTable };

                table.Columns.Add(FeatureSet.DtlUnlock.UnlockCommand, typeof(byte));
                itemData = new FeatureItemData { ItemName = FeatureSet.DtlUnlock.UnlockCommand, FeatureData = table };

                table.Rows.Add(Data.UnlockCommandValue.Value);
                data.ItemData.Add(itemData.ItemName, itemData);

                unlockStatusTable.Columns.Add(FeatureSet.DtlUnlock.LockStatus, typeof(byte));
                unlockStatusTable.Rows.Add(Data.LockStatusValue.Value);
                data.ItemData.Add(unlockStatusItemData.ItemName, unlockStatusItemData);
            }
        }

        return data;
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        // The script tables are cleared before each read is queued, so if a read returns no row,
        // Rows[0] throws here. Read values go to TempData, not Data.
        if (featureName == FeatureSet.DtlUnlock.Values)
        {
            var dataTable = Script.GetData(FeatureSet.DtlUnlock.UnlockCommand);
            TempData.UnlockCommandValue.Value = dataTable.Rows[0].Field<byte>(FeatureSet.DtlUnlock.UnlockCommand);

            dataTable = Script.GetData(FeatureSet.DtlUnlock.LockStatus);
            TempData.LockStatusValue.Value = dataTable.Rows[0].Field<byte>(FeatureSet.DtlUnlock.LockStatus);
        }
    }

    public override void ReadConfiguration()
    {
        var script = (DtlUnlockScript)Script;
        // The cast throws if the attached script is not a DtlUnlockScript. The read itself runs
        // later, when the script processes its queued action.
        ExecuteReadWriteFunction(() => script.ScheduleNodeSend(ReadNode), FeatureSet.DtlUnlock.Values);
    }

    public override void WriteConfiguration()
    {
        // Only the unlock command is written; the lock status is read from the device but never
        // sent.
        var values = new Dictionary<string, byte>
        {
            { FeatureSet.DtlUnlock.UnlockCommand, Data.UnlockCommandValue.Value },
        };

        var script = (DtlUnlockScript)Script;

        ExecuteReadWriteFunction(() => script.ScheduleValuesSend(values, WriteNode), FeatureSet.DtlUnlock.Values);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Only checks that both items are present, showing an error and returning false if either is
    /// missing; the values themselves are copied by the caller.
    /// </summary>
    private bool SetFeatureDataToModel(FeatureData data, DtlUnlockViewModelData tempModel)
    {
        if (!data.ItemData.ContainsKey(FeatureSet.DtlUnlock.UnlockCommand) ||
            !data.ItemData.ContainsKey(FeatureSet.DtlUnlock.LockStatus))
        {
            var errorMessage = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            string errorTitle = null;
            InvokeErrorMessage(errorMessage, errorTitle);
            return false;
        }

        return true;
    }

    /// <summary>
    /// The bool argument is the unlock status availability. It is copied to each of Model and
    /// TempModel that is not null.
    /// </summary>
    private void LockStatusAvailableChanged(object sender, bool e)
    {
        var model = Model;
        if (model != null)
        {
            var data = (DtlUnlockViewModelData)Model;
            data.IsUnlockStatusAvailable = e;
        }

        if (TempModel != null)
        {
            var temp = (DtlUnlockViewModelData)TempModel;
            temp.IsUnlockStatusAvailable = e;
        }
    }

    #endregion

    #endregion
}
