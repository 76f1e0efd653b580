using FeatureActiLume.Scripts;
using FeatureActiLume.ViewModel;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System;
using System.Data;

using Utility;

/// <summary>
/// ActiLume Data handler
/// </summary>
class ActiLumeGeneralDataHandler : FeatureDataHandlerBase, IFileDataHandler
{

    /// <summary>
    /// apply this viewmodel
    /// </summary>
    private ActiLumeGeneralViewModelData ActiLumeGeneralViewModel
    {
        // Model must be an ActiLumeGeneralViewModelData, or this cast throws InvalidCastException;
        // the same applies to TempModel below.
        get { return (ActiLumeGeneralViewModelData)Model; }
    }

    /// <summary>
    /// temporary viewmodel which is used to read values from device when the values temporary needs to be read but not displayed
    /// </summary>
    private ActiLumeGeneralViewModelData ActiLumeGeneralTempViewModel
    {
        get { return (ActiLumeGeneralViewModelData)TempModel; }
    }

    /// <summary>
    /// Constructor for Data handlers
    /// </summary>
    /// <param name="viewModel"> Viewmodel to be handled with this data handler </param>
    public ActiLumeGeneralDataHandler(ActiLumeGeneralViewModel viewModel) : base(viewModel, FeatureSet.ActiLumeGeneral)
    {
    }

