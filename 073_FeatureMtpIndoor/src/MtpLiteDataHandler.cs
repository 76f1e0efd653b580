/*
 * Moves the MTP Lite enabled flag between the view model, a one-row DataTable used for file
 * storage, and the device via MtpLiteScript. Saving packs Model.FeatureEnabled into that table,
 * and loading reads it back into a validated clone of Model. Device reads and writes are queued on
 * the script, and received data is copied into TempModel through the same LoadEnabledFromTable
 * used for files.
 */
using System;
using System.Linq;
using FeatureGenerics;
using FeatureMtpIndoor.Lite;
using NetworkLayout;

using FeatureGenerics.ViewModel;
using Utility;


using DataTable = System.Data.DataTable;
using FeatureGenerics.DataHandler;



class MtpLiteDataHandler : FeatureDataHandlerBase, IFileDataHandler
{

    public MtpLiteDataHandler(MTPLiteViewModel model)
        : base(model, FeatureSet.MtpLite) { }

    /// <summary>
    /// Casts the base temporary model, so TempModel must hold an MTPLiteViewModelData or this
    /// throws an InvalidCastException.
    /// </summary>
    MTPLiteViewModelData TempModel => (MTPLiteViewModelData)base.TempModel;


    public bool IsDataValidForSaving() => Model.IsValid;


    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureItemData dataItem;
        var featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model yields a FeatureData with no items plus an error message, not null.
        if (!Model.IsValid)
        {
            var errormessage = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            InvokeErrorMessage(errormessage);
            return featureData;
        }
        
        else if (allowSaving)
        {
            DataTable dataTable = GetDataTable();
            // The single item is stored under the enabled name, which SetFeatureData later
            // requires.
            dataItem = new FeatureItemData() { FeatureData = dataTable, ItemName = FeatureSet.MtpLite.Enabled };
            featureData.ItemData.Add(dataItem.ItemName, dataItem);
        }
        return featureData;
    }


    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // Without the enabled item, loading fails: an error is raised and null is returned instead
        // of a model.
        if (!data.ItemData.ContainsKey(FeatureSet.MtpLite.Enabled))
        {
            InvokeErrorMessage
            (
                string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId)
            );
            return null;
        }

        // Clone the model beefore handling any data 
        var m = (MTPLiteViewModelData)Model.Clone();


            // When enabled loading is not allowed, the clone keeps the current model's flag.
            if (allowLoadingEnabled)
            {
                LoadEnabledFromTable(data.ItemData[FeatureSet.MtpLite.Enabled].FeatureData, m);

            }
        

        // Validate the result data before returning it ...
        m.Validate();

        // return result
        return m;


    }

    public override void ReadEnabled()
    {
        var mtpLiteScript = (MtpLiteScript)Script;
        ExecuteReadWriteFunction(() => mtpLiteScript.ReadEnabledNode(ReadNode), FeatureSet.MtpLite.Enabled);
    }

    public override void WriteEnabled()
    {
        var mtpLiteScript = (MtpLiteScript)Script;
        ExecuteReadWriteFunction(() => mtpLiteScript.WriteEnabledNode(Model.FeatureEnabled, WriteNode), FeatureSet.MtpLite.Enabled);
    }


    public override void HandleFeatureDataReceived(string featureName)
    {
        var data = Script.GetData(featureName);

        if (featureName == FeatureSet.MtpLite.Enabled)
        {
            LoadEnabledFromTable(data, TempModel); 

        }
    }


    DataTable GetDataTable()
    {
        var data = new DataTable(FeatureSet.MtpLite.Enabled);
        data.Columns.Add(FeatureSet.MtpLite.Enabled, typeof(bool));
        data.Rows.Add(Model.FeatureEnabled);

        return data;
    }

    void LoadEnabledFromTable(DataTable table, MTPLiteViewModelData model)
    {
        // Tables without the column, or with zero or several rows, are ignored and leave the
        // model's flag unchanged.
        if (table.Columns.Contains(FeatureSet.MtpLite.Enabled) && table.Rows.Count == 1)
            model.FeatureEnabled = (bool)table.Rows[0][FeatureSet.MtpLite.Enabled];

    }
}
