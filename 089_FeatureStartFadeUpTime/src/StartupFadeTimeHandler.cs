/*
 * Moves one integer start-up fade level between the stored view model, a file's feature data and a
 * script-based read/write path. GetFeatureData packs the stored value into a one-column, one-row
 * table under the item name, and SetFeatureData reads row 0 back into a clone of the model and
 * validates it. Read and write go through ExecuteReadWriteFunction, and values arriving from the
 * script land in the temporary model, not the stored one.
 */
using System;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;
using System.Data;
using FeatureStartFadeUpTime;

class StartupFadeTimeHandler : 
    FeatureDataHandlerBase, 
    IFileDataHandler
{
    public StartupFadeTimeHandler(AdjustableStartupTimeViewModel viewModel)
        : base(viewModel, FeatureSet.StartUpFadeTime)
    {
    }

    private AdjustableStartupTimeViewModelData StoredModel => (AdjustableStartupTimeViewModelData)Model;
    private AdjustableStartupTimeViewModelData NewModel => (AdjustableStartupTimeViewModelData)TempModel;

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    #region File DataHandler
    public FeatureData GetFeatureData(bool allowSaving)
    {
        FeatureItemData tempItemData = null;

        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // On invalid stored data, an error is raised and the FeatureData is returned with no item
        // added, rather than null.
        if (!StoredModel.IsValid)
        {
            InvokeErrorMessage(
                string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId),
                null);
            return featureData;
        }

        DataTable tempTable = new DataTable();

        tempTable.Columns.Add(FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel, typeof(int));

        // A single-element row matches the table's one int column, so the table holds exactly one
        // row.
        Object[] row = new Object[]{StoredModel.AstValue.Value};
        tempTable.Rows.Add(row);

        tempItemData = new FeatureItemData();
        tempItemData.ItemName = FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel;
        tempItemData.FeatureData = tempTable;
        featureData.ItemData.Add(tempItemData.ItemName, tempItemData);
        
        return featureData;
    }

    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {

        // Without the expected item, the caller receives null instead of a view model.
        if (!data.ItemData.ContainsKey(FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel))
        {
            InvokeErrorMessage(
                string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId),
                null);
            return null;
        }
        
        // The file value is applied to the object from Model.Clone() rather than to Model itself,
        // so Model is left as it was.
        AdjustableStartupTimeViewModelData fileData = (AdjustableStartupTimeViewModelData)Model.Clone();

        DataTable tempTable = data.ItemData[FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel].FeatureData;
        // Only row 0 is read: an empty table throws, and the cast needs the cell to hold a boxed
        // int.
        fileData.AstValue.Value = (int)tempTable.Rows[0][FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel];

        fileData.Validate();

        return fileData;

    }
    #endregion

    #region AST DataHandler

    public override void ReadConfiguration()
    {
        StartFadeUpTimeScript astScript = (StartFadeUpTimeScript)Script;

        ExecuteReadWriteFunction(
            () => astScript.ClearAndApplyNode(ReadNode),
            FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel);
    }

    public override void WriteConfiguration()
    {
        StartFadeUpTimeScript astScript = (StartFadeUpTimeScript)Script;

        ExecuteReadWriteFunction(
            () => astScript.ClearAndApplyValue(StoredModel.AstValue.Value, WriteNode),
            FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel);
    }

    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable tempTable = Script.GetData(featureName);

        // Other feature names are ignored, and the received value goes into TempModel.
        if (featureName == FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel)
        {
            NewModel.AstValue.Value =
                tempTable.Rows[0].Field<int>(FeatureSet.StartUpFadeTime.StartUpFadeTimeLevel);
        }
    }
    #endregion 

}