    /// <summary>
    /// Check if data is valid for saving
    /// </summary>
    /// <returns> True if data is valid for saving </returns>
    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    /// <summary>
    /// Get featuredata used for save to file
    /// </summary>
    /// <param name="allowSaving"></param>
    /// <returns></returns>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        //Create new feature data
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model still yields a FeatureData, but with no items. Loading that result
        // later hits the missing-key error in SetFeatureData.
        if(ActiLumeGeneralViewModel.IsValid == false)
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId), null);
            return data;
        }

        //FeatureItemData to store in the FeatureData
        FeatureItemData featureItem = new FeatureItemData();

        // This name is both the item key and the table name. SetFeatureData looks the item up by
        // the same key.
        featureItem.ItemName = FeatureSet.ActiLumeGeneral.Values;

        //add data
        featureItem.FeatureData = createDataTable();

        //Add item to Itemdata
        data.ItemData.Add(featureItem.ItemName, featureItem);

        return data;
    }

    /// <summary>
    /// Sets the viewmodel with imported featuredata
    /// </summary>
    /// <param name="data"></param>
    /// <param name="allowLoadingEnabled"></param>
    /// <param name="allowLoadingConfiguration"></param>
    /// <returns></returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {

        //check that values are present
        if (data.ItemData.ContainsKey(FeatureSet.ActiLumeGeneral.Values) == false)
        {
            InvokeErrorMessage(string.Format(FeatureGenerics.FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId), null);
            // Null tells the caller that loading failed; the error has already been reported.
            return null;
        }

        //Create new ViewModel to hold the data
        ActiLumeGeneralViewModelData viewModel = (ActiLumeGeneralViewModelData)Model.Clone();

        //Temporary featureItem
         FeatureItemData featureItem;

        //Get values from Dataset and store in viewModel

        featureItem = data.ItemData[FeatureSet.ActiLumeGeneral.Values];
        // Each cast needs the stored column to hold exactly that type (int or bool), or it throws
        // InvalidCastException. Row 0 must exist, so a file with an empty table throws instead of
        // reaching the error message above.
        viewModel.Region.Value = (int)featureItem.FeatureData.Rows[0][FeatureSet.ActiLumeGeneral.Region];
        viewModel.Mode.Value = (int)featureItem.FeatureData.Rows[0][FeatureSet.ActiLumeGeneral.Mode];
        viewModel.CalibratedSetpoint.Value = (int)featureItem.FeatureData.Rows[0][FeatureSet.ActiLumeGeneral.CalibratedSetpoint];
        viewModel.Configuration.Value = (int)featureItem.FeatureData.Rows[0][FeatureSet.ActiLumeGeneral.DaliConfig];
        viewModel.OccupancySharing.Value = (int)featureItem.FeatureData.Rows[0][FeatureSet.ActiLumeGeneral.OccupancySharing];
        viewModel.IrChannel.Value = (int)featureItem.FeatureData.Rows[0][FeatureSet.ActiLumeGeneral.IrChannel];
        viewModel.BurnIn.Value = (bool)featureItem.FeatureData.Rows[0][FeatureSet.ActiLumeGeneral.BurnIn];
        viewModel.WalkTest.Value = (bool)featureItem.FeatureData.Rows[0][FeatureSet.ActiLumeGeneral.WalkTest];
        viewModel.SendHvacMessages.Value = (bool)featureItem.FeatureData.Rows[0][FeatureSet.ActiLumeGeneral.SendHvacMessages];

        // Fade time is only loaded in full-functionality mode. Otherwise the clone keeps the
        // current model's fade time.
        if (viewModel.FullFunctionality)
        {
            //Full functionality, load fade time when it is stored
            if (featureItem.FeatureData.Columns.Contains(FeatureSet.ActiLumeGeneral.FadeTime))
            {
                // Files saved without full functionality have no FadeTime column, so its presence
                // is checked first. Without the check, loading such a file would throw
                // ArgumentException.
                viewModel.FadeTime.Value = (int)featureItem.FeatureData.Rows[0][FeatureSet.ActiLumeGeneral.FadeTime];
            }
        }

        // Validate runs only after every field is set, so checks that span several settings see
        // the final values.
        viewModel.Validate();
        return viewModel;
    }

    /// <summary>
    /// Read current configuration from the device
    /// </summary>
    public override void ReadConfiguration()
    {
        ActiLumeGeneralScript actilumeScript = (ActiLumeGeneralScript)Script;
        // The feature name passed here is the one HandleFeatureDataReceived compares against when
        // the response arrives.
        base.ExecuteReadWriteFunction(()=>
        {
            actilumeScript.QueueGeneralDataRead(ReadNode);
        }, FeatureSet.ActiLumeGeneral.Values
        );
    }

    /// <summary>
    /// Write current configuration to the device
    /// </summary>
    public override void WriteConfiguration()
    {
        ActiLumeGeneralScript actilumeScript = (ActiLumeGeneralScript)Script;
        base.ExecuteReadWriteFunction(()=>
        {
            // storeData runs inside the lambda, so the values sent are those in the model when the
            // queued function executes.
            actilumeScript.QueueGeneralDataWrite(storeData(),WriteNode);
        }, FeatureSet.ActiLumeGeneral.Values
        );
    }

    /// <summary>
    /// Handles the response received from device
    /// NOTE: This code will be executed in separate thread
    /// </summary>
    /// <param name="featureName"></param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        //get data
        DataTable data = Script.GetData(featureName);

        //Check which feature has received a response
        if (featureName == FeatureSet.ActiLumeGeneral.Values)
        {
            //Fill up the temporary viewmodel
            ActiLumeGeneralTempViewModel.Region.Value = (int)data.Rows[0][FeatureSet.ActiLumeGeneral.Region];
            // Values go into the temporary model because this runs on a separate thread and must
            // not change what is displayed. Order here does not matter because columns are looked
            // up by name.
            ActiLumeGeneralTempViewModel.CalibratedSetpoint.Value = (int)data.Rows[0][FeatureSet.ActiLumeGeneral.CalibratedSetpoint];
            ActiLumeGeneralTempViewModel.Configuration.Value = (int)data.Rows[0][FeatureSet.ActiLumeGeneral.DaliConfig];
            ActiLumeGeneralTempViewModel.WalkTest.Value = (bool)data.Rows[0][FeatureSet.ActiLumeGeneral.WalkTest];
            ActiLumeGeneralTempViewModel.IrChannel.Value = (int)data.Rows[0][FeatureSet.ActiLumeGeneral.IrChannel];
            ActiLumeGeneralTempViewModel.Mode.Value = (int)data.Rows[0][FeatureSet.ActiLumeGeneral.Mode];
            ActiLumeGeneralTempViewModel.SendHvacMessages.Value = (bool)data.Rows[0][FeatureSet.ActiLumeGeneral.SendHvacMessages];
            ActiLumeGeneralTempViewModel.BurnIn.Value = (bool)data.Rows[0][FeatureSet.ActiLumeGeneral.BurnIn];
            ActiLumeGeneralTempViewModel.OccupancySharing.Value = (int)data.Rows[0][FeatureSet.ActiLumeGeneral.OccupancySharing];

            // Unlike file loading, this read does not check for the column, so the device table
            // must always carry FadeTime.
            ActiLumeGeneralTempViewModel.FadeTime.Value = (int)data.Rows[0][FeatureSet.ActiLumeGeneral.FadeTime];
           
        }
    }

    /// <summary>
    /// Create Datatable for storing the data returned from Model
    /// </summary>
    /// <returns>Data table created</returns>
    private DataTable createDataTable()
    {
        //NOTE: ItemData returned from the model needs to match the table that has been implemented in the scripts.
        //NOTE: Script is storing these values according to the order in the table.
        DataTable itemData = new DataTable(FeatureSet.ActiLumeGeneral.Values);


        ///Add fields according to the featureset
        itemData.Columns.Add(FeatureSet.ActiLumeGeneral.Region, typeof(int));
        itemData.Columns.Add(FeatureSet.ActiLumeGeneral.Mode, typeof(int));
        itemData.Columns.Add(FeatureSet.ActiLumeGeneral.CalibratedSetpoint, typeof(int));
        itemData.Columns.Add(FeatureSet.ActiLumeGeneral.DaliConfig, typeof(int));
        itemData.Columns.Add(FeatureSet.ActiLumeGeneral.OccupancySharing, typeof(int));
        itemData.Columns.Add(FeatureSet.ActiLumeGeneral.IrChannel, typeof(int));
        itemData.Columns.Add(FeatureSet.ActiLumeGeneral.BurnIn, typeof(bool));
        itemData.Columns.Add(FeatureSet.ActiLumeGeneral.WalkTest, typeof(bool));
        itemData.Columns.Add(FeatureSet.ActiLumeGeneral.SendHvacMessages, typeof(bool));

        if (ActiLumeGeneralViewModel.FullFunctionality)
        {
            // FadeTime is the last column and exists only in full-functionality mode.
            // SetFeatureData relies on this when it checks for the column.
            itemData.Columns.Add(FeatureSet.ActiLumeGeneral.FadeTime, typeof(int));
            //Add values in the order the columns were added
            itemData.Rows.Add(
                ActiLumeGeneralViewModel.Region.Value,
                ActiLumeGeneralViewModel.Mode.Value,
                ActiLumeGeneralViewModel.CalibratedSetpoint.Value,
                ActiLumeGeneralViewModel.Configuration.Value,
                ActiLumeGeneralViewModel.OccupancySharing.Value,
                ActiLumeGeneralViewModel.IrChannel.Value,
                ActiLumeGeneralViewModel.BurnIn.Value,
                ActiLumeGeneralViewModel.WalkTest.Value,
                ActiLumeGeneralViewModel.SendHvacMessages.Value,
                ActiLumeGeneralViewModel.FadeTime.Value);
        }
        else
        {
            //Add values in the order the columns were added
            itemData.Rows.Add(
                ActiLumeGeneralViewModel.Region.Value,
                ActiLumeGeneralViewModel.Mode.Value,
                ActiLumeGeneralViewModel.CalibratedSetpoint.Value,
                ActiLumeGeneralViewModel.Configuration.Value,
                ActiLumeGeneralViewModel.OccupancySharing.Value,
                ActiLumeGeneralViewModel.IrChannel.Value,
                ActiLumeGeneralViewModel.BurnIn.Value,
                ActiLumeGeneralViewModel.WalkTest.Value,
                ActiLumeGeneralViewModel.SendHvacMessages.Value);
        }

        return itemData;
    }

    /// <summary>
    /// Stores the data written to device
    /// </summary>
    /// <returns>Stored data</returns>
    private ActiLumeGeneralData storeData()
    {
        ActiLumeGeneralData data = new ActiLumeGeneralData();

        // Each setting is paired with one ActiLumeGeneralData field. Reordering or renaming these
        // assignments changes which value reaches the device.
        data.Region = ActiLumeGeneralViewModel.Region.Value;
        data.ApplicationMode = ActiLumeGeneralViewModel.Mode.Value;
        data.CalibratedSetpoint = ActiLumeGeneralViewModel.CalibratedSetpoint.Value;
        data.DaliConfiguration = ActiLumeGeneralViewModel.Configuration.Value;
        data.OccupancySharing = ActiLumeGeneralViewModel.OccupancySharing.Value;
        data.IrChannel = ActiLumeGeneralViewModel.IrChannel.Value;
        // FadeTime is copied even when full functionality is off, unlike createDataTable, so the
        // device receives the model's current fade time in either mode.
        data.FadeTime = ActiLumeGeneralViewModel.FadeTime.Value;
        data.WalkTest = ActiLumeGeneralViewModel.WalkTest.Value;
        data.SendHvacMessages = ActiLumeGeneralViewModel.SendHvacMessages.Value;
        data.BurnIn = ActiLumeGeneralViewModel.BurnIn.Value;

        return data;
    }
}
