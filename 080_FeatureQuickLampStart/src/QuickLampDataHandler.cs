/*
 * Moves the quick lamp start enabled flag between the view model, saved file data and the device
 * script. Loading and saving use one FeatureData item that holds a one-column bool table, keyed by
 * the QuickLampStartEnabled name. Device reads and writes are queued on the QuickLampScriptBase
 * script, and replies are written into TempModel rather than Model.
 */
using System.Data;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using FeatureGenerics;
using FeatureQuickLampStart;
using Utility;

class QuickLampDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    private QuickLampStartViewModelData Model
    {
        // The conversion holds because the constructor accepts only a QuickLampStartViewModel.
        get { return (QuickLampStartViewModelData) base.Model; }
    }

    private QuickLampStartViewModelData TempModel
    {
        get { return (QuickLampStartViewModelData) base.TempModel; }
    }

    public QuickLampDataHandler(QuickLampStartViewModel viewModel)
        : base(viewModel, FeatureSet.QuickLampStart)
    {
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // If the item is missing, an error is reported, null is returned and Model is left
        // unchanged.
        if (!data.ItemData.ContainsKey(FeatureSet.QuickLampStart.QuickLampStartEnabled))
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            return null;
        }
        // The values are loaded into a clone, so the live Model is untouched and the caller gets
        // the new model.
        QuickLampStartViewModelData tempModel = (QuickLampStartViewModelData)Model.Clone();

        // If loading the enabled flag is not allowed, the clone keeps the current flag. Only row 0
        // is read, so the table is expected to hold exactly one row.
        if (allowLoadingEnabled)
            tempModel.FeatureEnabled =
                    (bool) data.ItemData[FeatureSet.QuickLampStart.QuickLampStartEnabled].FeatureData.
                        Rows[0][FeatureSet.QuickLampStart.QuickLampStartEnabled];

        // Validate is called before returning, so IsValid reflects the loaded value.
        tempModel.Validate();
        return tempModel;
    }

    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureItemData temporaryFeatureItemData;
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        //Check's if the flag is false
        if (!Model.IsValid)
        {
            InvokeErrorMessage(string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);
            // An invalid model still returns the id and version, but with no items.
            return data;
        }

        // If saving is not allowed, the result carries the header and no items.
        if (allowSaving)
        {
            DataTable deviceControlsEnabledTable = new DataTable(FeatureSet.QuickLampStart.QuickLampStartEnabled);
            deviceControlsEnabledTable.Columns.Add(FeatureSet.QuickLampStart.QuickLampStartEnabled, typeof(bool));
            // The table gets a single row holding the current flag, which is what SetFeatureData
            // later reads as row 0.
            deviceControlsEnabledTable.Rows.Add(Model.FeatureEnabled);

            temporaryFeatureItemData = new FeatureItemData();

            temporaryFeatureItemData.ItemName = FeatureSet.QuickLampStart.QuickLampStartEnabled;
            temporaryFeatureItemData.FeatureData = deviceControlsEnabledTable;
            data.ItemData.Add(temporaryFeatureItemData.ItemName, temporaryFeatureItemData);
        }

        return data;
    }

    public override void ReadEnabled()
    {
        // The script is assumed to be a QuickLampScriptBase; the item name lets the base track
        // read and write status.
        ExecuteReadWriteFunction(() => { ((QuickLampScriptBase)base.Script).QueueRead(ReadNode); }, FeatureSet.QuickLampStart.QuickLampStartEnabled);
    }

    public override void WriteEnabled()
    {
        ExecuteReadWriteFunction(() => { ((QuickLampScriptBase)base.Script).QueueWrite(Model.FeatureEnabled, WriteNode); }, FeatureSet.QuickLampStart.QuickLampStartEnabled);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable table = Script.GetData(featureName);

        switch (featureName)
        {
            case string name when name == FeatureSet.QuickLampStart.QuickLampStartEnabled:
                // Only row 0 is taken; QueueRead cleared the table beforehand, so this row is the
                // reply just received.
                TempModel.FeatureEnabled = table.Rows[0].Field<bool>(FeatureSet.QuickLampStart.QuickLampStartEnabled);
                break;
        }
    }
}
