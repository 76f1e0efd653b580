/*
 * Moves one feature's settings between its view model, a file format of named DataTables and a
 * device script. GetFeatureData writes the model as two single-row items, Values with four int
 * columns and BurnIn with one bool, and SetFeatureData reads those items back into a validated
 * clone of the model. ReadConfiguration and WriteConfiguration queue one script operation per
 * item. HandleFeatureDataReceived then copies each returned table into the temporary model.
 * CollectData builds the object the script needs for the general write.
 */
using System.Data;

using FeatureGenerics.ViewModel;
using FeatureGenerics.DataHandler;
using FeatureGenerics;

using FeatureActiLume.ViewModel;
using FeatureActiLume.Scripts;

using Utility;

/// <summary>
/// This class contain method to handle the Feature data.
/// </summary>
internal class ActiLumeWirelessGeneralDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="viewModel">View model object of the Feature to handle the data written to it</param>
    public ActiLumeWirelessGeneralDataHandler(ActiLumeWirelessGeneralViewModel viewModel) : base(viewModel, FeatureSet.ActiLumeWirelessGeneral)
    {
    }

    /// <summary>
    /// Property returning the data model of the Feature.
    /// </summary>
    private ActiLumeWirelessGeneralViewModelData Data
    {
        get
        {
            // Cast of the base Model, so it throws InvalidCastException if the base holds a model
            // of another type.
            return (ActiLumeWirelessGeneralViewModelData)(Model);
        }
    }

    /// <summary>
    /// Property returning the Temporary data model of the Feature.
    /// </summary>
    private ActiLumeWirelessGeneralViewModelData TempData
    {
        get
        {
            // Values received from the script land here through HandleFeatureDataReceived, apart
            // from Model.
            return (ActiLumeWirelessGeneralViewModelData)(TempModel);
        }
    }

    /// <inheritdoc/>
    public bool IsDataValidForSaving()
    {
        // Saving depends only on the model's last validation result.
        return Model.IsValid;
    }

    /// <inheritdoc/>
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // Built before the validity check, so the invalid path still returns the id, extension and
        // version but no items.
        FeatureData data = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);

        // An invalid model reports an error and yields no items; allowSaving is not consulted.
        if (Model.IsValid == false)
        {
            string msg = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            InvokeErrorMessage(msg, null);
            return data;
        }
        FeatureItemData itemData;

        //Scope - Mode
        itemData = new FeatureItemData();
        itemData.ItemName = FeatureSet.ActiLumeWirelessGeneral.Values;
        // The table shares its name with the item key that SetFeatureData looks up.
        itemData.FeatureData = new DataTable(FeatureSet.ActiLumeWirelessGeneral.Values);
        
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWirelessGeneral.Mode, typeof(int));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWirelessGeneral.IrChannel, typeof(int));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWirelessGeneral.SetpointCorrectionFactor, typeof(int));
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWirelessGeneral.OccupancyModeOverride, typeof(int));
        
        // Rows.Add fills columns by position, so these values must follow the order of the four
        // Columns.Add calls above.
        itemData.FeatureData.Rows.Add(Data.Mode.Value, Data.IrChannel.Value, Data.SetpointCorrectionFactor.Value, Data.OccupancyModeOverride.Value);
        data.ItemData.Add(itemData.ItemName, itemData);

        //Scope - BurnIn
        itemData = new FeatureItemData();
        itemData.ItemName = FeatureSet.ActiLumeWirelessGeneral.BurnIn;
        itemData.FeatureData = new DataTable(FeatureSet.ActiLumeWirelessGeneral.BurnIn);
        
        // BurnIn serves as item name, table name and sole column name.
        itemData.FeatureData.Columns.Add(FeatureSet.ActiLumeWirelessGeneral.BurnIn, typeof(bool));
        
        itemData.FeatureData.Rows.Add(Data.BurnIn.Value);
        data.ItemData.Add(itemData.ItemName, itemData);

        return data;
    }

    /// <inheritdoc/>
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        //Check if data received as expexted
        if (data.ItemData.ContainsKey(FeatureSet.ActiLumeWirelessGeneral.Values) == false)
        {
            string msg = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            InvokeErrorMessage(msg, null);
            return null;
        }
        // Works on a clone, so the live model is left untouched and the caller decides whether to
        // apply the returned one.
        ActiLumeWirelessGeneralViewModelData clone = (ActiLumeWirelessGeneralViewModelData)Model.Clone();
        // Only the Values key is checked above, and each read below takes the first row of its
        // table.
        FeatureItemData valuesItem = data.ItemData[FeatureSet.ActiLumeWirelessGeneral.Values];

        //Scope - Mode
        {
            // Field<int> throws if a cell is DBNull or holds another type, so a damaged file fails
            // here rather than loading defaults.
            clone.Mode.Value = valuesItem.FeatureData.Rows[0].Field<int>(FeatureSet.ActiLumeWirelessGeneral.Mode);
            clone.IrChannel.Value = valuesItem.FeatureData.Rows[0].Field<int>(FeatureSet.ActiLumeWirelessGeneral.IrChannel);
            clone.SetpointCorrectionFactor.Value = valuesItem.FeatureData.Rows[0].Field<int>(FeatureSet.ActiLumeWirelessGeneral.SetpointCorrectionFactor);
            clone.OccupancyModeOverride.Value = valuesItem.FeatureData.Rows[0].Field<int>(FeatureSet.ActiLumeWirelessGeneral.OccupancyModeOverride);
        }

        FeatureItemData burnInItem = data.ItemData[FeatureSet.ActiLumeWirelessGeneral.BurnIn];

        //Scope - BurnIn
        {
            // allowLoadingEnabled and allowLoadingConfiguration are not consulted; BurnIn is
            // always loaded.
            clone.BurnIn.Value = burnInItem.FeatureData.Rows[0].Field<bool>(FeatureSet.ActiLumeWirelessGeneral.BurnIn);
        }

        //Validate
        {
            // The clone is returned whatever Validate finds, so callers read its IsValid to judge
            // the load.
            clone.Validate();
        }
        return clone;
    }

    /// <inheritdoc/>
    public override void ReadConfiguration()
    {
        //Scope - Mode
        ExecuteReadWriteFunction(() => { ((ActiLumeGeneralFeatureScript)Script).QueueGeneralRead(ReadNode); }, FeatureSet.ActiLumeWirelessGeneral.Values);
        //Scope - BurnIn
        ExecuteReadWriteFunction(() => { ((ActiLumeGeneralFeatureScript)Script).QueueBurnInRead(ReadNode); }, FeatureSet.ActiLumeWirelessGeneral.BurnIn);
    }

    /// <inheritdoc/>
    public override void WriteConfiguration()
    {
        //Scope - Mode
        ExecuteReadWriteFunction(() => { ((ActiLumeGeneralFeatureScript)Script).ValidateAndQueueGeneralWrite(CollectData(), WriteNode); }, FeatureSet.ActiLumeWirelessGeneral.Values);
        //Scope - BurnIn
        ExecuteReadWriteFunction(() => { ((ActiLumeGeneralFeatureScript)Script).QueueBurnInWrite(Data.BurnIn.Value, WriteNode); }, FeatureSet.ActiLumeWirelessGeneral.BurnIn);
    }

    /// <inheritdoc/>
    public override void HandleFeatureDataReceived(string featureName)
    {
        // featureName is the item name given to ExecuteReadWriteFunction, and the script keeps one
        // table per name.
        DataTable data = Script.GetData(featureName);

        if (featureName == FeatureSet.ActiLumeWirelessGeneral.Values)
        {
            // Region and CalibratedSetpoint come only from the script table; GetFeatureData does
            // not write them to the file.
            TempData.Region.Value = data.Rows[0].Field<int>(FeatureSet.ActiLumeWirelessGeneral.Region);
            TempData.Mode.Value = data.Rows[0].Field<int>(FeatureSet.ActiLumeWirelessGeneral.Mode);
            TempData.CalibratedSetpoint.Value = data.Rows[0].Field<int>(FeatureSet.ActiLumeWirelessGeneral.CalibratedSetpoint);
            TempData.IrChannel.Value = data.Rows[0].Field<int>(FeatureSet.ActiLumeWirelessGeneral.IrChannel);
            TempData.SetpointCorrectionFactor.Value = data.Rows[0].Field<int>(FeatureSet.ActiLumeWirelessGeneral.SetpointCorrectionFactor);
            TempData.OccupancyModeOverride.Value = data.Rows[0].Field<int>(FeatureSet.ActiLumeWirelessGeneral.OccupancyModeOverride);
            return;
        }

        if (featureName == FeatureSet.ActiLumeWirelessGeneral.BurnIn)
        {
            // Names other than Values and BurnIn are ignored.
            TempData.BurnIn.Value = data.Rows[0].Field<bool>(FeatureSet.ActiLumeWirelessGeneral.BurnIn);
        }
    }

    /// <summary>
    /// Colect all the data in this Feature to be used in SetFeatureValues methods
    /// </summary>
    /// <returns>Data model to be used as parameter in Script class</returns>
    private ActiLumeWirelessGeneralData CollectData()
    {
        ActiLumeWirelessGeneralData data = new ActiLumeWirelessGeneralData();
        // Enabled is true when at least one mode is available: 0 modes gives false, 3 gives true.
        data.Enabled = Data.AvailableModes.Count > 0;
        // Each model value is copied into the script object's field as named here: Mode to
        // Interval, IrChannel to Retries, SetpointCorrectionFactor to Priority and
        // OccupancyModeOverride to Level.
        data.Interval = Data.Mode.Value;
        data.Retries = Data.IrChannel.Value;
        data.Priority = Data.SetpointCorrectionFactor.Value;
        data.Level = Data.OccupancyModeOverride.Value;
        return data;
    }
}
