using System;
using System.Data;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility;
using FeatureGenerics;
using FeatureDwellTime;

/// <summary>
/// Moves the dwell-time "active" and "enabled" settings between the view model, a settings file and
/// the device. Each setting is stored as its own one-row, one-column bool table, keyed by its item
/// name.
/// </summary>
internal class DwellTimeDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    // use this to expose model with the right type.
    private DwellTimeViewModelData Model => (DwellTimeViewModelData)base.Model;
    // use this to expose temp model with the right type.
    private DwellTimeViewModelData TempModel => (DwellTimeViewModelData)base.TempModel;

    // constructor
    public DwellTimeDataHandler(FeatureViewModel viewModel) : base(viewModel, FeatureSet.DwellTime)
    {

    }

    /// <summary>
    /// Check for the validity of the data in the viewmodel. 
    /// </summary>
    /// <returns></returns>
    public bool IsDataValidForSaving()
    {
        // chck for valid dat in the model data
        return Model.IsValid;
    }

    /// <summary>
    /// Method to get feature data from the feature view model. This method will prepare
    /// Gui data to be saved to file.
    /// </summary>
    /// <param name="allowSaving">flag to indicate if saving is allowed</param>
    /// <returns>feature data object to be used by other components</returns>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // create the feature data object to return
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // check for valid data
        if (!Model.IsValid)
        {
            // feature data is not valid
            string error = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            // The caller still gets a FeatureData with its id and version but no items, the same
            // shape returned when saving is not allowed. An empty ItemData therefore does not by
            // itself mean the data was invalid.
            InvokeErrorMessage(error, null);
            return featureData;
        }

        // saving is not allowed
        if (!allowSaving)
        {
            // return without any item data
            return featureData;
        }

        // create a feature data table
        DataTable dataTableActive = new DataTable(FeatureSet.DwellTime.Active);
        // add columns to tables. Types should match those in the target. 
        dataTableActive.Columns.Add(FeatureSet.DwellTime.Active, typeof(bool));
        // add values to the tables. 
        dataTableActive.Rows.Add(Model.Active.Value);

        // create item data and add table to the item data
        FeatureItemData idataActive = new FeatureItemData()
        {
            ItemName = FeatureSet.DwellTime.Active,
            FeatureData = dataTableActive
        };

        // second table for enabled item
        DataTable dataTableEnabled = new DataTable(FeatureSet.DwellTime.Enabled);
        // add columns to tables. Types should match those in the target. 
        dataTableEnabled.Columns.Add(FeatureSet.DwellTime.Enabled, typeof(bool));
        // add values to the tables. 
        dataTableEnabled.Rows.Add(Model.Enabled.Value);

        // create item data and add table to the item data
        FeatureItemData idataEnabled = new FeatureItemData()
        {
            ItemName = FeatureSet.DwellTime.Enabled,
            FeatureData = dataTableEnabled
        };

        // add item data to the feature
        featureData.ItemData.Add(idataActive.ItemName, idataActive);
        // Keys are the item names, so each item can be added only once. A second Add with the same
        // name would throw.
        featureData.ItemData.Add(idataEnabled.ItemName, idataEnabled);

        return featureData;
    }

    /// <summary>
    /// Method to set feature data received from file to the view model. Thid method 
    /// will make the GUI elemets updated with the specicfied feature information.
    /// </summary>
    /// <param name="data">feature data from caller</param>
    /// <returns>the updated model data, or null if the data is invalid</returns>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // check  for valid parameters

        if (!data.ItemData.ContainsKey(FeatureSet.DwellTime.Active) || !data.ItemData.ContainsKey(FeatureSet.DwellTime.Enabled))
        {
            // feature data is not valid
            string error = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            // A file missing either item is rejected as a whole, so the model is never half
            // loaded.
            InvokeErrorMessage(error, null);
            return null; 
        }

        // create new model data to work with
        DwellTimeViewModelData modelData = (DwellTimeViewModelData)Model.Clone();

        FeatureItemData itemData;

        // When configuration loading is not allowed, the clone keeps the current model values, and
        // the caller still gets a validated copy. The allowLoadingEnabled flag also gates the enabled value.
        if (allowLoadingConfiguration)
        {
            itemData = data.ItemData[FeatureSet.DwellTime.Active];
            // Assumes the file table has at least one row with a bool in the column named after
            // the item. A missing row or another type throws instead of taking the null path.
            modelData.Active.Value = (bool)itemData.FeatureData.Rows[0][FeatureSet.DwellTime.Active];

            // get the value of enabled data only if loading is allowed
            if (allowLoadingEnabled)
            {
                itemData = data.ItemData[FeatureSet.DwellTime.Enabled];
                modelData.Enabled.Value = (bool)itemData.FeatureData.Rows[0][FeatureSet.DwellTime.Enabled];
            }
        }
        
        // validate the model data anyway
        modelData.Validate();

        return modelData;
    }

    /// <summary>
    /// Method to read configuration data from target. All necessary configuration for updating
    /// GUI data is requested from the target using the read node.
    /// </summary>
    public override void ReadConfiguration()
    {
        DwellTimeScriptBase script = (DwellTimeScriptBase)Script;
        // Enabled is requested under the "Values" feature name, and active under its own name.
        // Each result comes back through HandleFeatureDataReceived.
        ExecuteReadWriteFunction(() => script.RequestValueRead(ReadNode), FeatureSet.DwellTime.Values);
        ExecuteReadWriteFunction(() => script.RequestActiveRead(ReadNode), FeatureSet.DwellTime.Active);
    }

    /// <summary>
    /// Method to write configuration to the target. All necessary configuration for activating the 
    /// specified feature will be written to the target using the write node.
    /// </summary>
    public override void WriteConfiguration()
    {
        DwellTimeScriptBase script = (DwellTimeScriptBase)Script;
        // Enabled is written through the "Values" request, matching how it is read back in
        // ReadConfiguration and in the notification handler. ToByte turns true into 1 and false
        // into 0.
        byte[] dataValues = new byte[1] { System.Convert.ToByte(Model.Enabled.Value) };
        ExecuteReadWriteFunction(() => script.RequestValueWrite(dataValues, WriteNode), FeatureSet.DwellTime.Values);
        
        // Active goes out as a separate one-byte write after the values write, e.g. true becomes {
        // 1 }.
        byte[] dataActive = new byte[1] { System.Convert.ToByte(Model.Active.Value) };
        ExecuteReadWriteFunction(() => script.RequestActiveWrite(dataActive, WriteNode), FeatureSet.DwellTime.Active);
    }

    /// <summary>
    /// Method to handle event for device feature notifications. This method is part of event system.
    /// Task of this method is to receive notification for a device feature and then load that data
    /// into the temp model.
    /// </summary>
    /// <param name="featureName"></param>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // A "Values" notification carries the enabled setting, since the device reports it under
        // the values feature. Enabled is read here into the temp model, and the active setting
        // arrives by its own "Active" notification.
        if(featureName == FeatureSet.DwellTime.Values)
		{
            // this is for active and enable a single event from script for (both dwell time feature and enable feature)
            // just read fom script when the active data comes. 

            // load the enabled data as well due to this singularity. we use a temp model as priority
            // in reading values below. So we don't have to worry about them
            DataTable dataTableEnabled = Script.GetData(FeatureSet.DwellTime.Enabled);
            // Row 0 must exist and hold a bool, or the cast or indexer throws. Only the temp model
            // is written here, and the main model is left unchanged.
            TempModel.Enabled.Value = (bool)dataTableEnabled.Rows[0][FeatureSet.DwellTime.Enabled];
        }
        else if (featureName == FeatureSet.DwellTime.Active)
		{
            DataTable dataTableActive = Script.GetData(FeatureSet.DwellTime.Active);
            // update active value
            TempModel.Active.Value = (bool)dataTableActive.Rows[0][FeatureSet.DwellTime.Active];
        }
    }
}
